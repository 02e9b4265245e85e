/*
 * Runs sessions with HttpClient's default proxy pointed at a local feed server, so each WWW
 * download the game starts reaches that server. The constructor sets the proxy; Dispose puts the
 * earlier proxy back and stops the server. Until steps frames in real time while downloads land.
 * The tests then check which banner is shown, its store link, and that the download event is sent
 * on the first launch only.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The house-ad feed and the download event, with the feed stand-in as the HTTP proxy.</summary>
public class AdFeedTests : IDisposable
{
    readonly TcpListener server = AdFeedServer.Start(0);
    readonly IWebProxy previous = HttpClient.DefaultProxy;

    public AdFeedTests() =>
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);

    public void Dispose()
    {
        HttpClient.DefaultProxy = previous;
        server.Stop();
    }

    /// <summary>Lets frames run while downloads finish in real time.</summary>
    static string Until(Session s, Func<bool> done, double seconds = 5)
    {
        // Steps 0.05 s frames, with a short real sleep between them, until done holds or the time
        // limit passes. It then runs one more frame, so whatever the last download set off shows
        // in the output. With done always false, it simply runs for the full span.
        var clock = Stopwatch.StartNew();
        var output = "";
        while (!done() && clock.Elapsed.TotalSeconds < seconds)
        {
            output += s.Do("wait 0.05");
            Thread.Sleep(5);
        }
        return output + s.Do("wait 0.05");
    }

    static string Banner() => Session.Find("AdPanel").GetComponent<UnityEngine.UI.Image>().sprite?.name;

    [Fact]
    public void TheRangePanelShowsAnotherGamesBannerThatOpensItsStoreLink()
    {
        var prefs = Path.GetTempFileName();
        File.WriteAllText(prefs, "PreviousAd\t3\n");
        using var s = new Session(1, prefs);
        Until(s, () => Host.Objects.Any(o => o.name == "AdPanel" && o.activeInHierarchy));
        Assert.Equal("game_three.png", Banner());
        s.Do("click StartButton", "wait 1");
        Assert.Contains("url: https://play.google.com/store/apps/details?id=com.example.gamethree", s.Do("click AdPanel"));

        s.Do("click EasyRange", "wait 1", "click SlowSpeed");
        Until(s, () => false, 1.5);
        // Expects game_two if PreviousAd still reads 3 at this point, and game_three otherwise.
        Assert.Equal(PlayerPrefs.GetInt("PreviousAd") == 3 ? "game_two.png" : "game_three.png", Banner());
    }

    [Fact]
    public void TheFirstLaunchSendsTheDownloadEventOnce()
    {
        string prefs;
        using (var s = new Session())
        {
            var output = Until(s, () => PlayerPrefs.GetInt("Game Downloaded") == 1);
            Assert.Contains("ga event: DOWNLOAD_STATISTICS v1.0 GOOGLEPLAY 1", output);
            Assert.Contains("analytics: DOWNLOAD_STATISTICS GOOGLEPLAY=1", output);
            prefs = File.ReadAllText(s.prefs);
        }
        var again = Path.GetTempFileName();
        // The second session loads a copy of the first session's saved file, where Game Downloaded
        // is already 1, so no download event should appear.
        File.WriteAllText(again, prefs);
        using var second = new Session(1, again);
        Assert.DoesNotContain("DOWNLOAD_STATISTICS", Until(second, () => false, 1.5));
    }
}
