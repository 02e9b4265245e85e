/*
 * Launches sessions and checks the startup scene, the music, the saved defaults and the pulsing
 * logo. It then checks that the range and speed buttons start a round whose numbers spawn in the
 * four lanes and fall.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LaunchAndRoundTests
{
    [Fact]
    public void LaunchLoadsTheGameSlidesTheMenuInAndStartsMusic()
    {
        using var s = new Session();
        string shown = s.Do("wait 2", "show StartButton");
        Assert.Contains("scene: 1", s.output.ToString());
        Assert.Contains("sound: music", s.output.ToString());
        Assert.Contains("StartButton [StartButton] at (540, 1050)", shown);
        var prefs = File.ReadAllText(s.prefs);
        Assert.Contains("MusicOn/Off\ton", prefs);
        Assert.Contains("SoundOn/Off\ton", prefs);
        Assert.Contains("FirstTimePlay\ttrue", prefs);
        var logo = Session.Find("Logo").transform;
        // Both extremes start at 1, so the check passes only if the scale reaches at least 1.05
        // and at most 0.95. The 120 frames of 0.017 s cover about 2 s.
        float smallest = 1, largest = 1;
        for (int frame = 0; frame < 120; frame++)
        {
            s.Do("wait 0.017");
            smallest = System.Math.Min(smallest, logo.localScale.x);
            largest = System.Math.Max(largest, logo.localScale.x);
        }
        Assert.True(largest >= 1.05f && smallest <= 0.95f, $"the logo pulses between {smallest} and {largest}");
    }

    [Fact]
    public void RangeAndSpeedButtonsStartARoundInThatRange()
    {
        using var s = new Session();
        s.StartRound("MediumRange", "FastSpeed");
        Assert.Equal("100-999", Session.Text("RangeSelected"));
        Assert.Equal("Fast", Session.Text("SpeedSelected"));
        Assert.InRange(int.Parse(Session.Text("TargetNumber")), 100, 999);
        Assert.InRange(int.Parse(Session.Text("CurentNumber")), 100, 999);
        Assert.Contains("CubeSpawner", Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.name));
    }

    [Fact]
    public void NumbersSpawnInTheLanesAtTheSpeedsRateAndFall()
    {
        using var s = new Session();
        s.StartRound("EasyRange", "MediumSpeed");
        // Counted before the wait, so only numbers spawned during the 6 s are measured; 3 to 5 are
        // expected.
        int before = Session.Numbers().Length;
        s.Do("wait 6");
        var numbers = Session.Numbers();
        Assert.InRange(numbers.Length - before, 3, 5);
        // Every number must sit exactly on one of the four lane x positions.
        var lanes = new[] { LanePositions.plusLane.x, LanePositions.minusLane.x, LanePositions.multiplyLane.x, LanePositions.divideLane.x };
        Assert.All(numbers, n => Assert.Contains(n.transform.position.x, lanes));
        var first = numbers[0];
        float y = first.transform.position.y;
        s.Do("wait 1");
        // Over 1 s, the first number must drop by between 1.2 and 1.31 world units.
        Assert.InRange(y - first.transform.position.y, 1.2f, 1.31f);
    }
}
