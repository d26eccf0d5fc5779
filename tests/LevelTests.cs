/*
 * Starts the program at its splash with Program.Start, or straight at the board with Play.NewGame,
 * and steps it with Play.Run. Each test then checks which level is loaded, the static choices that
 * Main_Menu keeps, what the seat setup offers and passes to the board, and what Program.Show and
 * the console report.
 */
using UnityEngine;
using Xunit;

/// <summary>The levels round the game: splash, menu, seat setup, and the board's displays.</summary>
public class LevelTests
{
    [Fact]
    public void SplashShowsForSixAndAHalfSecondsThenTheMenu()
    {
        Program.Start();
        // The splash gives way between 6.4 and 6.6 seconds, and one more frame lets the menu's
        // buttons appear.
        Play.Run("wait 6.4");
        Assert.Equal(0, Application.loadedLevel);
        Play.Run("wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
        Play.Run("wait 0.1");
        Assert.Contains("buttons: computer, twoplayers, threeplayers, fourplayers", Program.Show());
    }

    [Theory]
    [InlineData("computer", true, -1)]
    [InlineData("twoplayers", false, 4)]
    [InlineData("threeplayers", false, 2)]
    [InlineData("fourplayers", false, 1)]
    public void EachMenuButtonOpensTheSeatSetupForItsGameType(string button, bool computer, int layout)
    {
        // layout is static and keeps its value between tests, so it is reset to -1 first. The
        // computer case still expecting -1 shows that its button leaves layout unchanged.
        Main_Menu.layout = -1;
        Program.Start();
        Play.Run("wait 7", "press " + button, "wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(computer, Main_Menu.iscomputer);
        Assert.Equal(layout, Main_Menu.layout);
        Assert.Contains("buttons: okbutton, Back", Program.Show());
    }

    [Fact]
    public void SetupShowsTheSeatsAndOkStartsTheGameWithThemPlayerOneFirst()
    {
        Program.Start();
        Play.Run("wait 7", "press threeplayers", "wait 0.1");
        // The three-player setup offers one Human choice per seat. Ok plays the nav sound and
        // shows the loading object, and on the next frame the board loads with seats 1 to 3 human
        // and no seat 4 tokens.
        Assert.Contains("drawn: title, Select3, Human, Human, Human", Program.Show());
        setup setupScript = GameObject.Find("setup").GetComponent<setup>();
        Play.Run("press okbutton");
        Assert.Contains("nav", EngineLoop.sounds);
        Play.Run("wait 0.1");
        Assert.True(setupScript.loading.activeSelf);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(new[] { 0, 1, 1, 1, 0 }, Play.Game.players);
        Assert.Equal(1, Game_Control.turn);
        Assert.Null(GameObject.Find("setup"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("P4"));
    }

    [Fact]
    public void SetupBackReturnsToTheMenu()
    {
        Program.Start();
        Play.Run("wait 7", "press twoplayers", "wait 0.1", "press Back", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Null(GameObject.Find("setup"));
    }

    [Fact]
    public void SelectPlayerStepsASeatWithWrapAround()
    {
        Program.Start();
        Play.Run("wait 7", "press twoplayers", "wait 0.1");
        setup setupScript = GameObject.Find("setup").GetComponent<setup>();
        // SelectPlayer steps a seat's choice and wraps round. With two choices, 1 plus 1 gives 0
        // and 0 minus 1 gives 1. Once iscomputer is set there are three choices, so 1 plus 1 gives
        // 2, 2 plus 1 gives 0, and 0 minus 1 gives 2.
        Assert.Equal(0, setupScript.SelectPlayer(1, 1));
        Assert.Equal(1, setupScript.SelectPlayer(0, -1));
        Main_Menu.iscomputer = true;
        Assert.Equal(2, setupScript.SelectPlayer(1, 1));
        Assert.Equal(0, setupScript.SelectPlayer(2, 1));
        Assert.Equal(2, setupScript.SelectPlayer(0, -1));
    }

    [Fact]
    public void GameStartHidesTheAdBanner()
    {
        // Hiding the ad banner shows up only as a console line written while the board starts.
        string written = Play.Console(() => Play.NewGame("computer"));
        Assert.Contains("ads: the banner would be hidden", written);
    }

    [Fact]
    public void TurnDisplayFollowsTheCurrentSeat()
    {
        Play.NewGame("twoplayers");
        Assert.Contains("on: blinkimage1", Program.Show());
        // Three throws with no token out pass the turn to seat 3. Three seconds later only
        // blinkimage3 is on, the highlight sits at -27 on both x and z, and the board camera's
        // local yaw is about 45 degrees.
        Play.Throw(2);
        Play.Throw(2);
        Play.Throw(2);
        Play.Run("wait 3");
        Assert.Equal(3, Game_Control.turn);
        Assert.Contains("on: blinkimage3" + System.Environment.NewLine, Program.Show());
        Vector3 highlight = GameObject.Find("highlight").transform.position;
        Assert.Equal((-27f, -27f), (highlight.x, highlight.z));
        Assert.InRange(GameObject.Find("boardcamera").transform.localEulerAngles.y, 44, 46);
    }

    [Fact]
    public void ClickShowsTheCrosshairForThatFrame()
    {
        Play.NewGame("computer");
        // A click draws the crosshair on that frame only, and one frame later it is gone.
        Play.Run("click pause");
        Assert.Contains("drawn: crosshair", Program.Show());
        Play.Run("wait 0.1");
        Assert.DoesNotContain("crosshair", Program.Show());
    }
}
