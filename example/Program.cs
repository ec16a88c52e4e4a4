// The host: plays the Unity engine's part for the game through the stand-in in stubs/UnityEngine. It builds
// "SampleScene" in code, loads it, delivers the typed clicks as OnMouseDown and prints what the screen shows.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

SampleScene.Register();
SceneManager.LoadScene("SampleScene");
Show();
for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (line.Trim() == "reset")
    {
        GameObject.Find("ResetButton").SendMessage("OnMouseDown");
    }
    else if (words.Length == 2 && int.TryParse(words[0], out int i) && int.TryParse(words[1], out int j)
        && i >= 0 && i < 5 && j >= 0 && j < 5)
    {
        Controler().getBoard()[i, j].GetTile().SendMessage("OnMouseDown");
    }
    else
    {
        Console.WriteLine("Type \"I J\" (each 0 to 4) to click board[I, J], or \"reset\" for a new game.");
        continue;
    }
    Show();
}

static GameControler Controler()
{
    return GameObject.Find("GameControler").GetComponent<GameControler>();
}

// The board, J = 4 on top, from the sprite that each tile shows, then the two score texts.
static void Show()
{
    GameControler controler = Controler();
    for (int j = 4; j >= 0; j--)
    {
        string row = "";
        for (int i = 0; i < 5; i++)
        {
            Sprite shown = controler.getBoard()[i, j].GetTile().GetComponent<SpriteRenderer>().sprite;
            row += shown == SampleScene.Sprites[1] ? 'X' : shown == SampleScene.Sprites[2] ? 'O' : '.';
        }
        Console.WriteLine(row);
    }
    Console.WriteLine($"X: {controler.xScoreText.text} O: {controler.oScoreText.text}");
}

// What the scene file would hold, built in code.
public static class SampleScene
{
    // Blank placeholder sprites (missing art): index 1 is the cross and index 2 the nought.
    public static readonly Sprite[] Sprites = { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
    private static readonly GameObject tilePrefab = new GameObject("Tile");

    // Runs once, at the first Register, before any scene loads, so the prefab is an asset and never joins a scene.
    static SampleScene()
    {
        tilePrefab.AddComponent<SpriteRenderer>().sprite = Sprites[0];
        tilePrefab.AddComponent<TileBehavior>().type = Sprites;
    }

    public static void Register()
    {
        SceneManager.Register("SampleScene", Build);
    }

    private static void Build()
    {
        GameControler controler = new GameObject("GameControler").AddComponent<GameControler>();
        controler.tile = tilePrefab;
        controler.type = Sprites;
        controler.xScoreText = ScoreText("XScore");
        controler.oScoreText = ScoreText("OScore");
        new GameObject("ResetButton").AddComponent<ResetButtonBehavior>();
    }

    private static Text ScoreText(string name)
    {
        Text score = new GameObject(name).AddComponent<Text>();
        score.text = "0";
        return score;
    }
}
