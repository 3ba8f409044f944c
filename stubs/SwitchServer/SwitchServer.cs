// Stand-in of the game's switch server (the host behind SDKManager.GmPath): not the real thing.
// An HttpListener on 127.0.0.1 that answers every GET with the plain file switches.json beside it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class SwitchServer
{
    /// <summary>The file served; default switches.json in the app's base directory.</summary>
    public static string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "switches.json");

    /// <summary>Starts the server on 127.0.0.1 (port 0 = a free port) and returns its URL.</summary>
    public static string Start(int port = 0)
    {
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        var thread = new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                byte[] body = Encoding.UTF8.GetBytes(File.ReadAllText(FilePath));
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        });
        thread.IsBackground = true;
        thread.Start();
        return "http://127.0.0.1:" + port + "/switch";
    }

    static void Main(string[] args)
    {
        string url = Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        Console.WriteLine("switch server: " + url);
        Thread.Sleep(Timeout.Infinite);
    }
}
