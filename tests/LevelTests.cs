/*
 * Drives single-ball levels through the host's commands, checking tile turns, move counts, wins,
 * losses, pause and the save file each outcome writes. Each test starts a level scene, feeds taps,
 * contacts and waits, then reads scene objects by name. Saved progress is checked by clearing a
 * flag in memory, reloading the save and seeing the flag come back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// eulerAngles.z is kept between 0 and 360, so a clockwise sixty-degree turn reads 300, not
    /// -60.
    /// </summary>
    static float Turn(string circle) => Find(circle).transform.eulerAngles.z;
    static string Text(string name) => Find(name).GetComponent<Text>().text;

    // Starts a level and waits until the pieces are set and the ball can fall.
    void Play(int level)
    {
        Start("GameScene" + level);
        Run("wait 6");
    }

    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    [InlineData(6)]
    [InlineData(10)]
    [InlineData(11)]
    [InlineData(14)]
    public void OneBallLevelIsWonUnlockedSavedAndLeftForward(int level)
    {
        Play(level);
        Run("tap RotateCircle1", "wait 0.5");
        // Half a second in, the turn is still under way: the angle has left 360 but not yet
        // reached 300.
        Assert.InRange(Turn("RotateCircle1"), 320f, 350f);
        Run("hit Ball1 Base1", "wait 7");
        Assert.NotNull(Find("GreatJobObject"));
        Assert.NotNull(Find("ForwardButton"));
        // Clearing the next level's flag in memory before LoadSave proves the win wrote the unlock
        // to the save file, not only to the data.
        var unlocked = typeof(DataScript).GetField("level" + (level + 1) + "Unlocked");
        unlocked.SetValue(Data, false);
        LoadSave();
        Assert.True((bool)unlocked.GetValue(Data));
        Assert.Contains("scene GameScene" + (level + 1), Run("press TapForwardButton", "press TapForwardButton", "wait 6"));
        Assert.Equal(level + 1, Data.levelSelected);
    }

    [Fact]
    public void TapSpendsAMoveFlashesRecoloursAndTurnsTheTileClockwise()
    {
        Play(2);
        Assert.Equal("2", Text("CurrentMovesText"));
        var tile = Find("Hex1").GetComponent<SpriteRenderer>();
        Run("tap RotateCircle1", "wait 0.1");
        Assert.Equal("1", Text("CurrentMovesText"));
        // A full blue channel a tenth of a second after the tap is the flash; once the turn ends
        // the tile takes its new colour.
        Assert.Equal(1f, tile.color.b);
        Run("wait 1");
        // The precision argument compares to one decimal place, so 300 means a full sixty-degree
        // clockwise turn.
        Assert.Equal(300f, Turn("RotateCircle1"), 1);
        Assert.Equal(new Color(19 / 255f, 1, 0), tile.color);
    }

    [Fact]
    public void ChangeRotateDirectionTurnsCounterClockwise()
    {
        Play(2);
        Run("press ChangeRotateDirection", "tap RotateCircle2", "wait 1.1");
        Assert.Equal(60f, Turn("RotateCircle2"), 1);
        Assert.Same(Script<RotateHex2Tiles>().counterClockwiseImage, Find("RotateDirectionButton").GetComponent<Image>().sprite);
    }

    [Fact]
    public void TapsAreIgnoredOffTheCirclesDuringATurnAndOnceMovesAreSpent()
    {
        Play(3);
        Run("tap Base1", "wait 0.1");
        Assert.Equal("3", Text("CurrentMovesText"));
        // The tap on the base is off every circle and spends nothing; the tap on circle 2 lands
        // 0.2 seconds into the first turn and is dropped.
        Run("tap RotateCircle1", "wait 0.2", "tap RotateCircle2", "wait 1");
        Assert.Equal("2", Text("CurrentMovesText"));
        Assert.Equal(0f, Turn("RotateCircle2"));
        // Circles 2 and 3 take the last two of the three moves, so the tap on circle 4 finds none
        // left.
        Run("tap RotateCircle2", "wait 1.1", "tap RotateCircle3", "wait 1.1", "tap RotateCircle4", "wait 1.1");
        Assert.Equal("0", Text("CurrentMovesText"));
        Assert.Equal(0f, Turn("RotateCircle4"));
    }

    [Fact]
    public void TapsStayOffOnceALevelIsWonDuringATurn()
    {
        Play(3);
        // The win arrives mid-turn; the later tap spends no move and turns nothing.
        Run("tap RotateCircle1", "wait 0.2", "hit Ball1 Base1", "wait 1.5", "tap RotateCircle2", "wait 1.1");
        Assert.Equal("2", Text("CurrentMovesText"));
        Assert.Equal(0f, Turn("RotateCircle2"));
    }

    [Fact]
    public void BallAtRestOnceMovesAreSpentLosesAndReloadsTheLevel()
    {
        Play(1);
        // The loss screen shows between 4.5 and 5.2 seconds after the tap, and the level reloads
        // within 2.5 seconds more without unlocking the next.
        Run("tap RotateCircle1", "wait 4.5");
        Assert.Null(Find("TryAgainObject"));
        Run("wait 0.7");
        Assert.NotNull(Find("TryAgainObject"));
        Assert.Contains("scene GameScene1", Run("wait 2.5"));
        Assert.False(Data.level2Unlocked);
    }

    [Fact]
    public void LossAndWinInOneRunCountOnce()
    {
        Play(5);
        // A loss followed by a win in one run keeps only the loss: no win screen and no unlock.
        Run("hit Ball1 DeathBall1", "hit Ball1 Base1", "wait 3.5");
        Assert.NotNull(Find("TryAgainObject"));
        Assert.Null(Find("GreatJobObject"));
        Assert.False(Data.level6Unlocked);
        Assert.True(Find("ExplodeParticles1").GetComponent<ParticleSystem>().isPlaying);
        Assert.Contains("scene GameScene5", Run("wait 2.5"));
    }

    [Fact]
    public void BallLeavingTheScreenLoses()
    {
        Play(8);
        Run("offscreen Ball1", "wait 3.5");
        Assert.NotNull(Find("TryAgainObject"));
    }

    [Fact]
    public void PauseStopsInputAndOutcomesUntilTappedAgain()
    {
        Play(4);
        Run("press TapPauseButton", "wait 0.5");
        Assert.NotNull(Find("QuitButton"));
        Assert.NotNull(Find("ReplayButton"));
        // While paused a tap turns nothing and spends no move, and the win contact shows no
        // outcome until the pause ends; the win screen follows within three seconds.
        Run("tap RotateCircle1", "hit Ball1 Base1", "wait 1.1");
        Assert.Equal(0f, Turn("RotateCircle1"));
        Assert.Equal("3", Text("CurrentMovesText"));
        Run("press TapPauseButton", "wait 1");
        Assert.Null(Find("QuitButton"));
        Run("wait 2");
        Assert.NotNull(Find("GreatJobObject"));
    }

    [Theory]
    [InlineData("TapQuitButton", "MainMenu")]
    [InlineData("TapReplayButton", "GameScene7")]
    public void QuitAndReplayLeaveTheLevel(string button, string scene)
    {
        Play(7);
        Assert.Contains("scene " + scene, Run("press TapPauseButton", "wait 0.5", "press " + button, "wait 5"));
    }

    [Fact]
    public void TimedLevelCountsDownOnceGravityIsOnAndLosesWhenTimeRunsOut()
    {
        Start("GameScene12");
        // The clock is timed from the scene start, not after Play's wait: 15 at 4 seconds, 12 at
        // 8.
        Run("wait 4");
        Assert.Equal("15", Text("CountdownText"));
        Run("wait 4");
        Assert.Equal("12", Text("CountdownText"));
        Run("wait 12.9");
        // At zero the text keeps two digits, and the loss screen follows within 3.2 seconds more,
        // with level 13 left locked.
        Assert.Equal("00", Text("CountdownText"));
        Assert.Null(Find("TryAgainObject"));
        Run("wait 3.2");
        Assert.NotNull(Find("TryAgainObject"));
        Assert.False(Data.level13Unlocked);
    }

    [Fact]
    public void HitManagerTellsItsOwnBallFromOtherBalls()
    {
        Play(1);
        var home = Script<RotateHex2Tiles>().hm;
        // Contacts between other objects set neither flag; Base1 touching another ball, white or
        // coloured, sets only the loss flag.
        Run("hit DeathBall1 Base1", "hit PaintBallRed Base1");
        Assert.False(home.ball1Win || home.ball1Lose);
        Run("hit Base1 Ball2", "hit Base1 WhiteBall1");
        Assert.True(home.ball1Lose);
        Assert.False(home.ball1Win);
        Run("hit Ball1 Base1");
        // Flags are not cleared, so the later win sets ball1Win while ball1Lose stays true.
        Assert.True(home.ball1Win && home.ball1Lose);
    }

    [Fact]
    public void PaintRenamesTheBallAndZonesFollowEnterAndExit()
    {
        Play(9);
        var ball = Script<RotateHex12Tiles1Ball>().tm;
        Run("hit Ball1 PaintBallGreen");
        Assert.Equal("Ball2", ball.gameObject.name);
        Assert.Equal(new Color(0, 1, .172f), ball.GetComponent<SpriteRenderer>().color);
        Run("enter Ball2 TriggerHex3");
        Assert.True(ball.enteredTriggerHex3);
        Assert.False(ball.enteredTriggerHex1);
        Run("exit Ball2 TriggerHex3");
        Assert.False(ball.enteredTriggerHex3);
        // Reaching Base1 as Ball2 does not win level 9, so level 10 stays locked.
        Run("hit Ball2 Base1", "wait 7");
        Assert.False(Data.level10Unlocked);
    }
}
