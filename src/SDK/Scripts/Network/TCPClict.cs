/*
 * Frames outgoing messages, queues them until the socket is connected, and turns the received byte
 * stream back into NetMsg packets. Connect subscribes this instance to UDSocket's static events
 * and opens the socket. A successful connect adds the receive handler and flushes the send buffer.
 * Incoming chunks are appended to the receive buffer and parsed packet by packet; bodies are
 * gunzipped when option bit 2 is set and then raised through NetDataRecv. Both buffers and their
 * lengths are guarded by one static lock shared by every instance. The lock is re-entrant, so
 * nested calls made while it is held do not block.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using SDK.Scripts.Utils;

namespace SDK.Scripts.Network
{
    public class TCPClict
    {
        /// <summary>
        /// 接收缓存
        /// </summary>
        private byte[] _bufferRecv = new byte[MSGSIZE.MAX_RECV_BUF_SIZE];

        /// <summary>
        /// 发送缓存
        /// </summary>
        private byte[] _bufferSend = new byte[MSGSIZE.MAX_SEND_BUF_SIZE];

        /// <summary>
        /// Count of valid bytes at the start of _bufferRecv; bytes past it are either not yet
        /// received or already consumed.
        /// </summary>
        private int _bufRecv_len = 0;

        /// <summary>
        /// Count of queued bytes at the start of _bufferSend that are waiting for SendMessage.
        /// </summary>
        private int _bufSend_len = 0;

        private string _ip = string.Empty;

        private int _port = 0;

        /// <summary>
        /// Passed to NetMsg.BytesToObject when parsing; only the public constructor sets it to
        /// true.
        /// </summary>
        private bool _isConnSvr = false;

        private bool _isDestroy = false;

        /// <summary>
        /// Static, so all instances serialize on the same lock.
        /// </summary>
        private static readonly object _locker = new object();

        private UDSocket _udsocket;

        public delegate void NetConnectEventHandler(bool ret);

        public delegate void NetDisEventHandler();

        public delegate void NetRecvDataEventHandler(NetMsg msg); // 接收数据事件


        /// <summary>
        /// These events are static, so a handler receives connect, disconnect and data events from
        /// every instance.
        /// </summary>
        public static event NetConnectEventHandler NetConnEvent; // 当前连接状态事件

        public static event NetDisEventHandler NetDisEvent; // 网络断开事件

        public static event NetRecvDataEventHandler NetDataRecv; // 接收数据事件

        private TCPClict()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ip">ip</param>
        /// <param name="port">端口</param>
        public TCPClict(string ip, int port)
        {
            _isConnSvr = true;
            ReLacation(ip, port);
        }

        /// <summary>
        /// 是否连接状态
        /// </summary>
        public bool IsConnected
        {
            get { return _udsocket != null && _udsocket.IsConnected; }
        }

        /// <summary>
        /// 重新设置连接参数
        /// </summary>
        /// <param name="ip">ip</param>
        /// <param name="port">端口</param>
        public void ReLacation(string ip = "", int port = 0)
        {
            // The values are only stored and take effect at the next Connect. With the default
            // empty ip, UDSocket refuses to connect and OnConnectError reports false.
            _ip = ip;
            _port = port;
        }

        /// <summary>
        /// 重设相关参数
        /// </summary>
        private void Reset()
        {
            lock (_locker)
            {
                // Fresh arrays drop any unsent and unparsed bytes, and undo any growth of the
                // receive buffer made by OnRecvMessage.
                _bufferRecv = new byte[MSGSIZE.MAX_RECV_BUF_SIZE];
                _bufferSend = new byte[MSGSIZE.MAX_SEND_BUF_SIZE];
                _bufRecv_len = 0;
                _bufSend_len = 0;
            }
        }


        /// <summary>
        /// 连接操作
        /// </summary>
        public void Connect()
        {
            // Close first flushes and drops a previous socket and removes this instance's UDSocket
            // handlers; it does this only when a socket exists.
            Close(true);
            // NetDataRecv is not subscribed here but in OnConnectSuccess, so no data is parsed
            // before the connection is up.
            UDSocket.ConnectServer += OnConnectSuccess;
            UDSocket.ConnectError += OnConnectError;
            UDSocket.DisConnectServer += OnDisConnect;
            StartConn();
        }

        /// <summary>
        /// /连接socket
        /// </summary>
        private void StartConn()
        {
            lock(_locker)
            {
                // An existing socket object is reused. Once it exists, CacheSendBuffer accepts
                // messages and queues them until the connect succeeds.
                if (_udsocket == null)
                {
                    _udsocket = new UDSocket();
                }
                bool isSucc = _udsocket.Connect(_ip, _port);
                if(!isSucc)
                {
                    // For an empty ip UDSocket raises nothing, so this is the only failure report.
                    // For a bad address or a socket error, UDSocket has already raised
                    // ConnectError into OnConnectError before returning false.
                    OnConnectError(null);
                }
            }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        /// <param name="isUp">是否先发送缓存数据</param>
        public void Close(bool isUp = true, int ret = 0)
        {
            lock(_locker)
            {
                if (_udsocket != null)
                {
                    // Handlers are removed before _udsocket.Close, so the DisConnectServer event
                    // that Close raises no longer reaches OnDisConnect. That is why the isUp false
                    // path calls OnDisConnect itself below.
                    UDSocket.NetDataRecv -= OnRecvMessage;
                    UDSocket.ConnectServer -= OnConnectSuccess;
                    UDSocket.ConnectError -= OnConnectError;
                    UDSocket.DisConnectServer -= OnDisConnect;
                    // With isUp true, the queued bytes are handed to the socket before Reset
                    // discards them, and no NetDisEvent is raised.
                    if (isUp)
                    {
                        //需要尝试发送数据给服务器
                        SendMessage();
                    }
                    Reset();
                    _udsocket.Close();
                    _udsocket = null;
                    if(!isUp)
                    {
                        OnDisConnect(null);
                    }
                }

            }
        }

        /// <summary>
        /// 连接成功
        /// </summary>
        /// <param name="sender">连接对象</param>
        private void OnConnectSuccess(object sender)
        {
            // Runs from UDSocket's connect callback, which raises ConnectServer before it starts
            // receiving, so this handler is in place for the first data.
            UDSocket.NetDataRecv += OnRecvMessage;
            //发送连接前缓存的数据
            SendMessage();
            if (NetConnEvent != null)
            {
                NetConnEvent(true);
            }
        }

        /// <summary>
        /// 连接失败
        /// </summary>
        /// <param name="sender">连接对象</param>
        private void OnConnectError(object sender)
        {
            // Removing a handler that was never added has no effect, so this also works before any
            // successful connect.
            UDSocket.NetDataRecv -= OnRecvMessage;
            if (NetConnEvent != null)
            {
                NetConnEvent(false);
            }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        /// <param name="sender">连接对象</param>
        private void OnDisConnect(object sender)
        {
            if (NetDisEvent != null)
            {
                NetDisEvent();
            }
        }

        /// <summary>
        /// 发送请求
        /// </summary>
        /// <param name="msg">protobuf序列化的数据流</param>
        public int SendMsg(int reqID, int cmdID, int option, byte[] msg, int connCmdID, int serverId, int svrType)
        {
            ProxyMsg msgProxy = null;

            // svrType -1, as passed by the short overload, means no proxy header. Otherwise the
            // proxy header's mLen counts its own length, the inner header and the body.
            if (svrType != -1)
            {
                msgProxy = new ProxyMsg();
                // For a 10-byte body this is 10 + PROXYMSG_HEAD_LEN + MSG_HEADER_LEN, while
                // msgHead.mLen below is 10 + MSG_HEADER_LEN.
                msgProxy.mLen = msg.Length + NetMsg.PROXYMSG_HEAD_LEN + NetMsg.MSG_HEADER_LEN;
                msgProxy.mType = 1;
                // The Byte casts keep only the low 8 bits, so an option of 260 is sent as 4.
                msgProxy.mOption = (Byte)option;
                msgProxy.type = (Byte)svrType;
                msgProxy.serverid = serverId;
                msgProxy.mCmd = (Byte)connCmdID;
                msgProxy.mSeq = reqID;
            }

            MsgHead msgHead = new MsgHead();
            msgHead.mLen = msg.Length + NetMsg.MSG_HEADER_LEN;
            msgHead.mType = 1;
            msgHead.mOption = (Byte)option;
            msgHead.mReserve = 0;
            msgHead.mCmd = cmdID;
            msgHead.mSeq = reqID;

            NetMsg nm = new NetMsg();
            nm.msgProxy = msgProxy;
            nm.msgHead = msgHead;
            nm.msgBody = msg;

            byte[] m_szSendBuf = null;

            // Returns the byte count cached, -1 when there is no socket or the send buffer is
            // full, and 0 when serialization fails.
            if (nm.ObjectToBytes(ref m_szSendBuf))
            {
                return CacheSendBuffer(m_szSendBuf, m_szSendBuf.Length);
            }
            Debuger.LogError("SendMsg faild!");
            return 0;
        }

        public int SendMsg(int reqID, int cmdID, int option, byte[] msg)
        {
            return SendMsg(reqID, cmdID, option, msg, 0, -1, -1);
        }

        /// <summary>
        /// 收到服务器的回包数据
        /// </summary>
        /// <param name="sender">目标</param>
        /// <param name="msg">回包数据流</param>
        /// <param name="len">数据长度</param>
        private void OnRecvMessage(object sender, byte[] msg, int len)
        {
            lock(_locker)
            {
                // When the new chunk would overflow the normal size, parse first to free the space
                // taken by complete packets.
                if (_bufRecv_len + len > MSGSIZE.MAX_RECV_BUF_SIZE)
                {
                    //缓存数据包已足够大，解析现有数据包
                    ParseMessage();
                }
                // If a partial packet still fills the buffer, grow it to fit exactly. For example,
                // 90 bytes pending plus 30 arriving with a 100-byte limit gives a 120-byte buffer,
                // which stays that size until Reset.
                if (_bufRecv_len + len > _bufferRecv.Length)
                {
                    //解析后仍放不下（包未收完），扩大接收缓存
                    Array.Resize(ref _bufferRecv, _bufRecv_len + len);
                }

                // msg is UDSocket's shared receive buffer and is cleared after this returns, so
                // the bytes must be copied now.
                Array.Copy(msg, 0, _bufferRecv, _bufRecv_len, len);
                _bufRecv_len += len;
                ParseMessage();
            }
        }

        /// <summary>
        /// 解析接收缓存中的数据包
        /// </summary>
        private bool ParseMessage()
        {
            lock(_locker)
            {
                Common.SafeCall(() =>
                {
                    if (_bufRecv_len > 0)
                    {
                        // BytesToObject advances rPos past each complete packet; posEnd remembers
                        // the end of the last packet delivered.
                        int rPos = 0;
                        int posEnd = 0;

                        bool again = true;
                        int errorCode = 1;
                        NetMsg nm;
                        while (again)
                        {
                            if (rPos < _bufRecv_len)
                            {
                                nm = new NetMsg();
                                if (nm.BytesToObject(_isConnSvr, _bufferRecv, ref rPos, _bufRecv_len - rPos, out errorCode))
                                {//已查找到完整的数据包
                                    // Bit 2 of mOption marks a gzip body: option 4 (binary 100) or
                                    // 6 is unzipped, while 3 is not.
                                    if (((nm.msgHead.mOption >> 2) & 0x1) == 1)
                                    {//是否解压缩
                                        nm.msgBody = UnZip(nm.msgBody);
                                    }
                                    //数据处理
                                    posEnd = rPos;

                                    // Handlers run while the lock is held; because the lock is
                                    // re-entrant, they can call SendMsg from here.
                                    Common.SafeCall(() =>
                                    {
                                        if (NetDataRecv != null)
                                        {
                                            NetDataRecv(nm);
                                        }
                                    });
                                }
                                else
                                {//未找到完整包结束当前循环,记录新的起始索引
                                    again = false;
                                    // An errorCode of -1 means malformed data, so the connection
                                    // is dropped with a disconnect event. Any other failure just
                                    // waits for more bytes.
                                    if (errorCode == -1)
                                    {//数据异常
                                        Close(false, -2);
                                    }
                                    break;
                                }
                            }
                            else
                            {
                                again = false;
                            }
                        }

                        //缓存漏包，终止解析
                        if (_bufRecv_len < posEnd)
                        {
                            // Reached when more bytes were consumed than are valid, including
                            // after a Close inside the loop has reset the length to 0.
                            Close(false, -2);
                        }
                        else if (posEnd > 0)
                        {
                            //剔除以解析的数据包
                            Array.Copy(_bufferRecv, posEnd, _bufferRecv, 0, _bufRecv_len - posEnd);
                            // Example: 100 valid bytes with posEnd 60 moves the last 40 bytes to
                            // the front, sets the length to 40 and zeroes the rest.
                            _bufRecv_len -= posEnd;
                            Array.Clear(_bufferRecv, _bufRecv_len, _bufferRecv.Length - _bufRecv_len);
                        }
                    }
                },()=>
                {
                    // This is the second action given to Common.SafeCall; it drops the connection
                    // with a disconnect event.
                    Close(false, -2);
                });
                return true;
            }
        }

        private byte[] UnZip(byte[] source)
        {
            MemoryStream ms = new MemoryStream();
            try
            {
                MemoryStream stream = new MemoryStream(source);
                using (GZipInputStream gZipStream = new GZipInputStream(stream))
                {

                    // Each Read asks for at most the previous read's count, and the loop ends when
                    // Read returns 0.
                    int size = 69852; 
                    byte[] writeData = new byte[size];
                    while (size > 0)
                    {
                        size = gZipStream.Read(writeData, 0, size);
                        ms.Write(writeData, 0, size);
                    }
                    gZipStream.Close();
                }
            }
            catch (Exception error)
            {
                // On failure, the bytes decompressed so far are returned, which may be none.
                Debuger.LogError("unzip error : " + error.Message);
            }
            finally
            {
            }

            return ms.ToArray();
        }

        private int CacheSendBuffer(byte[] bytes, int len)
        {
            lock(_locker)
            {
                // With no socket, before Connect or after Close, the message is dropped and -1 is
                // returned. Between Connect and a successful connect, the message is queued and
                // later sent by OnConnectSuccess.
                if (_udsocket != null)
                {
                    // A message that does not fit is refused whole; nothing is partly copied.
                    if (_bufSend_len + len > MSGSIZE.MAX_SEND_BUF_SIZE)
                    {
                        //发送缓存已满，直接拒绝此次发送
                        return -1;
                    }

                    Array.Copy(bytes, 0, _bufferSend, _bufSend_len, len);
                    _bufSend_len += len;
                    SendMessage();
                    return bytes.Length;
                }
            }

            return -1;
        }

        private int SendMessage()
        {
            lock (_locker)
            {
                if (_udsocket != null && _udsocket.IsConnected)
                {
                    if (_bufSend_len > 0)
                    {
                        // A fresh copy is sent because BeginSend finishes later, while _bufferSend
                        // may be reused or replaced by Reset.
                        var sendbuf = new byte[_bufSend_len];
                        Array.Copy(_bufferSend, 0, sendbuf, 0, _bufSend_len);
                        if (_udsocket.SendMsg(sendbuf, _bufSend_len))
                        {
                            //清除发送缓存
                            Array.Clear(_bufferSend, 0, _bufSend_len);
                            _bufSend_len = 0;
                        }
                        else
                        {
                            // If the send failed but the socket still reports connected, the bytes
                            // stay queued for the next call; otherwise they are discarded.
                            if(_udsocket.IsConnected == false)
                            {
                                Array.Clear(_bufferSend, 0, _bufSend_len);
                                _bufSend_len = 0;
                            }
                        }
                    }

                    // Returns 1 whenever the socket is connected, even if nothing was queued or
                    // the send failed.
                    return 1;
                }
            }

            return -1;
        }
    }
}
