// The host: plays Unity's part. It starts the engine stand-in, calls the [RuntimeInitializeOnLoadMethod]
// methods, loads build index 0 (or the scene named by --scene), runs frames and takes typed input as the
// phone's screen would. The switch server stand-in is started on loopback and SDKManager.GmPath points at it.
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        string scene = null;
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--scene") scene = args[i + 1];
            if (args[i] == "--switches") SwitchServer.FilePath = args[i + 1];
        }
        SDKManager.GmPath = SwitchServer.Start(0);
        Engine.Boot(scene);
        Wait(1);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] p = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0 || p[0].StartsWith("#")) continue;
            string rest = line.Trim().Substring(p[0].Length).Trim();
            try
            {
                switch (p[0])
                {
                    case "tap": Engine.Tap(rest); break;
                    case "press": Engine.Press(string.Join(" ", p, 1, p.Length - 3), F(p[p.Length - 2]), F(p[p.Length - 1])); break;
                    case "type":
                        int sp = rest.IndexOf(' ');
                        Engine.Find(sp < 0 ? rest : rest.Substring(0, sp)).GetComponent<UnityEngine.UI.InputField>().SubmitText(sp < 0 ? "" : rest.Substring(sp + 1));
                        break;
                    case "move": Engine.Move(F(p[1]), F(p[2]), p.Length > 3 ? string.Join(" ", p, 3, p.Length - 3) : null); break;
                    case "release": Engine.Release(F(p[1]), F(p[2])); break;
                    case "contact": Engine.Contact(p[1], p[2]); break;
                    case "wait": Wait(F(p[1])); break;
                    case "print": Console.WriteLine(Engine.Screen()); break;
                    case "quit": return;
                    default: Console.WriteLine("unknown command: " + p[0]); break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            Engine.Step();
            if (Engine.QuitRequested) return;
        }
    }

    // Frames in real time, as on the phone: answers from other threads (HTTP) arrive meanwhile.
    static void Wait(float seconds)
    {
        for (float t = 0; t < seconds; t += 1f / 60f)
        {
            Engine.Step();
            Thread.Sleep(16);
        }
    }

    static float F(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }
}
