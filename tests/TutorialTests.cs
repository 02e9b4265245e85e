/*
 * The tests drive the tutorial through Session and check which objects are active, Time.timeScale,
 * static fields, printed "show" output and the prefs file. Tutorial() is the shared start: a
 * second on the menu, a click on HelpButton, then another second. Tests that play a tutorial round
 * then click TutorialStartButton and wait three seconds for the lanes' intro. Each Session is
 * taken with using, so its prefs file is deleted when the test ends.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// Unlike Session.Find, which throws when nothing matches, this returns false when the named
    /// object is missing or inactive.
    /// </summary>
    static bool Shown(string name) => Host.Objects.Any(o => o.name == name && o.activeInHierarchy);

    static Session Tutorial()
    {
        var s = new Session();
        s.Do("wait 1", "click HelpButton", "wait 1");
        return s;
    }

    [Fact]
    public void TheHelpControlOpensTheTutorialAtTheEasiestSettings()
    {
        using var s = new Session();
        s.StartRound("MediumRange", "FastSpeed");
        // Escape pauses the round and the home button returns to the menu. Help is then opened, so
        // the check below shows that the tutorial sets level and speed to 1 rather than keeping
        // the round's choices.
        s.Do("key escape", "wait 1", "click PauseHomeButton", "wait 2", "click HelpButton", "wait 1");
        Assert.Equal((1, 1), (DifficultyLevelScript.difficultyLevel, DifficultyLevelScript.speed));
        Assert.True(Shown("TutorialPanelStart"));
        Assert.Contains("off screen", s.Do("show StartButton"));
        // The prefs file is read as plain text, so the key and value must appear separated by a
        // tab.
        Assert.Contains("FirstTimePlay\tfalse", File.ReadAllText(s.prefs));
    }

    [Fact]
    public void EachTapMovesTheHelpScreenOnAndTheLastOneEndsIt()
    {
        using var s = Tutorial();
        s.Do("click HowToPlayButton", "wait 1");
        Assert.Contains("Bubble1 [Bubble1] at", s.Do("show Bubble1"));
        // A tap is a touch down at screen centre (540, 960) and a release, followed by a second
        // for the help screen to move on.
        s.Do("touch down 540 960", "touch up", "wait 1");
        Assert.Contains("Bubble2 [Bubble2] at", s.Do("show Bubble2"));
        s.Do("touch down 540 960", "touch up", "wait 1", "touch down 540 960", "touch up", "wait 1");
        Assert.Contains("999", s.Do("show Buble3Text"));
        s.Do("touch down 540 960", "touch up", "wait 1");
        Assert.Contains("Bubble4 [Bubble4] at", s.Do("show Bubble4"));
        s.Do("touch down 540 960", "touch up", "wait 2");
        Assert.Contains("off screen", s.Do("show HelpPanel"));
        Assert.Contains("StartButton [StartButton] at (540, 1050)", s.Do("show StartButton"));
        // Bubble4 is looked up without the active filter, and its x scale must be 0 after the last
        // tap.
        Assert.Equal(Vector3.zero.x, Host.Objects.First(o => o.name == "Bubble4").transform.localScale.x);
        Assert.Equal("JOIN NUMBERS TO CALCULATE BETWEEN THEM", Host.Objects.First(o => o.name == "Buble3Text").GetComponent<UnityEngine.UI.Text>().text);
        Assert.False(Shown("Tutorial"));
    }

    [Fact]
    public void TheTutorialRoundStopsTimeForEachLanesFirstTwoHints()
    {
        using var s = Tutorial();
        s.Do("click TutorialStartButton", "wait 3");
        Assert.Equal(0.6f, Session.Find("PlusLaneTutorial").transform.localScale.x);
        Assert.True(Shown("CubeSpawnerTutorial"));
        // With 40 as the current number, three 7s dropped in the plus lane give 40 + 7 + 7 + 7 =
        // 61. The first two drops open PlusSympolPanel and stop time until OK is clicked, and the
        // third drop leaves time running.
        Session.SetText("YourNumber", "40");
        Session.SetText("GoalNumber", "90");
        var output = "";
        for (int hint = 1; hint <= 3; hint++)
        {
            s.Drop(LanePositions.plusLane, "7", tag: "cloneTutorial");
            output += s.Do("wait 1");
            Assert.Equal(hint < 3, Shown("PlusSympolPanel"));
            Assert.Equal(hint < 3 ? 0 : 1, Time.timeScale);
            if (hint < 3) s.Do("click PlusSympolOkButton", "wait 0.1");
            Assert.Equal(1, Time.timeScale);
        }
        Assert.Equal("61", Session.Text("YourNumber"));
        Assert.Equal(15, ScoreScriptTutorial.score);
        Assert.Contains("sound: plusLane", output);

        // A touch at (675, 134) switches the multiply lane's sprite to trashCan. Holding a touch
        // at (540, 900) runs time at 4, and releasing it sets time back to 1.
        s.Do("touch down 675 134", "touch up");
        Assert.Equal("trashCan", Session.Find("MultiplyLaneTutorial").GetComponent<SpriteRenderer>().sprite.name);
        s.Do("touch down 540 900", "wait 0.5");
        Assert.Equal(4, Time.timeScale);
        s.Do("touch up", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AMergeInTheTutorialOpensItsHintThroughTheTutorialScript()
    {
        using var s = Tutorial();
        s.Do("click TutorialStartButton", "wait 3");
        // Pair puts the 8 at y 0 and the 3 at 1.5 in the divide lane. After the upward drag only
        // the 8 is left, the divide error hint and TutorialPanel are shown, and time stops.
        var (lower, upper) = s.Pair(LanePositions.divideLane, "8", "3", "cloneTutorial");
        s.Do("touch down 945 1248", "touch move 945 1100", "touch move 945 980", "touch move 945 970", "wait 0.1");
        var left = Session.Numbers("cloneTutorial").Where(n => n == lower || n == upper).ToArray();
        Assert.Equal("8", Assert.Single(left).transform.GetChild(0).GetComponent<TextMesh>().text);
        Assert.True(Shown("DivideSympolPanelError"));
        Assert.True(Shown("TutorialPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ReachingTheGoalOpensTheRangeHelpWhoseLastPageLeavesTheTutorial()
    {
        using var s = Tutorial();
        s.Do("click TutorialStartButton", "wait 3");
        // The goal counts as reached within the next 0.1 s once the two texts are equal.
        Session.SetText("YourNumber", Session.Text("GoalNumber"));
        s.Do("wait 0.1");
        Assert.True(Shown("DifficultyPanelHelp") && Shown("ImageText1") && Shown("EasyButtonHelp"));
        Assert.False(Shown("SkipTutorial"));
        s.Do("click OkButton1");
        Assert.True(Shown("ImageText2"));
        s.Do("click OkButton2");
        Assert.True(Shown("ImageText3"));
        // The third OK button closes the tutorial after two seconds, with time back at 1 and
        // StartButton at its menu position.
        s.Do("click OkButton3", "wait 2");
        Assert.False(Shown("Tutorial"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("StartButton [StartButton] at (540, 1050)", s.Do("show StartButton"));
    }

    [Fact]
    public void EscapeLeavesTheTutorialForTheMenu()
    {
        using var s = Tutorial();
        s.Do("click TutorialStartButton", "wait 3", "key escape", "wait 2");
        Assert.False(Shown("Tutorial"));
        Assert.False(TutorialScript.tutorialStart);
        Assert.Contains("StartButton [StartButton] at (540, 1050)", s.Do("show StartButton"));
        Assert.Contains("CanvasBackground [CanvasBackground] at (540, 960)", s.Do("show CanvasBackground"));
    }
}
