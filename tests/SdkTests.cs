// The SDK's network and file library (issue 9): HTTP answered on the main thread, the TCP round trip
// with the game server stand-in, zip archives and file copies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using SDK.Scripts.Network;
using SDK.Scripts.Utils;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// Tests for the SDK's HTTP client, its TCP client against a local server, and the zip and file
/// helpers; each test builds its own servers, ports or temp folders.
/// </summary>
public class SdkTests
{
    readonly ITestOutputHelper output;

    public SdkTests(ITestOutputHelper output)
    {
        this.output = output;
    }

    /// <summary>
    /// Sends a GET with an empty body and parks the callback's data in a local, then steps the game
    /// until it arrives; the thread id taken before the request must match the one the callback ran
    /// on, so a callback from a socket or timer thread fails the test.
    /// </summary>
    static HttpClient.WebData? Get(string url, int timeOut = 5)
    {
        HttpClient.WebData? answer = null;
        int mainThread = Thread.CurrentThread.ManagedThreadId;
        int answeredOn = -1;
        HttpClient.Request(url, string.Empty, data => { answeredOn = Thread.CurrentThread.ManagedThreadId; answer = data; }, "GET", true, timeOut);
        Game.StepUntil(() => answer != null);   // GameSDK pumps Common.SendMessageByMainThread every frame
        Assert.Equal(mainThread, answeredOn);
        return answer;
    }

    [Fact]
    public void HttpGetIsAnsweredOnTheMainThread()
    {
        Game.Lobby();
        HttpClient.WebData? answer = Get(SDKManager.GmPath + "?userId=1");
        Assert.True(answer.Value.isSuccess);
        Assert.Equal(File.ReadAllText(SwitchServer.FilePath), answer.Value.msg);
    }

    [Fact]
    public void RefusedOrTimedOutHttpGetIsAnsweredFailed()
    {
        Game.Lobby();
        // Binding to port 0 lets the OS pick a free port; stopping the listener right away leaves
        // that port with nothing listening, so the request is refused.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpClient.WebData? answer = Get("http://127.0.0.1:" + port + "/none");
        Assert.False(answer.Value.isSuccess);

        // A server that takes the connection and never answers: the timeout's answer comes on the main thread too.
        var silent = new TcpListener(IPAddress.Loopback, 0);
        // This listener is started but never accepts, so the connection is queued and no reply
        // comes; the 1-second timeout passed to Get is what produces the failed answer.
        silent.Start();
        answer = Get("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/silent", 1);
        silent.Stop();
        Assert.False(answer.Value.isSuccess);
    }

