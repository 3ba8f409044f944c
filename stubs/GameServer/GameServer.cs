// Stand-in of the TCP game server that TCPClict talks to: not the real thing. On 127.0.0.1 it reads
// request frames (optional 16-byte proxy header, 16-byte message header, body; big-endian, as
// NetMessage.cs writes them) and answers each with a response frame: proxy header and message header
// with the same command and sequence, type RSP (2), the same option, the body echoed.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class GameServer
{
    const byte MSG_TYPE_RSP = 2;

    /// <summary>Starts the server on 127.0.0.1 (port 0 = a free port) and returns the port.</summary>
    public static int Start(int port = 0)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        var thread = new Thread(() =>
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                var t = new Thread(() => Serve(client));
                t.IsBackground = true;
                t.Start();
            }
        });
        thread.IsBackground = true;
        thread.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    static void Serve(TcpClient client)
    {
        using (client)
        {
            NetworkStream s = client.GetStream();
            try
            {
                while (true)
                {
                    byte[] head = ReadFull(s, 4);
                    if (head == null) return;
                    int len = ReadInt(head, 0);
                    byte[] frame = new byte[len];
                    Array.Copy(head, frame, 4);
                    if (ReadInto(s, frame, 4, len - 4) == false) return;

                    // A proxy header is followed by a message header whose length is 16 less.
                    bool proxy = len >= 32 && ReadInt(frame, 16) == len - 16;
                    int m = proxy ? 16 : 0;
                    byte option = frame[m + 5];
                    int cmd = ReadInt(frame, m + 8);
                    int seq = ReadInt(frame, m + 12);
                    byte svrType = proxy ? frame[6] : (byte)0;
                    int serverId = proxy ? ReadInt(frame, 7) : 0;
                    byte connCmd = proxy ? frame[11] : (byte)0;
                    int bodyLen = len - m - 16;

                    // TCPClict reads every frame with a proxy header first.
                    byte[] rsp = new byte[32 + bodyLen];
                    WriteInt(rsp, 0, rsp.Length);
                    rsp[4] = MSG_TYPE_RSP;
                    rsp[5] = option;
                    rsp[6] = svrType;
                    WriteInt(rsp, 7, serverId);
                    rsp[11] = connCmd;
                    WriteInt(rsp, 12, seq);
                    WriteInt(rsp, 16, 16 + bodyLen);
                    rsp[20] = MSG_TYPE_RSP;
                    rsp[21] = option;
                    WriteInt(rsp, 24, cmd);
                    WriteInt(rsp, 28, seq);
                    Array.Copy(frame, m + 16, rsp, 32, bodyLen);
                    s.Write(rsp, 0, rsp.Length);
                    Console.WriteLine("[game server] cmd " + cmd + " seq " + seq + " body " + bodyLen + " bytes answered");
                }
            }
            catch (Exception)
            {
            }
        }
    }

    static byte[] ReadFull(Stream s, int n)
    {
        byte[] b = new byte[n];
        return ReadInto(s, b, 0, n) ? b : null;
    }

    static bool ReadInto(Stream s, byte[] b, int offset, int n)
    {
        while (n > 0)
        {
            int r = s.Read(b, offset, n);
            if (r <= 0) return false;
            offset += r;
            n -= r;
        }
        return true;
    }

    static int ReadInt(byte[] b, int i)
    {
        return (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];
    }

    static void WriteInt(byte[] b, int i, int v)
    {
        b[i] = (byte)(v >> 24);
        b[i + 1] = (byte)(v >> 16);
        b[i + 2] = (byte)(v >> 8);
        b[i + 3] = (byte)v;
    }

    static void Main(string[] args)
    {
        int port = Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        Console.WriteLine("game server: 127.0.0.1:" + port);
        Thread.Sleep(Timeout.Infinite);
    }
}
