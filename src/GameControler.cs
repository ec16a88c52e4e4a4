using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameControler : MonoBehaviour
{
    public GameObject tile;
    public Sprite[] type = new Sprite[4];
    private Tile[,] board = new Tile[5,5];
    public Text xScoreText;
    public Text oScoreText;

    // Start is called before the first frame update
    void Start()
    {
        //instantiating all the tiles
        for(int i = 0; i < 5; i++)
        {
            for(int j = 0; j < 5; j++)
            {
                // Tiles are 1.62 units apart and centred on the origin, so i=0 sits at -3.24 and
                // i=4 at 3.24; i is the x axis and j the y axis throughout.
                Vector3 pos = new Vector3(-3.24f + (i * 1.62f), -3.24f + (j * 1.62f), 0);
                board[i, j] = new Tile(Instantiate(tile, pos, Quaternion.identity));
            }
        }
        // Base values are only computed once per scene, so they must be built after every tile
        // exists and are never recomputed after a move.
        BaseValue();
    }

    //reloads the scene to start a new game
    internal void ResetScene()
    {
        SceneManager.LoadScene("SampleScene");
    }

    //returns the board
    public Tile[,] getBoard()
    {
        return board;
    }

    //used to place the "O" on the board, the computer is assuming that it is placing an "O"
    public void ComputerMove()
    {
        //checks if the board is full
        if (!BoardFull())
        {
            TotalValue();
            List<Tile> emptyTiles = new List<Tile> { };
            // This starting pick is only a placeholder; if board[0,0] is taken it is swapped for
            // the first empty tile in the loop below.
            Tile max = board[0, 0];
            //making sure to only get empty tiles
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    if (board[i, j].Type == "empty")
                    {
                        emptyTiles.Add(board[i, j]);
                    }
                }
            }
            //getting an empty time
            for (int i = 0; i < emptyTiles.Count; i++)
            {
                // The first pass replaces a filled placeholder with an empty tile, so the chosen
                // tile is always empty; ties keep the earliest tile in i-then-j order, since only
                // a strictly higher value replaces it.
                if (max.Type != "empty")
                {
                    max = emptyTiles[i];
                }
                //checking which of the two has the highest value, getting the highest value
                if (max.Value < emptyTiles[i].Value)
                {
                    max = emptyTiles[i];
                }
            }
            // Sprite index 2 is the nought and index 1 is the cross in TileBehavior, so both
            // sprite arrays must be filled in the same order.
            max.SetTileType(type[2], "O");
        }
        // Scores are recounted even when the board is full, so the player's last cross still
        // updates the display.
        Count3InARows();
    }

    //this calculates the base value of a tile, how many 3 length rows it is in
    private void BaseValue()
    {
        //this goes through every tile in order
        for(int i = 0; i < 5; i++)
        {
            for(int j = 0; j < 5; j++)
            {
                //checks if they have at least 3 tiles to the right and adds 1 to all the tiles if they do
                if(i + 2 < 5)
                {
                    board[i, j].BaseValue += 1;
                    board[i + 1, j].BaseValue += 1;
                    board[i + 2, j].BaseValue += 1;
                }
                //checks if they have at least 3 tiles underneath and adds 1 if they do
                if (j + 2 < 5)
                {
                    board[i, j].BaseValue += 1;
                    board[i, j + 1].BaseValue += 1;
                    board[i, j + 2].BaseValue += 1;
                }
                //checks if they have at least 3 tiles diagonal up right and adds 1 if they do
                if (j + 2 < 5 && i + 2 < 5)
                {
                    board[i, j].BaseValue += 1;
                    board[i + 1, j + 1].BaseValue += 1;
                    board[i + 2, j + 2].BaseValue += 1;
                }
                //checks if they have at least 3 tiles diagonal down right and adds 1 if they do
                if (j - 2 >= 0 && i + 2 < 5)
                {
                    board[i, j].BaseValue += 1;
                    board[i + 1, j - 1].BaseValue += 1;
                    board[i + 2, j - 2].BaseValue += 1;
                }
            }
        }
    }

    /*trackers for how much each tile will add up to, both the X (player) and the O (computer)
    if the computer is adding up higher, it will be more likely to place its tile here, if the player is adding up higher
    the player will then be more likely to finish the 3 in a row */
    private void RowValue(int row)
    {
        // One list per position along the line, holding the marked tiles whose base value will be
        // added to that position, so the same tile is not added twice to one position.
        List<Tile>[] tracker = new List<Tile>[5] { new List<Tile> { }, new List<Tile> { }, new List<Tile> { }, new List<Tile> { }, new List<Tile> { } };
        //calculates value of a specfic row
        for (int i = 0; i < 3; i++)
        {
            // A row of five holds three windows of three, starting at i = 0, 1 and 2.
            Tile[] window = { board[i, row], board[i + 1, row], board[i + 2, row] };
            //this section is for the X (player) player
            if (Potential(window, "X"))
            {
                for (int j = 0; j < 3; j++)
                {
                    if (window[j].Type == "X")
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            bool same = false;
                            //this bool is a failsafe to prevent a tile from adding up twice, since there could be 2 3 in a rows that share the same tile
                            if (tracker[i + k].Count == 0)
                            {
                                tracker[i + k].Add(window[j]);
                            }
                            else
                            {
                                for (int l = 0; l < tracker[i + k].Count; l++)
                                {
                                    if (tracker[i + k][l] == window[j])
                                    {
                                        same = true;
                                    }
                                }
                                if (!same)
                                {
                                    tracker[i + k].Add(window[j]);
                                }
                            }
                        }

                    }
                }
            }
            //this section is for the O (computer) player
            if (Potential(window, "O"))
            {
                for (int j = 0; j < 3; j++)
                {
                    if (window[j].Type == "O")
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            bool same = false;
                            //this bool is a failsafe to prevent a tile from adding up twice, since there could be 2 3 in a rows that share the same tile
                            if (tracker[i + k].Count == 0)
                            {
                                tracker[i + k].Add(window[j]);
                            }
                            else
                            {
                                for (int l = 0; l < tracker[i + k].Count; l++)
                                {
                                    if (tracker[i + k][l] == window[j])
                                    {
                                        same = true;
                                    }
                                }
                                if (!same)
                                {
                                    tracker[i + k].Add(window[j]);
                                }
                            }
                        }
                    }
                }
            }
        }
        //keeps track of how much each tiles adds up to
        for (int i = 0; i < 5; i++)
        {
            // Value only sets the extra part, which is added on top of the base value when read,
            // so this sum ends up beside the base value.
            for (int j = 0; j < tracker[i].Count; j++)
            {
                board[i, row].Value += tracker[i][j].BaseValue;
            }
        }
    }

    /*trackers for how much each tile will add up to, both the X (player) and the O (computer)
    if the computer is adding up higher, it will be more likely to place its tile here, if the player is adding up higher
    the player will then be more likely to finish the 3 in a row */
    private void ColumnValue(int column)
    {
        List<Tile>[] tracker = new List<Tile>[5] { new List<Tile> { }, new List<Tile> { }, new List<Tile> { }, new List<Tile> { }, new List<Tile> { } };
        //calculates value of a specfic column
        for (int i = 0; i < 3; i++)
        {
            Tile[] window = { board[column, i], board[column, i + 1], board[column, i + 2] };
            //this section is for the X (player) player
            if (Potential(window, "X"))
            {
                for (int j = 0; j < 3; j++)
                {
                    if (window[j].Type == "X")
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            bool same = false;
                            //this bool is a failsafe to prevent a tile from adding up twice, since there could be 2 3 in a rows that share the same tile
                            if (tracker[i + k].Count == 0)
                            {
                                tracker[i + k].Add(window[j]);
                            }
                            else
                            {
                                for (int l = 0; l < tracker[i + k].Count; l++)
                                {
                                    if (tracker[i + k][l] == window[j])
                                    {
                                        same = true;
                                    }
                                }
                                if (!same)
                                {
                                    tracker[i + k].Add(window[j]);
                                }
                            }
                        }

                    }
                }
            }
            //this section is for the O (computer) player
            if (Potential(window, "O"))
            {
                for (int j = 0; j < 3; j++)
                {
                    if (window[j].Type == "O")
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            bool same = false;
                            //this bool is a failsafe to prevent a tile from adding up twice, since there could be 2 3 in a rows that share the same tile
                            if (tracker[i + k].Count == 0)
                            {
                                tracker[i + k].Add(window[j]);
                            }
                            else
                            {
                                for (int l = 0; l < tracker[i + k].Count; l++)
                                {
                                    if (tracker[i + k][l] == window[j])
                                    {
                                        same = true;
                                    }
                                }
                                if (!same)
                                {
                                    tracker[i + k].Add(window[j]);
                                }
                            }
                        }
                    }
                }
            }
        }
        //keeps track of how much each tiles adds up to
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < tracker[i].Count; j++)
            {
                // Value is read and written back here, so each of the four line scans for a tile
                // adds its share to the same total since the last reset.
                board[column, i].Value += tracker[i][j].BaseValue;
            }
        }
    }

    /*trackers for how much each tile will add up to, both the X (player) and the O (computer)
    if the computer is adding up higher, it will be more likely to place its tile here, if the player is adding up higher
    the player will then be more likely to finish the 3 in a row */
    private void PosDiagValue(int xStart)
    {
        List<Tile>[] tracker = new List<Tile>[5] { new List<Tile> { }, new List<Tile> { }, new List<Tile> { }, new List<Tile> { }, new List<Tile> { } };
        //calculates value of a specfic diagonal
        for (int i = 0; i < 3 - Mathf.Abs(xStart - 2); i++)
        {
            // Below 2 the diagonal starts on the i=0 edge at j = 2 - xStart, otherwise on the j=0
            // edge at i = xStart - 2; for xStart 0 the only window is (0,2),(1,3),(2,4).
            Tile[] window = { board[xStart < 2 ? i : xStart - 2 + i, xStart < 2 ? i + (2 - xStart) : i], board[xStart < 2 ? i + 1 : xStart - 1 + i, xStart < 2 ? i + (3 - xStart) : i + 1], board[xStart < 2 ? i + 2 : xStart + i, xStart < 2 ? i + (4 - xStart) : i + 2] };
            //this section is for the X (player) player
            if (Potential(window, "X"))
            {
                for (int j = 0; j < 3; j++)
                {
                    if (window[j].Type == "X")
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            bool same = false;
                            //this bool is a failsafe to prevent a tile from adding up twice, since there could be 2 3 in a rows that share the same tile
                            if (tracker[i + k].Count == 0)
                            {
                                tracker[i + k].Add(window[j]);
                            }
                            else
                            {
                                for (int l = 0; l < tracker[i + k].Count; l++)
                                {
                                    if (tracker[i + k][l] == window[j])
                                    {
                                        same = true;
                                    }
                                }
                                if (!same)
                                {
                                    tracker[i + k].Add(window[j]);
                                }
                            }
                        }

                    }
                }
            }
            //this section is for the O (computer) player
            if (Potential(window, "O"))
            {
                for (int j = 0; j < 3; j++)
                {
                    if (window[j].Type == "O")
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            bool same = false;
                            //this bool is a failsafe to prevent a tile from adding up twice, since there could be 2 3 in a rows that share the same tile
                            if (tracker[i + k].Count == 0)
                            {
                                tracker[i + k].Add(window[j]);
                            }
                            else
                            {
                                for (int l = 0; l < tracker[i + k].Count; l++)
                                {
                                    if (tracker[i + k][l] == window[j])
                                    {
                                        same = true;
                                    }
                                }
                                if (!same)
                                {
                                    tracker[i + k].Add(window[j]);
                                }
                            }
                        }
                    }
                }
            }
        }
        //keeps track of how much each tiles adds up to
        for (int i = 0; i < 5 - Mathf.Abs(xStart - 2); i++)
        {
            for (int j = 0; j < tracker[i].Count; j++)
            {
                board[xStart < 2 ? i : xStart - 2 + i, xStart < 2 ? i + (2 - xStart) : i].Value += tracker[i][j].BaseValue;
            }
        }
    }

    /*trackers for how much each tile will add up to, both the X (player) and the O (computer)
  if the computer is adding up higher, it will be more likely to place its tile here, if the player is adding up higher
  the player will then be more likely to finish the 3 in a row */
    private void NegDiagValue(int xStart)
    {
        List<Tile>[] tracker = new List<Tile>[5] { new List<Tile> { }, new List<Tile> { }, new List<Tile> { }, new List<Tile> { }, new List<Tile> { } };
        //calculates value of a specfic diagonal
        for (int i = 0; i < 3 - Mathf.Abs(xStart - 2); i++)
        {
            // This diagonal runs down in j: below 2 it starts at (0, 2 + xStart), otherwise at
            // (xStart - 2, 4); for xStart 4 the only window is (2,4),(3,3),(4,2).
            Tile[] window = { board[xStart < 2 ? i : xStart - 2 + i, xStart < 2 ? (2 + xStart) - i : 4 - i], board[xStart < 2 ? i + 1 : xStart - 1 + i, xStart < 2 ? (1 + xStart) - i : 3 - i], board[xStart < 2 ? i + 2 : xStart + i, xStart < 2 ? xStart - i : 2 - i] };
            //this section is for the X (player) player
            if (Potential(window, "X"))
            {
                for (int j = 0; j < 3; j++)
                {
                    if (window[j].Type == "X")
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            bool same = false;
                            //this bool is a failsafe to prevent a tile from adding up twice, since there could be 2 3 in a rows that share the same tile
                            if (tracker[i + k].Count == 0)
                            {
                                tracker[i + k].Add(window[j]);
                            }
                            else
                            {
                                for (int l = 0; l < tracker[i + k].Count; l++)
                                {
                                    if (tracker[i + k][l] == window[j])
                                    {
                                        same = true;
                                    }
                                }
                                if (!same)
                                {
                                    tracker[i + k].Add(window[j]);
                                }
                            }
                        }

                    }
                }
            }
            //this section is for the O (computer) player
            if (Potential(window, "O"))
            {
                for (int j = 0; j < 3; j++)
                {
                    if (window[j].Type == "O")
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            bool same = false;
                            //this bool is a failsafe to prevent a tile from adding up twice, since there could be 2 3 in a rows that share the same tile
                            if (tracker[i + k].Count == 0)
                            {
                                tracker[i + k].Add(window[j]);
                            }
                            else
                            {
                                for (int l = 0; l < tracker[i + k].Count; l++)
                                {
                                    if (tracker[i + k][l] == window[j])
                                    {
                                        same = true;
                                    }
                                }
                                if (!same)
                                {
                                    tracker[i + k].Add(window[j]);
                                }
                            }
                        }
                    }
                }
            }
        }
        //keeps track of how much each tiles adds up to
        for (int i = 0; i < 5 - Mathf.Abs(xStart - 2); i++)
        {
            for (int j = 0; j < tracker[i].Count; j++)
            {
                board[xStart < 2 ? i : xStart - 2 + i, xStart < 2 ? (2 + xStart) - i : 4 - i].Value += tracker[i][j].BaseValue;
            }
        }
    }

    //this calculates the total values of each tile
    private void TotalValue()
    {
        // Values build up with +=, so they must be cleared before every scan or scores from
        // earlier moves would pile up.
        ResetValues();
        //goes through every tile and calculates how much potential it has
        for(int i = 0; i < 5; i++)
        {
            // With i from 0 to 4 these calls cover every column, row and diagonal that can hold
            // three in a row.
            ColumnValue(i);
            RowValue(i);
            PosDiagValue(i);
            NegDiagValue(i);
        }
    }

    //this decides if that set of tiles is "Potential" which means that they all aren't the opposite type
    //this is used to determine if a set of 3 tiles is out of the game
    private bool Potential(Tile[] tiles, string tileType)
    {
        bool result = true;
        //this checks if there are all empty tiles, if there are, they don't count as having potential
        if (tiles[0].Type == "empty" && tiles[1].Type == "empty" && tiles[2].Type == "empty")
        {
            result = false;
        }
        //checks if 1 of the 3 tiles are the opposite of what we are checking for, if 1 is, they don't have potential
        else
        {
            for (int i = 0; i < 3; i++)
            {
                // Any mark of the other side closes the window for this side.
                if (tiles[i].Type != tileType && tiles[i].Type != "empty")
                {
                    result = false;
                }
            }
        }
        return result;
    }

    //this determines if anyone got a 3 in a row
    private void Count3InARows()
    {
        //x is player 1 and o is player 2
        int finalXCount = 0, finalOCount = 0;

        //checks all possible rows and adds up how many times a 3 is said yes to
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                // An all-empty window also compares equal, so the type check below is needed to
                // keep empty lines out of both scores.
                if (board[i, j].Type == board[i, j + 1].Type && board[i, j + 1].Type == board[i, j + 2].Type)
                {
                    if (board[i, j].Type == "O")
                    {
                        finalOCount++;
                    }
                    else if (board[i, j].Type == "X")
                    {
                        finalXCount++;
                    }
                }
            }
        }
        //checks all possible rows and adds up how many times a 3 is said yes to
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                // Overlapping windows are each counted, so four crosses in a line score 2 and five
                // score 3.
                if (board[i, j].Type == board[i + 1, j].Type && board[i + 1, j].Type == board[i + 2, j].Type)
                {
                    if (board[i, j].Type == "O")
                    {
                        finalOCount++;
                    }
                    else if (board[i, j].Type == "X")
                    {
                        finalXCount++;
                    }
                }
            }
        }
        //checks all possible rows and adds up how many times a 3 is said yes to
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (board[i, j].Type == board[i + 1, j + 1].Type && board[i + 1, j + 1].Type == board[i + 2, j + 2].Type)
                {
                    if (board[i, j].Type == "O")
                    {
                        finalOCount++;
                    }
                    else if (board[i, j].Type == "X")
                    {
                        finalXCount++;
                    }
                }
            }
        }
        //checks all possible rows and adds up how many times a 3 is said yes to
        for (int i = 0; i < 3; i++)
        {
            for (int j = 4; j >= 2; j--)
            {
                if (board[i, j].Type == board[i + 1, j - 1].Type && board[i + 1, j - 1].Type == board[i + 2, j - 2].Type)
                {
                    if (board[i, j].Type == "O")
                    {
                        finalOCount++;
                    }
                    else if (board[i, j].Type == "X")
                    {
                        finalXCount++;
                    }
                }
            }
        }
        oScoreText.text = finalOCount.ToString();
        xScoreText.text = finalXCount.ToString();
    }

    //this determines if the board is full
    public bool BoardFull()
    {
        //goes though every tile, if there is an empty one, the board isn't full
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                // This reads the Empty flag and not Type; both are only changed together in
                // SetTileType, so they stay in agreement.
                if (board[i, j].Empty)
                {
                    return false;
                }
            }
        }
        //if no empty tiles are found, the board is full
        return true;
    }

    //this resets all the potential values
    public void ResetValues()
    {
        for(int i = 0; i < 5; i++)
        {
            for(int j = 0; j < 5; j++)
            {
                board[i, j].Value = 0;
            }
        }
    }
}
