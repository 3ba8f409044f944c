/*
 * Runs one TCP connection with the socket's asynchronous Begin/End methods and reports results
 * through static events. Connect parses a literal address and starts BeginConnect. ConnectCallback
 * marks the socket connected, raises ConnectServer and starts a receive loop in which each
 * ReceiveCallback raises NetDataRecv and re-arms BeginReceive. SendMsg starts BeginSend, and
 * SendCallback raises NetDataSend. An error, a zero-byte read or a failed send leads to Close,
 * which raises DisConnectServer once per successful connect. Because the events are static, every
 * subscriber hears from every instance.
 */
using SDK.Scripts.Utils;
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;

namespace SDK.Scripts.Network
{
    public class UDSocket : System.ComponentModel.Component
    {
        public delegate void NetConnectEventHandler(object sender);                     // 连接事件

        public delegate void NetConnectErrorEventHandler(object sender);                // 连接失败事件

        public delegate void NetDisConnectEventHandler(object sender);                  // 网络断开事件

        public delegate void NetRecvMsgEventHandler(object sender, byte[] msg, int len);// 接收消息事件

        public delegate void NetSendMsgEventHandler(object sender, int len);            // 数据发送完成事件

        /// <summary>
        /// Host and port kept with a pending connect so that ConnectCallback can log them.
        /// </summary>
        public struct SvrAddr
        {
            public SvrAddr(string i = "0", int p = 0)
            {
                this.ip = i;
                this.port = p;
            }

            public string ip { get; set; }
            public int port { get; set; }
        }

        /// <summary>
        /// Per-connection receive state, handed through BeginConnect and BeginReceive as
        /// AsyncState.
        /// </summary>
        public class StateObject
        {
            public byte[] buffer;
            public int recvBufferSize;
            public StateObject(Socket socket, SvrAddr addr, int bufferSize)
            {
                this.socket = socket;
                this.addr = addr;
                this.recvBufferSize = bufferSize;
                this.buffer = new byte[recvBufferSize];
                // recvSize stays 0 in this code, so each receive fills the buffer from offset 0
                // for its full length.
                recvSize = 0;
            }

            public SvrAddr addr { get; set; }
            public Socket socket { get; set; }
            public UInt16 recvSize { get; set; }

            public void Reset()
            {
                // Only drops the socket reference; the buffer is kept.
                socket = null;
            }
        }

        /// <summary>
        /// Size of each connection's receive buffer, which is the most that one receive can
        /// deliver.
        /// </summary>
        static int MAX_BUFF_SIZE = 100000;

        private Socket _socket;

        private bool _isConnect = false;

        private AsyncCallback _connectCallback;

        private AsyncCallback _receiveCallback;

        private AsyncCallback _sendCallback;

        /// <summary>
        /// Static, so Close calls on all instances serialize.
        /// </summary>
        private static readonly object locker = new object();


        public static event NetConnectEventHandler ConnectServer;           //连接成功

        public static event NetConnectErrorEventHandler ConnectError;       //连接失败

        public static event NetDisConnectEventHandler DisConnectServer;     //断开连接

        public static event NetRecvMsgEventHandler NetDataRecv;             //数据接收

        public static event NetSendMsgEventHandler NetDataSend;             //数据发送

        /// 
        /// 构造函数
        /// 
        public UDSocket()
        {
        }

        /// <summary>
        /// 连接socket
        /// </summary>
        /// <param name="ip">IP</param>
        /// <param name="port">端口</param>
        /// <returns>是否连接成功</returns>
        public bool Connect(string ip, int port)
        {
            SvrAddr addr = new SvrAddr(ip, port);
            addr.ip = ip;
            addr.port = port;

            // Only an empty ip is refused here, with a warning and no ConnectError event, so the
            // caller must report this failure itself.
            if (string.Compare(addr.ip, string.Empty) == 0)
            {
                Debuger.LogWarning("warning : ip is null");
                return false;
            }

            return Connect(addr);
        }

