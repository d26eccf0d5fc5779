/*
 * Drives whole games through the Play helpers and then checks the board's shared static state:
 * Game_Control's turn, throwNo, gameMode, winner and the field array f, plus the sounds played and
 * the objects Program.Show reports. Each test starts a board with Play.NewGame and may seat tokens
 * with Play.Place or fix the die with Play.Throw. It then advances input and time with Play.Run
 * commands such as click, press and wait before asserting. In two-player and computer games seats
 * 1 and 3 play, and the computer holds seat 3.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The game board: throwing, moving, the computer seat, winning and what comes after.</summary>
public class GameTests
{
    /// <summary>
    /// The die is looked up on every read, so it always comes from whichever board is current.
    /// </summary>
    static Moving_Dice Dice => GameObject.Find("dice").GetComponent<Moving_Dice>();

    static float DistanceTo(Token_Move token, string place) =>
        Vector3.Distance(token.transform.position, GameObject.Find(place).transform.position);

    /// <summary>Player 1's last token on field 52, near home, and the other three parked in it.</summary>
    static void AlmostHome()
    {
        // The first three tokens fill fields 54 to 56 with a final argument of 2, the pMode a
        // token shows once it has reached home. The fourth token is left on 52, one step short of
        // 53.
        Play.Place(1, 1, 54, 41, 2);
        Play.Place(1, 2, 55, 42, 2);
        Play.Place(1, 3, 56, 43, 2);
        Play.Place(1, 0, 52, 39);
    }

    [Fact]
    public void AClickThrowsTheDieOnAHumansTurnOnly()
    {
        Play.NewGame("computer");
        // Half a second after the click the die is still rolling. By 1.1 seconds it has settled on
        // a value.
        Play.Run("click dice", "wait 0.5");
        Assert.True(Dice.count);
        Play.Run("wait 0.6");
        Assert.False(Dice.count);
        Assert.InRange(Game_Control.diceNo, 1, 6);
        Assert.Contains("dice", EngineLoop.sounds);
        // With no token out the seat starts with three throws, so one throw leaves 2. A six gives
        // mode 3, in which a token can be brought out, and any other number gives mode 4.
        Assert.Equal(2, Game_Control.throwNo);
        Assert.Equal(Game_Control.diceNo == 6 ? 3 : 4, Game_Control.gameMode);
        // Seat 3 is the computer's, so a click on the die during its turn throws nothing.
        Play.Game.ChangePlayer();
        Play.Run("click dice");
        Assert.False(Dice.count);
    }

    [Fact]
    public void ThrowsAreThreeWithNoTokenOutASixGivesOneMoreAndNoMovePassesTheTurn()
    {
        Play.NewGame("twoplayers");
        AlmostHome();
        Play.Game.CheckThrowNo(1);
        Assert.Equal(1, Game_Control.throwNo);
        // Traced: the token on 52 cannot use the 6, yet the six keeps seat 1 on turn with one
        // throw. The 5 also moves nothing and passes the turn to seat 3, which has no token out
        // and so gets three throws. Three 2s then hand the turn back to seat 1.
        Play.Throw(6);
        Assert.Equal((1, 1, 4), (Game_Control.turn, Game_Control.throwNo, Game_Control.gameMode));
        Play.Throw(5);
        Assert.Equal((3, 3), (Game_Control.turn, Game_Control.throwNo));
        Play.Throw(2);
        Play.Throw(2);
        Assert.Equal(3, Game_Control.turn);
        Play.Throw(2);
        Assert.Equal(1, Game_Control.turn);
    }

    [Fact]
    public void ASixBringsATokenOutThenItMovesHopByHop()
    {
        Play.NewGame("twoplayers");
        Play.Throw(6);
        Assert.Equal(3, Game_Control.gameMode);
        // The name P1 2 is the second token of seat 1, which Play.Token reads as index 1.
        Play.Run("click P1 2");
        Token_Move token = Play.Token(1, 1);
        Assert.Equal((1, 1), (token.pMode, token.cField));
        Assert.Equal(0, DistanceTo(token, "field1"));
        // Bringing a token out uses up the six but still grants one more throw.
        Assert.Equal((1, 1, 4), (Game_Control.turn, Game_Control.throwNo, Game_Control.gameMode));
        Play.Throw(4);
        // Two seconds leave time for the hops from field 2 to field 5, with one piece sound each.
        // Afterwards f records seat 1 on field 5 and nobody on field 1.
        Play.Run("click P1 2", "wait 2");
        Assert.Equal(5, token.cField);
        Assert.Equal((0, 1), (Game_Control.f[1], Game_Control.f[5]));
        Assert.InRange(DistanceTo(token, "field5"), 0, 0.1f);
        Assert.Equal(4, EngineLoop.sounds.Count(s => s == "piece"));
        Assert.Equal(3, Game_Control.turn);
    }

    [Fact]
    public void TrackMovesSkipOtherSeatsHomeColumnsAndWrapPastFiftySix()
    {
        Play.NewGame("fourplayers");
        // GetTargetField takes a field and a count. The expected results run past the plain sum: 8
        // plus 5 gives 17 rather than 13, 38 plus 1 gives 43, and seat 4 moving 2 from field 51
        // wraps round to field 1.
        Assert.Equal(17, Play.Token(1, 0).GetTargetField(8, 5));
        Assert.Equal(43, Play.Token(1, 0).GetTargetField(38, 1));
        Assert.Equal(1, Play.Token(4, 0).GetTargetField(51, 2));
        Play.Game.ChangePlayer();
        // Seat 2 moving 5 from field 50 wraps round in the same way and ends on field 3, after
        // which the turn moves on to seat 3.
        Token_Move token = Play.Place(2, 0, 50, 7);
        Play.Throw(5);
        Play.Run("click P2 1", "wait 2");
        Assert.Equal(3, token.cField);
        Assert.InRange(DistanceTo(token, "field3"), 0, 0.1f);
        Assert.Equal(3, Game_Control.turn);
    }

    [Fact]
    public void AnOpponentOnTheStartFieldOrTheTargetGoesBackToItsBase()
    {
        Play.NewGame("twoplayers");
        // A seat 3 token sitting on seat 1's start field is sent back to its first base spot when
        // seat 1 brings a token out.
        Token_Move onStart = Play.Place(3, 0, 1, 20);
        Play.Throw(6);
        Play.Run("click P1 1");
        Assert.Equal((0, 0, 1), (onStart.pMode, onStart.cField, Game_Control.f[1]));
        Assert.InRange(DistanceTo(onStart, "p3base1"), 0, 0.01f);
        // A seat 3 token on the target field (1 plus 3) is sent back too, this time to its second
        // base spot, and f[4] then records seat 1.
        Token_Move onTarget = Play.Place(3, 1, 4, 23);
        Play.Throw(3);
        Play.Run("click P1 1", "wait 2");
        Assert.Equal((0, 0, 1), (onTarget.pMode, onTarget.cField, Game_Control.f[4]));
        Assert.InRange(DistanceTo(onTarget, "p3base2"), 0, 0.01f);
    }

    [Fact]
    public void NearHomeOnlyAnExactCountMovesAndAFullHomeParksTheToken()
    {
        Play.NewGame("twoplayers");
        Token_Move near = Play.Place(1, 0, 52, 39);
        Token_Move track = Play.Place(1, 1, 10, 9);
        // The 6 cannot move the token on 52, so clicking it leaves mode 3 for another choice. The
        // track token goes from 10 to 20, the same gap of four beyond the plain sum as in the
        // 8-to-17 case.
        Play.Throw(6);
        Play.Run("click P1 1");
        Assert.Equal((52, 3), (near.cField, Game_Control.gameMode));
        Play.Run("click P1 2", "wait 2");
        Assert.Equal(20, track.cField);
        Assert.Equal((1, 4), (Game_Control.turn, Game_Control.gameMode));
        // An exact 4 carries the near token from 52 to 56, where it ends in pMode 2.
        Play.Throw(4);
        Play.Run("click P1 1", "wait 2");
        Assert.Equal((2, 56), (near.pMode, near.cField));
    }

    [Fact]
    public void TheComputerThrowsAfterItsDelayAndPicksItsBestScoringToken()
    {
        Play.NewGame("computer");
        Play.Place(3, 0, 45, 12);
        Token_Move eater = Play.Place(3, 1, 30, 1);
        Token_Move prey = Play.Place(1, 0, 33, 24);
        Play.Game.ChangePlayer();
        // The computer's throw starts between 0.9 and 1.1 seconds after its turn begins.
        Play.Run("wait 0.9");
        Assert.False(Dice.count);
        Play.Run("wait 0.2");
        Assert.True(Dice.count);
        // drop is set while the die is still rolling, and the throw then comes out as 3.
        Moving_Dice.drop = 3;
        Play.Run("wait 1.1");
        Assert.Equal(3, Game_Control.gameMode);
        // The choice of token is made by mode 3, but the token only leaves field 30 later. It
        // lands on 33 and sends seat 1's token there back to pMode 0, while the token on 45 stays
        // where it is.
        Play.Run("wait 0.7");
        Assert.Equal(30, eater.cField);
        Play.Run("wait 0.4", "wait 2");
        Assert.Equal(33, eater.cField);
        Assert.Equal(0, prey.pMode);
        Assert.Equal(1, Game_Control.turn);
    }

    [Fact]
    public void PlayerOneFillingItsHomeWinsWithSoundParticlesOneAdAndTheWinnerCamera()
    {
        Play.NewGame("computer");
        AlmostHome();
        // Play.Console returns everything the block writes to the console, which is later searched
        // for ad calls.
        string written = Play.Console(() =>
        {
            Play.Throw(1);
            Play.Run("click P1 1", "wait 0.1");
            Assert.Equal(1, Game_Control.winner);
            Assert.Contains("win", EngineLoop.sounds);
            Assert.Contains("on: blinkimage1, Win_Dialog1, allParticle, particles(Clone), maincamera", Program.Show());
            Play.Run("wait 4");
        });
        // After four more seconds exactly one interstitial has been written, and the particles
        // clone is gone from the fifth line that Show reports.
        Assert.Single(Regex.Matches(written, "interstitial"));
        Assert.EndsWith(", Win_Dialog1, allParticle, maincamera", Program.Show().Split(System.Environment.NewLine)[4]);
        // A win by seat 1 removes both the pause button and the die.
        Assert.Null(GameObject.Find("pause"));
        Assert.Null(GameObject.Find("dice"));
        Transform corner = GameObject.Find("corner1").transform;
        Transform winnerCamera = GameObject.Find("maincamera").transform;
        // The main camera is reparented to seat 1's corner and kept within 40 units of it, and the
        // corner's yaw lies between 70 and 90 degrees.
        Assert.Same(corner, winnerCamera.parent);
        Assert.InRange(Vector3.Distance(winnerCamera.position, corner.position), 0, 40);
        Assert.InRange(corner.eulerAngles.y, 70, 90);
    }

    [Fact]
    public void AnotherSeatWinningShowsTheLoseDialog()
    {
        Play.NewGame("computer");
        Play.Console(() =>
        {
            // Filling fields 25 to 28 in f is enough for seat 3 to win on the next frame. The
            // human at seat 1 therefore sees the lose dialog, and the pause button stays.
            for (int field = 25; field <= 28; field++)
            {
                Game_Control.f[field] = 3;
            }
            Play.Run("wait 0.1");
        });
        Assert.Equal(3, Game_Control.winner);
        Assert.Contains("on: blinkimage1, lose_Dialog1, allParticle, particles(Clone), maincamera", Program.Show());
        Assert.NotNull(GameObject.Find("pause"));
    }

    [Fact]
    public void AfterTheGameRestartStartsANewOneWithTheSameSeatsAndMenuGoesToTheSplash()
    {
        Play.NewGame("computer");
        Play.Console(() =>
        {
            // Restart opens the seat setup (level 2), and its ok button reloads the board (level
            // 3). The reloaded board has winner cleared, seat 1 on turn, a human at seat 1, the
            // computer at seat 3 and four seat 3 tokens rebuilt.
            Game_Control.f[25] = Game_Control.f[26] = Game_Control.f[27] = Game_Control.f[28] = 3;
            Play.Run("wait 0.1", "click Restart", "wait 0.1");
            Assert.Equal(2, Application.loadedLevel);
            Play.Run("press okbutton", "wait 0.1");
        });
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal((0, 1), (Game_Control.winner, Game_Control.turn));
        Assert.Contains("on: blinkimage1" + System.Environment.NewLine, Program.Show());
        Assert.Equal(new[] { 0, 1, 0, 2, 0 }, Play.Game.players);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("P3").Length);
        // One frame passes on the new board before its seat 3 fields are filled again. Menu then
        // goes to the splash (level 0), which has moved on to the menu (level 1) within seven
        // seconds.
        Play.Console(() => Play.Run("wait 0.1"));
        Game_Control.f[25] = Game_Control.f[26] = Game_Control.f[27] = Game_Control.f[28] = 3;
        Play.Console(() => Play.Run("wait 0.1", "click Menu", "wait 0.1"));
        Assert.Equal(0, Application.loadedLevel);
        Play.Run("wait 7");
        Assert.Equal(1, Application.loadedLevel);
    }
}
