// Stand-in of UnityEngine.Debug: not the real thing. Writes to the console (errors to stderr) and,
// on the main thread (the one that booted the engine), hands each message to
// Application.logMessageReceived; drawing calls do nothing.
using System;
using System.Threading;

namespace UnityEngine
{
    public static class Debug
    {
        internal static int mainThread;

        public static void Log(object message) { Console.WriteLine(message); Raise(message, LogType.Log); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); Raise(message, LogType.Error); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); Raise(exception, LogType.Exception); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }

        static void Raise(object message, LogType type)
        {
            if (Thread.CurrentThread.ManagedThreadId == mainThread) Application.RaiseLog(message + "", type);
        }
    }
}
