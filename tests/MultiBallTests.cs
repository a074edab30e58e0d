/*
 * Plays the two- and three-ball levels through the host, checking that a win needs every coloured
 * ball in its own home and which contacts, spent moves or expired clocks lose. Play waits out the
 * start, runs the commands and then waits for the outcome, returning all printed output; Home
 * builds the contacts that bring each ball home.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MultiBallTests : GameTest
{
    static bool Won => Find("GreatJobObject") != null;
    static bool Lost => Find("TryAgainObject") != null;

    /// <summary>
    /// Home(3) gives hit Ball1 Base1Home, hit Ball2 Base2Home and hit Ball3 Base3Home.
    /// </summary>
    static string[] Home(int balls) => Enumerable.Range(1, balls).Select(n => $"hit Ball{n} Base{n}Home").ToArray();

    // Starts a level, waits until the ball falls, runs the commands and waits for the outcome.
    string Play(int level, params string[] commands)
    {
        Start("GameScene" + level);
        var output = Run("wait 6");
        output += Run(commands);
        return output + Run("wait 4.5");
    }

    [Theory]
    [InlineData(16, 2)]
    [InlineData(20, 2)]
    [InlineData(25, 2)]
    [InlineData(27, 2)]
    [InlineData(30, 2)]
    [InlineData(32, 2)]
    [InlineData(34, 2)]
    [InlineData(36, 2)]
    [InlineData(39, 2)]
    [InlineData(42, 2)]
    [InlineData(44, 2)]
    [InlineData(47, 3)]
    [InlineData(49, 3)]
    [InlineData(61, 3)]
    [InlineData(66, 3)]
    [InlineData(68, 3)]
    [InlineData(79, 3)]
    public void LevelIsWonWithEveryBallHomeUnlockedSavedAndLeftForward(int level, int balls)
    {
        // A turn of circle 2 comes first, so the win is reached after a move, not only from the
        // starting layout.
        Play(level, Home(balls).Prepend("tap RotateCircle2").ToArray());
        Assert.True(Won);
        var unlocked = typeof(DataScript).GetField("level" + (level + 1) + "Unlocked");
        unlocked.SetValue(Data, false);
        LoadSave();
        Assert.True((bool)unlocked.GetValue(Data));
        Run("wait 2");
        Assert.Contains("scene GameScene" + (level + 1), Run("press TapForwardButton", "wait 6"));
        Assert.Equal(level + 1, Data.levelSelected);
    }

    [Fact]
    public void LastLevelIsWonAndLeadsBackToTheMainMenu()
    {
        // The last level's forward button leads to the main menu instead of a further level.
        Play(80, Home(3));
        Assert.True(Won);
        Assert.Contains("scene MainMenu", Run("wait 2", "press TapForwardButton", "wait 6"));
    }

    [Fact]
    public void WinNeedsEveryColouredBallHome()
    {
        // With two of three balls home there is neither outcome; the third completes the win
        // within 2.5 seconds.
        Play(46, Home(3).Take(2).ToArray());
        Assert.False(Won || Lost);
        Run(Home(3).Last(), "wait 2.5");
        Assert.True(Won);
    }

    [Theory]
    [InlineData(18, "hit Ball1 Base2Home")]
    [InlineData(48, "hit Ball3 Base1Home")]
    [InlineData(33, "hit WhiteBall2 Base1Home")]
    [InlineData(53, "hit WhiteBall3 Base3Home")]
    [InlineData(21, "hit Ball2 DeathBall1")]
    [InlineData(50, "offscreen Ball3")]
    [InlineData(38, "hit WhiteBall1 DeathBall3")]
    [InlineData(58, "offscreen WhiteBall2")]
    public void WrongHomeWhiteBallInAHomeHazardOrLeavingTheScreenLoses(int level, string contact)
    {
        // Each case loses and the same level reloads within three seconds more.
        Play(level, contact);
        Assert.True(Lost);
        Assert.False(Won);
        Assert.Contains("scene GameScene" + level, Run("wait 3"));
    }

    [Fact]
    public void SpendingTheMovesWithABallAwayFromHomeLoses()
    {
        Play(17, "hit Ball1 Base1Home", "tap RotateCircle1", "wait 1.1", "tap RotateCircle2", "wait 1.1",
            "tap RotateCircle3", "wait 1.1", "tap RotateCircle4", "wait 1.1", "tap RotateCircle5", "wait 1.1");
        // The spaced taps bring the moves to 0 with one ball still away, which loses without
        // unlocking level 18.
        Assert.Equal("0", Find("CurrentMovesText").GetComponent<Text>().text);
        Assert.True(Lost);
        Assert.False(Data.level18Unlocked);
    }

    [Fact]
    public void TimeRunningOutWithABallAwayFromHomeLoses()
    {
        Start("GameScene26");
        // Timed from the scene start, the clock reads 00 by 25 seconds, and the loss shows only
        // within 4.5 seconds more.
        Run("wait 6", "hit Ball2 Base2Home", "wait 19");
        Assert.Equal("00", Find("CountdownText").GetComponent<Text>().text);
        Assert.False(Lost);
        Run("wait 4.5");
        Assert.True(Lost);
        Assert.False(Data.level27Unlocked);
    }

    [Theory]
    [InlineData(16, false)]
    [InlineData(17, true)]
    [InlineData(37, true)]
    [InlineData(62, true)]
    public void SomeLevelsAskForTheStoreReviewAtStart(int level, bool asks)
    {
        Start("GameScene" + level);
        // The review request prints its line, so its presence within 0.1 seconds tells whether the
        // level asked.
        Assert.Equal(asks, Run("wait 0.1").Contains("store review prompt asked for"));
    }

    [Fact]
    public void SecondAndThirdBallsTakePaintAndFollowZones()
    {
        Start("GameScene47");
        Run("wait 6", "enter Ball3 TriggerHex4", "hit Ball3 PaintBallRed");
        var third = Script<RotateHex15Tiles3Balls>().tm3;
        // After the paint the third ball's object is named Ball1 and red, and its zone flag still
        // follows it.
        Assert.Equal("Ball1", third.gameObject.name);
        Assert.Equal(new Color(1, 0, 0), third.GetComponent<SpriteRenderer>().color);
        Assert.True(third.enteredTriggerHex4);
        Run("hit Ball2 DeathBall1", "wait 0.1");
        // Ball2 reaching a hazard sets the second ball's loss flag.
        Assert.True(Script<RotateHex15Tiles3Balls>().tm2.gameLose);
    }
}
