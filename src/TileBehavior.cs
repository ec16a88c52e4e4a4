using UnityEngine;

public class TileBehavior : MonoBehaviour
{
    public Sprite[] type = new Sprite[4];
    private GameObject gameControler;
    private GameControler gcScript;
    private Tile[,] board;
    private Tile tile;

    // Start is called before the first frame update
    void Start()
    {
        gameControler = GameObject.Find("GameControler");
        gcScript = gameControler.GetComponent<GameControler>();
        // This relies on GameControler.Start having already built the board; if this Start runs
        // first the board entries are still null.
        board = gcScript.getBoard();
        for (int i = 0; i < 5; i++)
        {
            for(int j = 0; j < 5; j++)
            {
                // The Tile wrapper is found by matching the instantiated object, because the
                // prefab carries no index of its own.
                if(board[i,j].GetTile() == gameObject)
                {
                    tile = board[i, j];
                }
            }
        }
    }

    //if the tile is pressed and empty, the player places an "X" and the computer moves
    private void OnMouseDown()
    {
        // Filled tiles ignore clicks, so the computer only moves after a real player move.
        if (tile.Empty)
        {
            tile.SetTileType(type[1], "X");
            gcScript.ComputerMove();
        }
    }
}
