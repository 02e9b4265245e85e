/*
 * Plays rounds by dropping numbers into lanes and driving touches in screen pixels. The lanes sit
 * at x 135 (plus), 405 (minus), 675 (multiply) and 945 (divide), and y 134 is where the lane heads
 * are tapped. The tests check dragging between lanes, swipes that hand a number to the move
 * scripts, lane arithmetic and penalties, merges, the bin, reaching the target, speeding up time
 * and the timer.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// A number's digits are on the TextMesh of its first child.
    /// </summary>
    static string Digit(GameObject number) => number.transform.GetChild(0).GetComponent<TextMesh>().text;

    [Fact]
    public void DraggingANumberDropsItIntoTheLaneUnderTheFinger()
    {
        using var s = new Session();
        s.StartRound();
        var number = s.Drop(LanePositions.divideLane, "5", 1.5f);
        // The drag starts at the divide lane's x of 945 and ends at 410, nearest the minus lane's
        // 405, where the number is dropped.
        s.Do("touch down 945 1248", "touch move 700 1200", "touch move 420 1200", "touch move 410 1200", "touch up", "wait 0.5");
        Assert.Equal(LanePositions.minusLane.x, number.transform.position.x);
        Assert.True(number.GetComponent<AutoMoveDown>().enabled);
        float y = number.transform.position.y;
        s.Do("wait 1");
        Assert.True(number.transform.position.y < y);
    }

    [Fact]
    public void ASwipeHandsTheNumberToTheMoveScriptsAndMakesItMergeable()
    {
        using var s = new Session();
        s.StartRound();
        var number = s.Drop(LanePositions.multiplyLane, "5", 1.5f);
        // Two small moves to the right, 75 and then 50 pixels, with y barely changing, are enough
        // to count as a horizontal swipe before the finger lifts.
        s.Do("touch down 675 1248", "touch move 750 1245", "touch move 800 1242");
        Assert.True(number.GetComponent<MoveHorizontalScript>().enabled);
        Assert.NotNull(number.transform.GetChild(0).GetComponent<CollisionScriptCube>());
        s.Do("touch move 950 1240", "touch up");
        // Lifted at x 950, the number settles in the divide lane and the horizontal script stops.
        Assert.Equal(LanePositions.divideLane.x, number.transform.position.x);
        Assert.False(number.GetComponent<MoveHorizontalScript>().enabled);

        var other = s.Drop(LanePositions.plusLane, "5", 1.5f);
        s.Do("wait 0.2", "touch down 135 1248");
        // A downward drag in 20-pixel steps, from 1230 to 1110, starts vertical movement and halts
        // the automatic fall.
        for (int y = 1230; y > 1100; y -= 20) s.Do("touch move 135 " + y);
        Assert.True(other.GetComponent<MoveVerticalScript>().enabled);
        Assert.False(other.GetComponent<AutoMoveDown>().enabled);
    }

    [Fact]
    public void ANumberAtALanesFootChangesThePlayersNumberAndScore()
    {
        using var s = new Session();
        s.StartRound();
        Session.SetText("CurentNumber", "40");
        var number = s.Drop(LanePositions.plusLane, "7");
        var output = s.Do("wait 1");
        Assert.True(number == null);
        // 40 plus the plus lane's 7 gives 47, worth 5 points.
        Assert.Equal("47", Session.Text("CurentNumber"));
        Assert.Equal(5, ScoreScript.score);
        Assert.Contains("sound: plusLane", output);
    }

    [Fact]
    public void LanesPenaliseAStepAgainstTheirRuleFlooredAtZero()
    {
        using var s = new Session();
        s.StartRound();
        ScoreScript.score = 12;
        Session.SetText("CurentNumber", "47");
        s.Drop(LanePositions.divideLane, "3");
        s.Do("wait 1");
        Assert.Equal("47", Session.Text("CurentNumber"));
        // 3 does not divide 47, so the number stays at 47 and the score falls from 12 to 2.
        Assert.Equal(2, ScoreScript.score);
        s.Drop(LanePositions.multiplyLane, "1");
        s.Do("wait 1");
        // Multiplying by 1 changes nothing, and the score stays at 2.
        Assert.Equal(2, ScoreScript.score);
        s.Drop(LanePositions.minusLane, "9");
        Session.SetText("CurentNumber", "9");
        s.Do("wait 1");
        Assert.Equal("0", Session.Text("CurentNumber"));
        // 9 minus 9 gives 0, and the score, 2 before this step, is expected at 0 rather than below
        // it.
        Assert.Equal(0, ScoreScript.score);
    }

    [Fact]
    public void DraggingANumberOntoAnotherInTheLaneMergesThem()
    {
        using var s = new Session();
        s.StartRound();
        var (lower, upper) = s.Pair(LanePositions.plusLane, "3", "4");
        var output = s.Do("touch down 135 1248", "touch move 135 1100", "touch move 135 980", "touch move 135 970", "wait 0.1");
        Assert.True(upper == null);
        // 3 and 4 merge to 7, the upper number is destroyed, and the score becomes 1.
        Assert.Equal("7", Digit(lower));
        Assert.Equal(1, ScoreScript.score);
        Assert.Contains("vibrate: 100 ms", output);
        Assert.Contains("sound: plusMerge", output);
        Assert.Contains(Host.Objects, o => o.name == "PlusParticle(Clone)");
        // The merge shakes the camera off x 0.
        Assert.NotEqual(0f, Camera.main.transform.position.x);
    }

    [Fact]
    public void MergesPastNineHundredNinetyNineOrByOneKeepTheLargerNumber()
    {
        using var s = new Session();
        s.StartRound();
        ScoreScript.score = 3;
        var (lower, upper) = s.Pair(LanePositions.multiplyLane, "40", "30");
        s.Do("touch down 675 1248", "touch move 675 1100", "touch move 675 980", "touch move 675 970", "wait 0.1");
        Assert.True(upper == null);
        Assert.Equal("40", Digit(lower));
        // 40 times 30 is 1200, which is past 999, so 40 is kept and the score drops from 3 to 0.
        Assert.Equal(0, ScoreScript.score);

        Object.Destroy(lower);
        // The leftover number and the touch are cleared before the divide pair is set up.
        s.Do("touch up");
        ScoreScript.score = 12;
        (lower, upper) = s.Pair(LanePositions.divideLane, "8", "1");
        s.Do("touch down 945 1248");
        for (int y = 1200; y >= 970; y -= 30) s.Do("touch move 945 " + y);
        s.Do("wait 0.1");
        Assert.True(upper == null);
        Assert.Equal("8", Digit(lower));
        // 8 divided by 1 keeps 8 and leaves the score at 12.
        Assert.Equal(12, ScoreScript.score);
    }

    [Fact]
    public void ATappedLaneHeadBecomesTheBinAndDiscardsNumbersForAPenalty()
    {
        using var s = new Session();
        s.StartRound();
        // A tap at (405, 134) makes the minus lane head the bin.
        s.Do("touch down 405 134", "touch up");
        Assert.Equal("trashCan", Session.Find("MinusLane").GetComponent<SpriteRenderer>().sprite.name);
        ScoreScript.score = 7;
        Session.SetText("CurentNumber", "40");
        var number = s.Drop(LanePositions.minusLane, "3");
        var output = s.Do("wait 1");
        Assert.True(number == null);
        Assert.Equal("40", Session.Text("CurentNumber"));
        // A discarded 3 leaves the number at 40 and costs 5 points, taking the score from 7 to 2.
        Assert.Equal(2, ScoreScript.score);
        Assert.Contains("sound: recycle", output);
        s.Do("touch down 135 134", "touch up");
        Assert.Equal("white", Session.Find("MinusLane").GetComponent<SpriteRenderer>().sprite.name);
        // Tapping the plus lane head moves the bin there and restores the minus lane's sprite.
        Assert.Equal("trashCan", Session.Find("PlusLane").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void ReachingTheTargetScoresAHundredSavesTheBestAndDrawsNewNumbers()
    {
        using var s = new Session();
        s.StartRound();
        // 6 s of play puts numbers on screen, so the later Empty check shows they were cleared.
        s.Do("wait 6");
        string target = Session.Text("TargetNumber");
        Session.SetText("CurentNumber", target);
        var output = s.Do("wait 0.1");
        Assert.Equal(100, ScoreScript.score);
        Assert.Contains("sound: nextLevel", output);
        Assert.Empty(Session.Numbers());
        Assert.Contains(Host.Objects, o => o.name == "ParticleSystemNormal(Clone)");
        Assert.NotEqual(Session.Text("TargetNumber"), Session.Text("CurentNumber"));
        Assert.True(Session.Find("Background").GetComponent<FadeOut>().enabled);
        Assert.True(Session.Find("Background2").GetComponent<FadeIn>().enabled);
        Assert.True(Session.Find("Ring").GetComponent<RingAnimation>().enabled);
        Assert.Equal("100", Session.Text("HiScore"));

        // A new session on the same preferences file must load the saved best of 100.
        using var again = new Session(2, s.prefs);
        again.StartRound();
        Assert.Equal("100", Session.Text("HiScore"));
    }

    [Fact]
    public void HoldingEmptySpaceOrTheSpeedUpControlRunsTimeFourTimesFaster()
    {
        using var s = new Session();
        s.StartRound();
        // The touch at (540, 900) lands on empty space between the minus and multiply lanes.
        s.Do("touch down 540 900", "wait 0.5");
        Assert.Equal(4, Time.timeScale);
        s.Do("touch up", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        s.Do("press SpeedUpButton", "wait 0.5");
        Assert.Equal(4, Time.timeScale);
        s.Do("release SpeedUpButton");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheTimerCountsMinutesSecondsAndHundredths()
    {
        using var s = new Session();
        s.StartRound();
        s.Do("wait 5");
        // After a 5 s wait the clock reads 8 s, so about 3 s is already on it when StartRound
        // returns.
        Assert.Equal(("00", "08"), (Session.Text("Minutes"), Session.Text("Seconds")));
        string hundredths = Session.Text("Hundrets");
        s.Do("wait 0.2");
        Assert.NotEqual(hundredths, Session.Text("Hundrets"));
        // 60 more seconds carry over into the minutes.
        s.Do("wait 60");
        Assert.Equal("01", Session.Text("Minutes"));
    }
}
