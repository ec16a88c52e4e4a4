/*
 * Holds one board square's state: its game object, sprite renderer, type string, empty flag and
 * two scores. SetTileType marks it taken and swaps the sprite, and Value combines the scores.
 */
using UnityEngine;

public class Tile
{
    private int baseValue, tileValue;
    private string type;
    private bool empty;
    private GameObject tile;
    private SpriteRenderer tileRend;

    public int BaseValue
    {
        get { return baseValue; }
        set { baseValue = value; }
    }

    public string Type
    {
        get { return type; }
        set { type = value; }
    }

    public bool Empty
    {
        get { return empty; }
        set { empty = value; }
    }

    public int Value
    {
        // Reading adds baseValue, but writing stores only tileValue, so after Value = 0 with
        // baseValue 3, Value reads 3.
        get { return tileValue + baseValue; }
        set { tileValue = value; }
    }

    //tile constructor, sets things up
    public Tile(GameObject t)
    {
        baseValue = 0; 
        tile = t;
        type = "empty";
        empty = true;
        tileValue = 0;
        // Cached once so SetTileType can swap the sprite without another lookup.
        tileRend = tile.GetComponent<SpriteRenderer>();
    }

    //sets the tile to the determined sprite
    public void SetTileType(Sprite s, string type)
    {
        this.type = type;
        tileRend.sprite = s;
        empty = false;
    }

    //gets the tile
    public GameObject GetTile()
    {
        return tile;
    }
}
