/*
 * Plays the host's scene through Program.Load and Program.Click and checks what they print: the
 * drawn board rows, the Text lines and the active plain objects such as the turn markers. The
 * scene, the pending Invokes, the game time and the platform are static and shared by all tests,
 * so each test loads a map first. Load clears the scene and the Invokes and builds the scene anew.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the host's board scene by clicks, as a player would, and reads what it prints.
/// </summary>
public class GameTests
{
    private static readonly string boardFile = Path.Combine(AppContext.BaseDirectory, "board.txt");
    private static readonly string[] board = File.ReadAllLines(boardFile);
    private static readonly string nl = Environment.NewLine;

    /// <summary>
    /// Redirects the console to a fresh writer, so the string holds only what run wrote.
    /// </summary>
    private static string Printed(Action run)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        run();
        return output.ToString();
    }

    private static string Load(params string[] map)
    {
        return Printed(() => Program.Load(map));
    }

    /// <summary>
    /// What the last of the clicks printed.
    /// </summary>
    private static string Click(params string[] lines)
    {
        string printed = "";
        foreach (string line in lines)
        {
            // Each click replaces the capture, so earlier clicks still run but only the last one's
            // output is returned.
            printed = Printed(() => Program.Click(line));
        }
        return printed;
    }

    /// <summary>
    /// The board's five rows as drawn, top one first.
    /// </summary>
    private static string Rows(params string[] rows)
    {
        // count1 is the first Text that Build makes, so it is the first line Draw prints after the
        // rows; ending the expected block there keeps a match from landing on part of a board.
        return string.Join(nl, rows) + nl + "count1";
    }

    /// <summary>
    /// The scene's object with that tag at the point.
    /// </summary>
    private static GameObject At(string tag, int x, int y)
    {
        return GameObject.scene.Find(o => o.tag == tag && o.transform.position.x == x && o.transform.position.y == y);
    }

    [Fact]
    public void PlayCommandDrawsTheStartingBoard()
    {
        // Empty input ends Main's loop at once, so only Load's first drawing is printed.
        Console.SetIn(new StringReader(""));
        string screen = Printed(() => Program.Main(new[] { boardFile }));
        Assert.StartsWith(Rows(board), screen);
        Assert.Contains("gameobject1", screen);
    }

    [Fact]
    public void OnlyACoinOfThePlayerToMoveIsPicked()
    {
        Load(board);
        Assert.Contains(Rows(board), Click("4 2"));
        Assert.DoesNotContain("current", Click("5 2"));
        Assert.Contains("current 3 2", Click("3 2"));
    }

    [Fact]
    public void StepsStraightAndDiagonallyPassTheTurn()
    {
        Load(board);
        string[] stepped = { "1 11.22 2", " 111.222 ", "111.12222", " 111.222 ", "1 11.22 2" };
        string screen = Click("3 2", "4 2");
        Assert.Contains(Rows(stepped), screen);
        Assert.Contains("count1: 16" + nl + "count2: 16", screen);
        Assert.Contains("gameobject2", screen);
        Assert.DoesNotContain("gameobject1", screen);
        screen = Click("5 1", "4 0");
        Assert.Contains(Rows("1 11.22 2", " 111.222 ", "111.12222", " 111..22 ", "1 11222 2"), screen);
        Assert.Contains("gameobject1", screen);
        Assert.DoesNotContain("gameobject2", screen);
        // Clicks that come while the coin still glides, before the turn's update, are ignored.
        Load(board);
        Click("3 2");
        // These sends skip Frame, so no Update or Invoke runs between them; only Click("0 3") runs
        // the frames.
        Program.Send(At("path", 4, 2), "OnMouseDown");
        Program.Send(At("path", 4, 3), "OnMouseDown");
        Program.Send(At("yellowcoins", 5, 2), "OnMouseDown");
        Assert.Contains(Rows(stepped), Click("0 3"));
    }

    [Fact]
    public void CaptureTakesTheCoinAndKeepsTheTurnAndTheCoin()
    {
        Load(".........", "...2.....", "12.......", ".........", "2........");
        // Red at 0 2 jumps the yellow coin at 1 2 and lands on 2 2; burst is drawn where the taken
        // coin stood.
        string screen = Click("0 2", "2 2");
        Assert.Contains(Rows(".........", "...2.....", "..1......", ".........", "2........"), screen);
        Assert.Contains("sound: died", screen);
        Assert.Contains("burst 1 2", screen);
        Assert.Contains("current 2 2", screen);
        Assert.Contains("gameobject1", screen);
        // Without a new pick, red jumps diagonally over 3 3 to 4 4, leaving only the yellow coin
        // at 0 0, and count2 reads 1.
        screen = Click("4 4");
        Assert.Contains(Rows("....1....", ".........", ".........", ".........", "2........"), screen);
        Assert.Contains("count2: 1", screen);
        Assert.Contains("burst 3 3", screen);
        Assert.DoesNotContain("gameoverscreen", screen);
    }

    [Fact]
    public void TakingTheLastCoinOfAColourNamesTheWinner()
    {
        Load(".........", ".........", "12.......", ".........", ".........");
        string screen = Click("0 2", "2 2");
        Assert.Contains("winnerText: Player 1 won", screen);
        Assert.Contains("gameoverscreen", screen);
        Assert.Contains("winningstrips", screen);
        Load(".........", ".........", "1.2......", ".........", ".........");
        // Red steps from 0 2 to 1 2, then yellow jumps it from 2 2 back to 0 2, taking red's only
        // coin.
        Assert.Contains("winnerText: Player 2 won", Click("0 2", "1 2", "2 2", "0 2"));
    }

    [Fact]
    public void JumpsTakeInEachOfTheEightDirections()
    {
        Load("........2", "22...22..", "...2.....", ".2...2...", "..12.....");
        // After picking 2 0, the coin jumps over 3 0, 5 1, 6 3, 5 3, 3 2, 1 3, 0 3 and 1 1 in
        // turn, one jump in each of the eight directions, and ends back on 2 0.
        string screen = Click("2 0", "4 0", "6 2", "6 4", "4 2", "2 2", "0 4", "0 2", "2 0");
        Assert.Contains(Rows("........2", ".........", ".........", ".........", "..1......"), screen);
        Assert.Contains("count2: 1", screen);
    }

    [Fact]
    public void JumpsOverOwnOrNoCoinAndMovesToTakenOrUnlistedPointsDoNothing()
    {
        string[] map = { ".........", ".1.......", ".122.....", ".........", "........." };
        Load(map);
        foreach (string target in new[] { "1 4", "1 0", "4 2" })
        {
            // From 1 2, the move to 1 4 jumps red's own coin at 1 3, the move to 1 0 jumps the
            // empty 1 1, and 4 2 is three steps off, outside the one- or two-step lists that Build
            // gives each point.
            Assert.Contains("False", Click("1 2", target));
        }
        // The yellow coin stands in front of its point, so a click there never reaches the point.
        Assert.Contains("False", Printed(() => Program.Send(At("path", 3, 2), "OnMouseDown")));
        string screen = Click("1 2");
        Assert.Contains(Rows(map), screen);
        Assert.Contains("count1: " + nl, screen);
        Assert.Contains("gameobject1", screen);
    }

    [Fact]
    public void RestartLoadsAFreshBoardWithRedToMove()
    {
        Load(board);
        // Restart's LoadScene clears the scene and the pending Invokes before rebuilding, so the
        // moves made before it leave no trace.
        string screen = Click("3 2", "4 2", "5 2", "3 2", "restart");
        Assert.Contains(Rows(board), screen);
        Assert.Contains("gameobject1", screen);
        Assert.DoesNotContain("gameobject2", screen);
        Assert.Contains("111.12222", Click("3 2", "4 2"));
    }

    [Fact]
    public void HelpShowsThePanelAndCloseHidesIt()
    {
        Load(board);
        // panel is a plain object, so Draw prints its name only while it is active.
        Assert.Contains("panel", Click("help"));
        Assert.DoesNotContain("panel", Click("close"));
    }

    [Fact]
    public void ShareShowsTheSheetOnAndroidOnly()
    {
        Load(board);
        string screen = Click("share");
        // The Android stub prints each value set on the intent under its method's name, and a
        // String constant such as ACTION_SEND stands for itself.
        Assert.Contains("setAction: ACTION_SEND", screen);
        Assert.Contains("setType: text/plain", screen);
        Assert.Matches("EXTRA_SUBJECT: .", screen);
        Assert.Matches("EXTRA_TEXT: .", screen);
        Application.platform = RuntimePlatform.LinuxPlayer;
        try
        {
            Assert.DoesNotContain("share sheet", Click("share"));
        }
        finally
        {
            // The platform is static and shared, so it is put back even if the assertion fails.
            Application.platform = RuntimePlatform.Android;
        }
    }
}
