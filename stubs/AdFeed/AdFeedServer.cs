// Stand-in for the house-ad server that GetDataFromXml reads: it serves the XML feed
// endless-numbers/new_game.xml, the blank 800 x 160 banner images the feed names, and a plain
// 200 at / for the reachability check. The game reaches it as an HTTP proxy (HTTP_PROXY), so the
// fixed addresses in src/ stay as they are.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class AdFeedServer
{
    const string Host = "http://www.ads.example/endless-numbers/";

    // Root children: the version, the number of ads, then one node per ad (game, banner, store link).
    static readonly string feed =
        "<ads><version>1.0</version><count>3</count>"
        + Ad("ENDLESS_NUMBERS", "endless_numbers.png", "com.example.endlessnumbers")
        + Ad("GAME_TWO", "game_two.png", "com.example.gametwo")
        + Ad("GAME_THREE", "game_three.png", "com.example.gamethree")
        + "</ads>";

    static string Ad(string game, string banner, string id) =>
        $"<ad><game>{game}</game><image>{Host}{banner}</image><store>https://play.google.com/store/apps/details?id={id}</store></ad>";

    /// <summary>Listens on 127.0.0.1; port 0 picks a free port, which the listener's endpoint tells.</summary>
    public static TcpListener Start(int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(client));
            }
        });
        return listener;
    }

    static void Serve(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            var target = reader.ReadLine()?.Split(' ')[1] ?? "/";
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            var path = target.StartsWith("http") ? new Uri(target).AbsolutePath : target;
            byte[] body;
            string status = "200 OK", type = "text/plain";
            if (path.EndsWith("/new_game.xml")) { body = Encoding.UTF8.GetBytes(feed); type = "text/xml"; }
            else if (path.EndsWith(".png")) { body = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "banner.png")); type = "image/png"; }
            else if (path == "/") body = Encoding.ASCII.GetBytes("ok");
            else { body = Encoding.ASCII.GetBytes("not found"); status = "404 Not Found"; }
            var head = $"HTTP/1.1 {status}\r\nContent-Type: {type}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n";
            stream.Write(Encoding.ASCII.GetBytes(head));
            stream.Write(body);
        }
    }

    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8088;
        Start(port);
        Console.WriteLine("ad feed on http://127.0.0.1:" + port + "/ (use it as HTTP_PROXY)");
        Task.Delay(-1).Wait();
    }
}
