// Stand-in for the Unity engine: WWW downloads for real through HttpClient, which reads the
// standard HTTP_PROXY setting; Analytics prints its events. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        readonly Task download;
        readonly string url;

        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone => download.IsCompleted;
        public Texture2D texture => new Texture2D { name = url.Substring(url.LastIndexOf('/') + 1) };

        public WWW(string url)
        {
            this.url = url;
            download = Fetch();
        }

        async Task Fetch()
        {
            try
            {
                // A client each download, so each reads the proxy setting as it is then.
                using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                var response = await client.GetAsync(url);
                var bytes = await response.Content.ReadAsByteArrayAsync();
                if (response.IsSuccessStatusCode) text = Encoding.UTF8.GetString(bytes);
                else error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
            Console.WriteLine("analytics: " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
    }
}
