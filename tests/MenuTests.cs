/*
 * Drives the menus through a session and checks the printed output lines and the state of scene
 * objects. It covers ending a round by pushing the player's number out of range, pausing and
 * resuming with escape or the resume button, and going home from game over to start again. It also
 * covers escaping back from the range and options panels, music and sound switches kept across
 * runs, and the share, link and exit controls.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    static string Sprite(string name) => Session.Find(name).GetComponent<UnityEngine.UI.Image>().sprite.name;

    [Fact]
    public void LeavingTheRangeEndsTheRoundAndReportsItOnce()
    {
        using var s = new Session();
        s.StartRound("HardRange", "SlowSpeed");
        s.Do("wait 4");
        ScoreScript.score = 15;
        // 999 is below the 1000-9999 range named in the expected event, so the next frame ends the
        // round. The score of 15 is set first so that it appears in both reports.
        Session.SetText("CurentNumber", "999");
        var output = s.Do("wait 1");
        Assert.Equal(new Color(1, 0, 0), Session.Find("CurentNumber").GetComponent<TextMesh>().color);
        Assert.Empty(Session.Numbers());
        Assert.False(Host.Objects.First(o => o.name == "CubeSpawner").activeSelf);
        Assert.Contains("GameOverPanel [GameOverPanel] at (540, 960)", s.Do("show GameOverPanel"));
        Assert.Equal(0.8f, Session.Find("CanvasBackground").GetComponent<UnityEngine.UI.Image>().color.a);
        Assert.Contains("sound: gameOver", output);
        // Single checks that the event is sent once over the whole second of frames, not once per
        // frame.
        Assert.Single(output.Split('\n'), l => l == "ga event: GAMEPLAY_STATISTICS SLOW_1000-9999 SCORE 15");
        Assert.Single(output.Split('\n'), l => l == "analytics: GAMEPLAY_STATISTICS DIFFICULTY=SLOW_1000-9999, SCORE=15");
    }

    [Fact]
    public void EscapePausesAndResumesTheRound()
    {
        using var s = new Session();
        s.StartRound();
        var number = s.Drop(LanePositions.plusLane, "5", 2);
        s.Do("key escape", "wait 1");
        Assert.Contains("Pause [pausePanel", s.Do("show Pause"));
        float y = number.transform.position.y;
        s.Do("wait 4");
        // Exact equality: while paused, the number does not move at all in 4 s.
        Assert.Equal(y, number.transform.position.y);
        Assert.False(Host.Objects.First(o => o.name == "CubeSpawner").activeSelf);
        s.Do("key escape", "wait 1");
        Assert.Contains("hidden", s.Do("show Pause"));
        s.Do("wait 1");
        Assert.True(number.transform.position.y < y);
        Assert.True(Session.Find("CubeSpawner").activeInHierarchy);

        // The third pause is left through ResumeButton rather than escape and must give the same
        // result.
        s.Do("key escape", "wait 1", "click ResumeButton", "wait 1");
        Assert.Contains("hidden", s.Do("show Pause"));
        Assert.True(Session.Find("CubeSpawner").activeInHierarchy);
    }

    [Fact]
    public void FromGameOverTheHomeControlGoesBackToTheMenuAndANewGameStarts()
    {
        using var s = new Session();
        s.StartRound();
        // The tap at x 135 turns the plus lane head into the bin, so the later check shows that
        // going home clears it.
        s.Do("touch down 135 134", "touch up");
        ScoreScript.score = 30;
        // A number of 0 puts the round into game over, as 999 does in the first test, so the home
        // control is shown.
        Session.SetText("CurentNumber", "0");
        s.Do("wait 1", "click GameOverHomeButton", "wait 2");
        Assert.Contains("StartButton [StartButton] at (540, 1050)", s.Do("show StartButton"));
        Assert.Equal(0, ScoreScript.score);
        Assert.False(CollisionScriptPlus.plusTrashCan);
        Assert.DoesNotContain(Host.Objects, o => o.name == "Game" && o.activeSelf);

        s.StartRound("MediumRange", "MediumSpeed");
        Assert.Equal("100-999", Session.Text("RangeSelected"));
        // The number's colour must be back to grey after game over turned it red.
        Assert.Equal(new Color(85 / 255f, 85 / 255f, 85 / 255f), Session.Find("CurentNumber").GetComponent<TextMesh>().color);
        s.Do("wait 2");
        Assert.NotEmpty(Session.Numbers());
        Session.SetText("CurentNumber", "5");
        // 5 is outside 100-999, so the round ends and an event is printed.
        Assert.Contains("ga event", s.Do("wait 0.5"));
        // Escape from game over must return to the menu.
        Assert.Contains("StartButton [StartButton] at (540, 1050)", s.Do("key escape", "wait 2", "show StartButton"));
    }

    [Fact]
    public void EscapeOnTheRangeOrOptionsPanelGoesBackToTheMenu()
    {
        using var s = new Session();
        s.Do("wait 1", "click StartButton", "wait 1", "key escape", "wait 2");
        Assert.Contains("StartButton [StartButton] at (540, 1050)", s.Do("show StartButton"));
        Assert.Contains("off screen", s.Do("show DifficultyPanel"));
        s.Do("click OptionsButton", "wait 1");
        Assert.Contains("OptionsPanel [OptionsPanel] at (540, 960)", s.Do("show OptionsPanel"));
        s.Do("key escape", "wait 2");
        Assert.Contains("off screen", s.Do("show OptionsPanel"));
        Assert.Contains("StartButton [StartButton] at (540, 1050)", s.Do("show StartButton"));
    }

    [Fact]
    public void MusicAndSoundOptionsSwitchAndAreKeptAcrossRuns()
    {
        string prefs;
        using (var s = new Session())
        {
            s.Do("wait 1", "click OptionsButton", "wait 1");
            Assert.Contains("sound stopped: music", s.Do("click MusicButton"));
            Assert.Equal("musicOff", Sprite("MusicIcon"));
            s.Do("click SoundButton");
            Assert.Equal("soundOff", Sprite("SoundIcon"));
            // With sound now off, this press plays no click and switches music back on. The next
            // press switches music off again, so the saved file holds both music and sound off.
            Assert.DoesNotContain("sound: click", s.Do("click MusicButton"));
            s.Do("click MusicButton");
            prefs = File.ReadAllText(s.prefs);
        }
        // A fixed name in the temp folder, overwritten on each run.
        File.WriteAllText(Path.GetTempPath() + "options-prefs.txt", prefs);
        using var again = new Session(1, Path.GetTempPath() + "options-prefs.txt");
        var output = again.Do("wait 1", "click OptionsButton", "wait 1");
        // Because music was saved as off, the new session must start without music.
        Assert.DoesNotContain("sound: music", output);
        Assert.Equal("musicOff", Sprite("MusicIcon"));
        Assert.Equal("soundOff", Sprite("SoundIcon"));
        Assert.Contains("sound: music", again.Do("click MusicButton", "wait 0.1"));
        // This press switches sound on. The click is checked on the next press, which is made
        // while sound is on.
        again.Do("click SoundButton");
        Assert.Contains("sound: click", again.Do("click SoundButton"));
    }

    [Fact]
    public void SocialControlsShareOpenPagesAndExitQuits()
    {
        using var s = new Session();
        // All five controls run in one call, so their output lines are checked together.
        var output = s.Do("wait 2", "click ShareButton", "click TwitterButton", "click WebsiteButton", "click YoutubeButton", "click ExitButton");
        Assert.Contains("share: facebook https://play.google.com/store/apps/details?id=com.example.endlessnumbers", output);
        Assert.Contains("url: https://twitter.com/ExampleStudio", output);
        Assert.Contains("url: http://www.studio.example/", output);
        Assert.Contains("url: https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID", output);
        Assert.Contains("quit", output);
        Assert.True(Host.quit);
    }
}
