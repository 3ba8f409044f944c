/*
 * Shared runtime helpers: a millisecond clock, an exception-swallowing call wrapper used across
 * these utilities, a caller-name lookup, and a locked queue. Through that queue any thread hands
 * work to whichever thread calls SendMessageByMainThread.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;

namespace SDK.Scripts.Utils
{
    public class Common
    {
        /// <summary>
        /// Taken at class initialisation, so Tick counts milliseconds since then.
        /// </summary>
        private static DateTime _start = DateTime.Now;

        public static int Tick
        {
            get { return (int) (DateTime.Now - _start).TotalMilliseconds; }
        }

        public delegate void SafeFunc();

        public static string GetFunctionName(string con = "")
        {
            StringBuilder name = new StringBuilder();
            SafeCall(()=>{
                bool isdefault = false;
                if(!isdefault){
                    StackTrace st = new StackTrace();
                    // The trace is taken inside the lambda, so frame 1 is normally SafeCall itself
                    // and the whole stack text is appended. Otherwise the caller's type and method
                    // name are used.
                    StackFrame sf = st.GetFrame(1);
                    System.Reflection.MethodBase method = sf.GetMethod();
                    string methodName = method.ReflectedType.Name;
                    if(methodName.Equals("Common") && method.Name.Equals("SafeCall")){
                        name.Append("堆栈:").Append(st.ToString()).Append("------>>").Append(con);
                    }else{
                        name.Append(methodName).Append(".").Append(method.Name).Append("------>>").Append(con);
                    }
                }
            });
            return name.ToString();
        }

        /// <summary>
        /// Exceptions from f are swallowed, and fError runs without seeing them. An exception
        /// thrown by fError itself is not caught.
        /// </summary>
        public static void SafeCall(SafeFunc f, SafeFunc fError = null)
        {
            try
            {
                if (f != null)
                {
                    f();
                }
            }
            catch (Exception e)
            {
                if (fError != null)
                {
                    fError();
                }
            }
        }

        public delegate void ThreadFunc();

        private static readonly object threadLock = new object();
        private static Queue<ThreadFunc> qThreadFunc = new Queue<ThreadFunc>();

        public static void ChildThreadCall(ThreadFunc f)
        {
            lock (threadLock)
            {
                qThreadFunc.Enqueue(f);
            }
        }

        public static void SendMessageByMainThread()
        {
            lock (threadLock)
            {
                int sendCount = 0;
                // At most five delegates run per call, and the rest wait for the next call. They
                // run while the lock is held; the lock is re-entrant, so one of them may enqueue
                // more work.
                while (qThreadFunc.Count > 0 && sendCount < 5)
                {
                    sendCount++;
                    var f = qThreadFunc.Dequeue();
                    if (f != null)
                    {
                        f();
                    }
                }
            }
        }
    }
}
