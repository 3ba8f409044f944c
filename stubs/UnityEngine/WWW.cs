// Stand-in of UnityEngine.WWW: not the real thing. Reads a file:// address from disk, or an http://
// address on loopback (127.0.0.1 / localhost only), at once in the constructor: it is done when made,
// and yielding it in a coroutine waits no longer than a frame.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly string m_Url;
        byte[] m_Bytes = new byte[0];
        string m_Error;

        public WWW(string url)
        {
            m_Url = url;
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    m_Bytes = File.ReadAllBytes(uri.LocalPath);
                }
                else if (uri.Scheme == Uri.UriSchemeHttp && uri.IsLoopback)
                {
                    using (var client = new WebClient()) m_Bytes = client.DownloadData(uri);
                }
                else
                {
                    m_Error = "WWW stand-in: only file:// and loopback http:// addresses are read: " + url;
                }
            }
            catch (Exception e)
            {
                m_Error = e.Message;
            }
        }

        public string url { get { return m_Url; } }
        public bool isDone { get { return true; } }
        public string error { get { return m_Error; } }
        public byte[] bytes { get { return m_Bytes; } }

        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }

        public void Dispose() { }

        public override bool keepWaiting { get { return !isDone; } }
    }
}