        /// <summary>
        /// 连接socket
        /// </summary>
        /// <param name="addr">socket 地址</param>
        /// <returns>是否连接成功</returns>
        private bool Connect(SvrAddr addr)
        {
            try
            {
                string serverIp = addr.ip;
                AddressFamily newAddressFamily = AddressFamily.InterNetwork;

                // The socket is always IPv4, and the address must be a literal. A host name makes
                // IPAddress.Parse throw a FormatException, which is caught below.
                _socket = new Socket(newAddressFamily,
                SocketType.Stream, ProtocolType.Tcp);

                // Disables Nagle's algorithm so that small messages go out without delay.
                _socket.NoDelay = true;

                IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(serverIp), addr.port);
                StateObject state = new StateObject(_socket, addr, MAX_BUFF_SIZE);
                // The callback delegate is created once and reused for later connects.
                if (_connectCallback == null)
                {
                    _connectCallback = new AsyncCallback(ConnectCallback);
                }
                // Returns as soon as the attempt starts; the result arrives in ConnectCallback,
                // possibly on another thread.
                _socket.BeginConnect(endPoint, _connectCallback, state);
            }
            catch (Exception se) when (se is SocketException || se is FormatException)
            {
                Debuger.LogError("connet error : " + se.Message);
                // Closes the half-made socket and raises ConnectError before returning false.
                OnConnectError();
                return false;
            }

            // true means only that the attempt began, not that it succeeded.
            return true;
        }

        /// <summary>
        /// 关闭socket
        /// </summary>
        public void Close()
        {
            lock (locker)
            {
                if (_socket != null)
                {
                    try
                    {
                        // Shutdown is only called on a connected socket; otherwise Close alone is
                        // used.
                        if (_socket.Connected)
                        {
                            _socket.Shutdown(SocketShutdown.Both);
                        }
                        _socket.Close();
                    }
                    catch (System.Exception e)
                    {
                        Debuger.LogError("close socket error :" + e.Message);
                    }
                    finally
                    {
                        // Runs even if shutting down throws, so the disconnect bookkeeping still
                        // happens.
                        OnDisConnect();
                    }
                }
                else
                {
                    Debuger.LogWarning("close socket fail,socket is null");
                }

            }
        }

