/*
 * Issues asynchronous HttpWebRequest calls and reports each outcome to a callback as a WebData
 * value. Request drops a call whose URL is already in flight, optionally registers a thread-pool
 * timeout, and starts the request. The response handler and the timeout handler both push their
 * work onto Common's queue, so their callbacks run only when Common.SendMessageByMainThread is
 * pumped. Request fills the shared reqDic of pending URLs and the queued response handler empties
 * it, while RequestState carries the request, callback and timeout flag between threads.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System;
using System.Net;
using System.IO;
using UnityEngine;
using System.Threading;

namespace SDK.Scripts.Utils
{
    public class HttpClient
    {
        public delegate void WebCallBack(WebData data);

        /// <summary>
        /// isSuccess is true only for a 200 response, when msg holds the body. param echoes the
        /// caller's param, and statedesc carries the status description or error text.
        /// </summary>
        public struct WebData
        {
            public bool isSuccess;
            public string msg;
            public string statedesc;
            public string param;
        }

        /// <summary>
        /// Per-request state, passed as both the async state and the wait-callback state. isTimeOut
        /// is written by the timeout handler and read by the queued response handler.
        /// </summary>
        public class RequestState
        {
            public string url;
            public string param;
            public HttpWebRequest request;
            public WebCallBack webCallBack;
            public ManualResetEvent doDone;
            public RegisteredWaitHandle waitHandle;
            public bool isTimeOut;

            public RequestState()
            {
                request = null;
                webCallBack = null;
                url = string.Empty;
                doDone = new ManualResetEvent(false);
                waitHandle = null;
                param = string.Empty;
                isTimeOut = false;
            }
        }

        /// <summary>
        /// URLs with a request in flight, keyed by the exact URL string; the dictionary is created
        /// on the first request that passes the empty-URL check.
        /// </summary>
        private static Dictionary<string, string> reqDic = null;

        public static void Request(string url, string param, WebCallBack webCallBack, string type = "GET", bool isTimeOut = true, int timeOut = 10)
        {
            // For https URLs this changes process-wide ServicePointManager settings, which also
            // apply to other requests made through it. They accept only certificates with no
            // policy errors and negotiate TLS 1.2 or 1.3.
            if (url != null && url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => errors == SslPolicyErrors.None;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13;
            }
            // The rest runs inside SafeCall, so an exception such as a malformed URL in
            // WebRequest.Create is swallowed and no callback fires.
            Common.SafeCall(() =>
               {
                   // An empty URL, or one starting with "?", gets an immediate failure callback on
                   // the calling thread, not through the queue.
                   if (string.IsNullOrEmpty(url) || url.IndexOf("?") == 0)
                   {
                       if (webCallBack != null)
                       {
                           WebData data;
                           data.isSuccess = false;
                           data.msg = string.Empty;
                           data.param = param;
                           data.statedesc = string.Empty;
                           webCallBack(data);
                       }
                       return;
                   }

                   // A URL that is already pending is dropped with only a log line, and its
                   // callback does not fire. The key is removed when the queued response handler
                   // runs.
                   if (reqDic == null)
                   {
                       reqDic = new Dictionary<string, string>();
                       reqDic[url] = "1";
                   }
                   else
                   {
                       if (reqDic.ContainsKey(url))
                       {
                           Debuger.Log("已经存在 放弃 " + url);
                           return;
                       }
                       else
                       {
                           reqDic[url] = "1";
                       }

                   }


                   HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                   RequestState reqState = new RequestState();
                   reqState.request = request;
                   reqState.webCallBack = webCallBack;
                   reqState.url = url;
                   reqState.param = param;
                   reqState.isTimeOut = false;

                   if (isTimeOut)
                   {
                       // timeOut is in seconds, so the default 10 registers a one-shot 10000 ms
                       // wait. It calls TimeoutCallback with timedOut true unless the response
                       // handler unregisters it first.
                       reqState.waitHandle = ThreadPool.RegisterWaitForSingleObject(reqState.doDone,
                           TimeoutCallback, reqState, timeOut * 1000, true);
                   }

                   // The completion callback runs on a thread-pool thread and only enqueues the
                   // handling. Reading the response and invoking webCallBack therefore happen on
                   // the thread pumping Common's queue.
                   request.BeginGetResponse(
                       (ar) =>
                       {
                           Common.SafeCall(() =>
                                           {
                                               Debuger.LogDebug("request response");
                                               Common.ChildThreadCall(()=>{
                                                   RequestState rState = ar.AsyncState as RequestState;
                                                   if (rState.waitHandle != null)
                                                   {
                                                       // Cancels a still-pending timeout; if it already
                                                       // fired, isTimeOut is set and the response is
                                                       // dropped below.
                                                       rState.waitHandle.Unregister(reqState.doDone);
                                                   }

                                                   HttpWebRequest req = rState.request;
                                                   if (req == null)
                                                   {
                                                       Debuger.LogError("request is null");
                                                       return;
                                                   }

                                                   // Freeing the URL here lets it be requested again,
                                                   // also after a timeout, since the aborted request
                                                   // still completes through this handler.
                                                   if (reqDic != null && reqDic.ContainsKey(rState.url))
                                                   {
                                                       reqDic.Remove(rState.url);
                                                   }

                                                   // Exceptions other than the two caught here,
                                                   // including any thrown by webCallBack, are not
                                                   // caught and surface from SendMessageByMainThread.
                                                   try
                                                   {
                                                       // When the timeout fired, TimeoutCallback sends the
                                                       // failure, so this response is dropped without
                                                       // calling EndGetResponse.
                                                       if (rState.isTimeOut)
                                                       {
                                                           Debuger.LogDebug("已经超时 丢弃本次响应 " + url);
                                                       }
                                                       else
                                                       {
                                                           using (HttpWebResponse r = req.EndGetResponse(ar) as HttpWebResponse)
                                                           {
                                                               // Any status other than 200 OK, such as 201 or 204,
                                                               // is reported as a failure with its status
                                                               // description. Error statuses such as 404 usually
                                                               // arrive as a WebException instead.
                                                               if (r.StatusCode == HttpStatusCode.OK)
                                                               {
                                                                   string content = string.Empty;
                                                                   using (StreamReader reader = new StreamReader(r.GetResponseStream()))
                                                                   {
                                                                       content = reader.ReadToEnd();
                                                                   }
                                                                   if (webCallBack != null)
                                                                   {
                                                                       WebData data;
                                                                       data.isSuccess = true;
                                                                       data.msg = content;
                                                                       data.param = rState.param;
                                                                       data.statedesc = r.StatusDescription;
                                                                       webCallBack(data);
                                                                   }
                                                               }
                                                               else
                                                               {
                                                                   if (webCallBack != null)
                                                                   {
                                                                       WebData data;
                                                                       data.isSuccess = false;
                                                                       data.msg = string.Empty;
                                                                       data.param = rState.param;
                                                                       data.statedesc = r.StatusDescription;
                                                                       webCallBack(data);
                                                                   }
                                                                   Debuger.LogError("HttpStatusCode = " + r.StatusCode);
                                                               }
                                                           }
                                                       }

                                                   }
                                                   catch (WebException ex)
                                                   {
                                                       // Closing the error response releases its
                                                       // connection. The callback gets a failure whose
                                                       // statedesc holds the exception message.
                                                       if (ex.Response != null)
                                                       {
                                                           ex.Response.Close();
                                                       }
                                                       if (webCallBack != null)
                                                       {
                                                           WebData data;
                                                           data.isSuccess = false;
                                                           data.msg = string.Empty;
                                                           data.param = rState.param;
                                                           data.statedesc = "WebException " + ex.Message;
                                                           webCallBack(data);
                                                       }
                                                       Debuger.LogError("request maybe has abort " + url + "," + ex.Message);
                                                   }
                                                   catch (ThreadAbortException ex)
                                                   {
                                                       // A ThreadAbortException is only logged; the caller
                                                       // gets no callback.
                                                       Debuger.LogError("ThreadAbortException " + url + "," + ex.Message);
                                                   }
                                               });

                                           });
                       },
                       reqState);
               });
        }

        /// <summary>
        /// Runs on a thread-pool thread. On timeout it marks the state, queues a failure callback
        /// through Common instead of calling it directly, and aborts the request. The aborted
        /// request's completion then runs the response handler with isTimeOut set.
        /// </summary>
        private static void TimeoutCallback(object state, bool timedOut)
        {
            Common.SafeCall(() =>
            {
                if (timedOut)
                { //已超时
                    RequestState rState = state as RequestState;
                    HttpWebRequest req = rState.request;
                    if (req != null)
                    {
                        Debuger.LogDebug("req web timeout ,url " + rState.url);
                        rState.waitHandle.Unregister(rState.doDone);
                        // Set before the abort so the response handler sees it and drops the
                        // aborted result.
                        rState.isTimeOut = true;
                        WebData data;
                        WebCallBack callback = rState.webCallBack;
                        if (callback != null)
                        {
                            data.isSuccess = false;
                            data.msg = string.Empty;
                            data.param = rState.param;
                            data.statedesc = string.Empty;
                            Common.ChildThreadCall(() => callback(data));
                        }
                        req.Abort();
                    }else{
                        Debuger.LogError("TimeoutCallback request is null");
                    }
                   
                }
            });

        }
    }
}
