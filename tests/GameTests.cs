using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Each test loads "SampleScene" with the example's builder and clicks as the host does.
public class GameTests
{
    private static readonly Sprite Cross = SampleScene.Sprites[1], Nought = SampleScene.Sprites[2];

    public GameTests()
    {
        SampleScene.Register();
        SceneManager.LoadScene("SampleScene");
    }

    private static GameControler Controler => GameObject.Find("GameControler").GetComponent<GameControler>();

    private static Tile At(int i, int j) => Controler.getBoard()[i, j];

    private static Sprite Shown(int i, int j) => At(i, j).GetTile().GetComponent<SpriteRenderer>().sprite;

    private static int CountShown(Sprite sprite) => Controler.getBoard().Cast<Tile>()
        .Count(tile => tile.GetTile().GetComponent<SpriteRenderer>().sprite == sprite);

    private static void Click(int i, int j) => At(i, j).GetTile().SendMessage("OnMouseDown");

    private static void AssertScores(string x, string o)
    {
        Assert.Equal(x, Controler.xScoreText.text);
        Assert.Equal(o, Controler.oScoreText.text);
    }

    private static void AssertNewGame()
    {
        Assert.All(Controler.getBoard().Cast<Tile>(), tile => Assert.Equal("empty", tile.Type));
        Assert.Equal(25, CountShown(SampleScene.Sprites[0]));
        AssertScores("0", "0");
    }

    // Lays marks with the game's own call; rows run from J = 4 down to J = 0, '.' stays empty.
    private static void Lay(params string[] rows)
    {
        for (int j = 0; j < 5; j++)
        {
            for (int i = 0; i < 5; i++)
            {
                char mark = rows[4 - j][i];
                if (mark != '.')
                {
                    At(i, j).SetTileType(mark == 'X' ? Cross : Nought, mark.ToString());
                }
            }
        }
    }

    [Fact]
    public void NewGameLaysOutEmptyTilesWithBaseValues()
    {
        AssertNewGame();
        Assert.Equal(3, At(0, 0).BaseValue);
        Assert.Equal(12, At(2, 2).BaseValue);
        // 48 windows of three, each adding 1 to three tiles.
        Assert.Equal(144, Controler.getBoard().Cast<Tile>().Sum(tile => tile.BaseValue));
    }

    [Fact]
    public void ClickPutsCrossOnEmptyTileOnly()
    {
        Click(0, 0);
        Assert.Same(Cross, Shown(0, 0));
        Assert.Equal("X", At(0, 0).Type);
        Assert.Equal(1, CountShown(Nought));

        Click(0, 0);
        Assert.Equal(1, CountShown(Cross));
        Assert.Equal(1, CountShown(Nought));
    }

    [Fact]
    public void ComputerAnswersOnHighestRatedTile()
    {
        // The cross's windows give (2, 2) 12 + 12 + 3 = 27, well above any other tile.
        Click(0, 0);
        Assert.Same(Nought, Shown(2, 2));
        Assert.Equal("O", At(2, 2).Type);
    }

    [Fact]
    public void ScoresCountEveryWindowOfThreeForEachSide()
    {
        Click(4, 4);
        AssertScores("0", "0");

        SceneManager.LoadScene("SampleScene");
        // X: four down column 0 (2), (2,2)-(4,4) and (1,3)-(3,1) (1 each); O: four along row 4 (2), three up
        // column 4 (1). The click at (1, 0) adds no line, and no window holds two noughts beside an empty tile.
        Lay("OOOOX",
            "XX.XX",
            "X.X.O",
            "X..XO",
            "X...O");
        Click(1, 0);
        AssertScores("4", "3");
    }

    [Fact]
    public void ClickThatFillsBoardGetsNoNoughtButScores()
    {
        Lay("XXOOX",
            "OOXXO",
            "XXOOX",
            "OOXXO",
            "XXO.X");
        Click(3, 0);
        Assert.True(Controler.BoardFull());
        Assert.Same(Cross, Shown(3, 0));
        Assert.Equal(11, CountShown(Nought));
        // Only (1,2), (2,1), (3,0) is a line.
        AssertScores("1", "0");
    }

    [Fact]
    public void ResetButtonReloadsSceneWithNewBoard()
    {
        GameControler before = Controler;
        Click(0, 0);
        GameObject.Find("ResetButton").SendMessage("OnMouseDown");
        Assert.NotSame(before, Controler);
        AssertNewGame();
    }

    [Fact]
    public void WindowHoldingOtherSideAddsNothing()
    {
        Click(0, 0);
        // (0,0)-(1,1)-(2,2) now holds X and O, so (1,1) gets only the O's 12 once (7 + 7 + 12 = 26), while the
        // O's row and column give (0, 2) 6 + (6 + 3) + (6 + 12) = 33.
        Click(4, 4);
        Assert.Same(Nought, Shown(0, 2));
        Assert.Equal(2, CountShown(Nought));
    }

    [Fact]
    public void TieGoesToEarliestTileInIThenJOrder()
    {
        // A cross in the centre rates (1,2), (2,1), (2,3) and (3,2) alike at 9 + 9 + 12 = 30.
        Click(2, 2);
        Assert.Same(Nought, Shown(1, 2));
    }

    [Fact]
    public void TakenCornerIsNeverChosen()
    {
        // Row 0's XXX gives the cross at (0, 0) a value of 25; the one empty tile left, (4, 0), lies only in mixed
        // windows and rates its base value, 3.
        Lay("XXOO.",
            "OOXXO",
            "XXOOX",
            "OOXXO",
            "XXXO.");
        Click(4, 4);
        Assert.Same(Nought, Shown(4, 0));
        Assert.Same(Cross, Shown(0, 0));
    }
}