        /// <summary>
        /// 链接服务器判断
        /// </summary>
        /// <param name="state">socket参数</param>
        private void OnConnect(StateObject state)
        {
            // Set before ConnectServer is raised, so handlers that send during the event already
            // see IsConnected as true.
            _isConnect = true;
            if (ConnectServer != null)
            {
                ConnectServer(this);
            }
            else
            {
                Debuger.Log("ConnectedServer is null !");
            }

            // The receive loop starts only after handlers have been told, so the first NetDataRecv
            // finds them subscribed.
            RecvMsg(state);
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        private void OnDisConnect()
        {
            // Without a successful connect, or on a second Close, no DisConnectServer is raised.
            // Every call comes from Close under the lock, and the flag is cleared before raising,
            // so only one close per connection raises the event.
            if (_isConnect == false)
            {
                Debuger.Log("已经在断开状态");
                _socket = null;
                return;
            }
            _isConnect = false;

            Common.SafeCall(() =>
            {
                _socket = null;
                if (DisConnectServer != null)
                {
                    DisConnectServer(this);
                }
            });
        }

        /// <summary>
        ///  连接服务器失败
        /// </summary>
        private void OnConnectError()
        {
            // The socket is closed and cleared before ConnectError is raised, so handlers see
            // IsConnected as false.
            Common.SafeCall(() =>
            {
                if (_socket != null)
                {
                    _socket.Close();
                }
                _socket = null;
                if (ConnectError != null)
                {
                    ConnectError(this);
                }
            });
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="bytes">消息内容</param>
        /// <param name="len">消息长度</param>
        /// <returns>消息是否发送成功</returns>
        public bool SendMsg(byte[] bytes, int len)
        {
            // A non-positive length is rejected without closing.
            if (len <= 0)
            {
                return false;
            }

            if (!_isConnect || _socket == null)
            {
                Debuger.LogError("not connecting srv!");
                // If a connect is still pending, this Close also closes that socket.
                Close();
                return false;
            }

            try
            {
                if (_sendCallback == null)
                {
                    _sendCallback = new AsyncCallback(SendCallback);
                }
                // bytes must stay unchanged until the send completes; the socket is passed as the
                // state for SendCallback.
                _socket.BeginSend(bytes, 0, len, 0, _sendCallback, _socket);
                return true;
            }
            catch (SocketException ex)
            {
                Debuger.LogError("send msg SocketException error : " + ex.Message);
                Close();
                return false;
            }
            catch (NullReferenceException ex)
            {
                Debuger.LogError("send msg NullReferenceException error : " + ex.Message);
                Close();
                return false;
            }
        }

        /// <summary>
        /// 接收消息
        /// </summary>
        /// <param name="state">socket参数</param>
        public void RecvMsg(StateObject state)
        {
            if (_receiveCallback == null)
            {
                _receiveCallback = new AsyncCallback(ReceiveCallback);
            }
            // Needs _socket to be set; it reads into state.buffer starting at state.recvSize.
            _socket.BeginReceive(state.buffer, state.recvSize, state.recvBufferSize-state.recvSize, SocketFlags.None, _receiveCallback, state);
        }

        #region  ----------------- gettter and setter ----------------- 

        /// <summary>
        /// 是否已连接
        /// </summary>
        public bool IsConnected
        {
            get
            {
                // Both a socket and a completed connect are required.
                if (_socket == null)
                    return false;
                return _isConnect;
            }
        }

        #endregion

        #region CallBack
        /// <summary>
        /// 连接服务器回调函数
        /// </summary>
        /// <param name="ar">【AsyncState】 回调回来的套接字相关内容</param>
        protected void ConnectCallback(IAsyncResult ar)
        {
            StateObject state = (StateObject)ar.AsyncState;
            Socket client = state.socket;
            if (client == null)
            {
                Debuger.LogError("Error : socket == null");
                return;
            }

            bool isSuccess = false;
            try
            {
                //结束挂起的异步连接
                client.EndConnect(ar);
                isSuccess = true;
            }
            catch (SocketException se)
            {
                Debuger.LogError("connect call back is error : " + se.Message);
                // A refused or failed connect raises ConnectError through OnConnectError.
                if(isSuccess == false)
                {
                    OnConnectError();
                }
                return;
            }
            catch (ObjectDisposedException)
            {
                //连接未完成时已关闭socket
                return;
            }
            finally
            {
                // Logs the endpoint and the outcome on every path, including the early returns.
                Debuger.Log("conn server " + state.addr.ip + ":" + state.addr.port + " " + isSuccess);
            }

            // Reached only after EndConnect has succeeded.
            OnConnect(state);        
        }

        /// <summary>
        /// 接收消息的回调函数
        /// </summary>
        /// <param name="ar">【AsyncState】 回调回来的套接字相关内容</param>
        protected void ReceiveCallback(IAsyncResult ar)
        {
            StateObject state = (StateObject)ar.AsyncState;
            Socket client = state.socket;
            // A closed socket or a cleared flag stops the loop. Close is called only if the
            // connection is still flagged, so a disconnect is not raised twice.
            if (client == null || !client.Connected || _isConnect==false)
            {
                if (_isConnect)
                {
                    Close();
                }
                return;
            }

            try
            {
                //结束挂起异部读取，返回接收到的字节数
                int numberOfBytesReceived = client.EndReceive(ar);
                // Zero bytes means the peer closed the connection gracefully.
                if (numberOfBytesReceived == 0)
                {
                    Debuger.Log("接收数据正常退出");
                    Close();
                    return;
                }
                else if (numberOfBytesReceived < 0)
                {
                    Debuger.LogError("Error : the data is < 1 bit");
                    return;
                }
                else
                {
                    if (NetDataRecv != null)
                    {
                        // Handlers get the shared buffer and must copy the bytes before returning,
                        // because it is cleared and reused right after.
                        NetDataRecv(this, state.buffer, numberOfBytesReceived);
                    }
                   
                    Array.Clear(state.buffer, 0, numberOfBytesReceived);
                    // Re-arms the receive so that reading continues until an error or a close.
                    RecvMsg(state);
                }
            }
            catch (SocketException se)
            {
                Debuger.LogError("recv msg error : " + se.Message);
                Close();
                return;
            }
            catch (ObjectDisposedException ex)
            {
                Debuger.LogError("object disposed exception :" + ex.Message);
                Close();
                return;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 发送消息的回调函数
        /// </summary>
        /// <param name="ar">【AsyncState】 回调回来的套接字相关内容</param>
        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                Socket socket = (Socket)ar.AsyncState;

                // Zero or fewer bytes sent is treated as a broken connection.
                int byteSend = socket.EndSend(ar);
                if (byteSend <= 0)
                {
                    Debuger.LogError("Error ：send data <= zero");
                    Close();
                    return;
                }
                else
                {
                    if (NetDataSend != null)
                    {
                        NetDataSend(this, byteSend);
                    }
                }
            }
            catch (Exception e)
            {
                Debuger.LogWarning("send msg call back error : " + e.Message);
                // Any failure, including a socket already disposed by Close, ends in Close, which
                // only logs after the first time.
                Close();
                return;
            }
            finally
            {
            }
        }
        #endregion
    }
}