    [Fact]
    public void StartGoesOnWithTheSwitchServerDownAndInitNeedsNoCallback()
    {
        Game.Lobby();
        string live = SDKManager.GmPath;
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        // The switch URL points at a freed port, so the switch request fails while Engine.Boot
        // must still reach the START scene.
        SDKManager.GmPath = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/switch";
        probe.Stop();
        Engine.Boot();
        Game.StepUntil(() => Game.Scene() == SceneID.START);

        // Init with no callback takes the switches; the odds are read alike on a device whose decimal mark is a comma.
        var errors = new List<string>();
        // Only messages logged as exceptions are collected, so a parse error during Init shows up
        // in errors even if it is caught and logged rather than thrown.
        Application.LogCallback onLog = (msg, trace, type) => { if (type == LogType.Exception) errors.Add(msg); };
        var culture = Thread.CurrentThread.CurrentCulture;
        Application.logMessageReceived += onLog;
        // de-DE writes decimals with a comma, so a culture-dependent float parse of the odds would
        // fail or misread them; the finally block restores the culture and removes the handler
        // even when StepUntil throws.
        Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            SDKManager.GmPath = live;
            // The list is emptied first so that a Count above zero can only come from this Init
            // call.
            SDKManager.AdSwitchList = new List<AdSwitchModel>();
            SDKManager.Init();
            Game.StepUntil(() => SDKManager.AdSwitchList.Count > 0);
        }
        finally
        {
            Application.logMessageReceived -= onLog;
            Thread.CurrentThread.CurrentCulture = culture;
        }
        Assert.Empty(errors);
        Assert.Equal(0.5f, SDKManager.AdSwitchList[0].odds);
    }

    [Fact]
    public void TcpRequestIsAnsweredAndGZipBodyUnpacked()
    {
        // Port 0 lets the server take any free port; Start returns the one it got.
        int port = GameServer.Start(0);
        byte[] text = Encoding.UTF8.GetBytes("hello game server");
        var packed = new MemoryStream();
        // Disposing the gzip stream finishes the archive; ToArray still works on the closed
        // MemoryStream, so packed.ToArray below holds the complete compressed body.
        using (var gz = new GZipOutputStream(packed)) { gz.Write(text, 0, text.Length); }

        var client = new TCPClict("127.0.0.1", port);
        var got = new List<NetMsg>();
        var answered = new ManualResetEvent(false);
        // Receive callbacks may come on a network thread, hence the lock; the event is set once
        // the second reply arrives so the test thread can stop waiting.
        TCPClict.NetRecvDataEventHandler onRecv = msg => { lock (got) { got.Add(msg); if (got.Count == 2) answered.Set(); } };
        TCPClict.NetConnectEventHandler onConn = ok =>
        {
            // Messages are sent only once the connect event fires; the first carries the plain
            // text with flag 0, the second the gzip bytes with flag 0x04, and the asserts expect
            // both replies to hold the same plain text.
            client.SendMsg(1, 100, 0, text);
            client.SendMsg(2, 101, 0x04, packed.ToArray());
        };
        TCPClict.NetDataRecv += onRecv;
        TCPClict.NetConnEvent += onConn;
        try
        {
            client.Connect();
            Assert.True(answered.WaitOne(5000));
        }
        finally
        {
            // The events are static, so the handlers are removed to keep them from firing in later
            // tests.
            TCPClict.NetDataRecv -= onRecv;
            TCPClict.NetConnEvent -= onConn;
            client.Close(false);
        }
        // The asserts index replies by arrival order, so they rely on the server answering seq 1
        // before seq 2.
        Assert.Equal((int)MsgType.MSG_TYPE_RSP, got[0].msgHead.mType);
        Assert.Equal(100, got[0].msgHead.mCmd);
        Assert.Equal(1, got[0].msgHead.mSeq);
        Assert.Equal(text, got[0].msgBody);
        Assert.Equal(101, got[1].msgHead.mCmd);
        Assert.Equal(text, got[1].msgBody);
        output.WriteLine("response body: " + Encoding.UTF8.GetString(got[1].msgBody));
    }

    /// <summary>
    /// Builds one frame whose proxy length is 32 plus the body and whose head length is 16 plus the
    /// body, then serialises it with ObjectToBytes; for bodyLen 69768 the frame is 69800 bytes, for
    /// 100 it is 132.
    /// </summary>
    static void WriteFrame(Stream to, int seq, int bodyLen)
    {
        var nm = new NetMsg
        {
            msgProxy = new ProxyMsg { mLen = 32 + bodyLen, mType = 2, mSeq = seq },
            msgHead = new MsgHead { mLen = 16 + bodyLen, mType = 2, mReserve = 0x0102, mCmd = 100, mSeq = seq },
            msgBody = new byte[bodyLen],
        };
        byte[] bytes = null;
        Assert.True(nm.ObjectToBytes(ref bytes));
        to.Write(bytes, 0, bytes.Length);
    }

    [Fact]
    public void TcpFramesPastAFullBufferAndTheServersCloseAreReported()
    {
        // A plain server: a 69800-byte frame cut short, then its tail with one more frame, then a graceful close.
        var data = new MemoryStream();
        WriteFrame(data, 1, 69768);
        WriteFrame(data, 2, 100);
        byte[] all = data.ToArray();
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var server = new Thread(() =>
        {
            using (TcpClient c = listener.AcceptTcpClient())
            {
                // The first write stops 800 bytes before the end of the first frame; the second
                // sends those 800 bytes plus the whole 132-byte second frame, 932 bytes in all.
                // The sleeps let the client see each part as a separate read and both frames
                // before the close.
                c.GetStream().Write(all, 0, 69000);
                Thread.Sleep(300);
                c.GetStream().Write(all, 69000, all.Length - 69000);
                Thread.Sleep(300);
            }
            listener.Stop();
        });
        server.Start();

        var client = new TCPClict("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        var got = new List<NetMsg>();
        var closed = new ManualResetEvent(false);
        TCPClict.NetRecvDataEventHandler onRecv = msg => { lock (got) got.Add(msg); };
        TCPClict.NetDisEventHandler onDis = () => closed.Set();
        TCPClict.NetDataRecv += onRecv;
        TCPClict.NetDisEvent += onDis;
        try
        {
            client.Connect();
            Assert.True(closed.WaitOne(5000));
            // The disconnect event alone is not enough; the client must also report itself as no
            // longer connected.
            Assert.False(client.IsConnected);
        }
        finally
        {
            TCPClict.NetDataRecv -= onRecv;
            TCPClict.NetDisEvent -= onDis;
            client.Close(false);
        }
        // Exactly two messages show that the split first frame was joined and that the close did
        // not produce an extra one; the 0x0102 reserve checks that head fields survive the round
        // trip.
        Assert.Equal(2, got.Count);
        Assert.Equal(69768, got[0].msgBody.Length);
        Assert.Equal(0x0102, got[0].msgHead.mReserve);
        Assert.Equal(100, got[1].msgBody.Length);
    }

    [Fact]
    public void UnZipFileUnpacksFoldersAndRootEntries()
    {
        // A GUID in the folder name keeps parallel or repeated runs from sharing files.
        string dir = Path.Combine(Path.GetTempPath(), "sdk-zip-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        var files = new Dictionary<string, byte[]>
        {
            { "pack/a.txt", Encoding.UTF8.GetBytes("first file") },
            { "pack/sub/b.bin", new byte[] { 0, 1, 2, 250, 251 } },
            { "root.txt", Encoding.UTF8.GetBytes("no folder") },
        };
        string zip = Path.Combine(dir, "run.zip");
        using (var zs = new ZipOutputStream(File.Create(zip)))
        {
            foreach (var f in files)
            {
                // Names with slashes must become nested folders, while root.txt checks an entry
                // with no folder at all.
                zs.PutNextEntry(new ZipEntry(f.Key));
                zs.Write(f.Value, 0, f.Value.Length);
            }
        }

        // The trailing slash matters because the asserts build paths by plain concatenation with
        // outDir.
        string outDir = Path.Combine(dir, "out") + "/";
        FileUtil.UnZipFile(zip, outDir);

        Assert.Equal(files["pack/a.txt"], File.ReadAllBytes(outDir + "pack/a.txt"));
        Assert.Equal(files["pack/sub/b.bin"], File.ReadAllBytes(outDir + "pack/sub/b.bin"));
        Assert.Equal(files["root.txt"], File.ReadAllBytes(outDir + "root.txt"));
        output.WriteLine("unzipped pack/a.txt: " + File.ReadAllText(outDir + "pack/a.txt"));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void FilesAreCopiedMovedAndReadBack()
    {
        string dir = Path.Combine(Path.GetTempPath(), "sdk-file-" + Guid.NewGuid().ToString("N"));
        string src = Path.Combine(dir, "src.txt");
        Directory.CreateDirectory(dir);
        FileUtil.WriteToFile(src, "abc");   // the text overload creates a new file too

        string copy = Path.Combine(dir, "copies", "copy.txt");
        // Neither the copies nor the moved folder exists yet, so CopyTo and MoveTo are expected to
        // create the target folders.
        Assert.True(FileUtil.CopyTo(src, copy));
        string moved = Path.Combine(dir, "moved", "moved.txt");
        Assert.True(FileUtil.MoveTo(copy, moved));
        Assert.False(File.Exists(copy));
        // Appending "def" to the moved copy of "abc" gives the "abcdef" read back next.
        Assert.True(FileUtil.WriteToFileAppend(moved, "def"));
        Assert.Equal("abcdef", FileUtil.ReadFile(moved, false));

        // Without overwrite an existing file is kept; with it, replaced.
        Assert.True(FileUtil.CopyTo(src, moved));
        Assert.Equal("abcdef", FileUtil.ReadFile(moved, false));
        Assert.True(FileUtil.CopyTo(src, moved, true));
        Assert.Equal("abc", FileUtil.ReadFile(moved, false));
        // Moving a source that does not exist returns false rather than throwing.
        Assert.False(FileUtil.MoveTo(Path.Combine(dir, "missing.txt"), moved));
        Directory.Delete(dir, true);
    }
}
