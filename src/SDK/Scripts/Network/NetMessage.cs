/*
 * Converts network messages to and from byte frames whose integers are big-endian. BaseMsg
 * supplies two helpers: ConvertByte writes one field at a byte offset, and SpliteHeadMsg slices
 * out the next field's bytes while advancing a shared index. ProxyMsg and MsgHead each encode and
 * decode a fixed 16-byte header field by field with these helpers. NetMsg joins an optional proxy
 * header, a message header and a body into one frame in ObjectToBytes, and BytesToObject parses
 * such a frame out of a receive buffer, moving an offset past it.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;
using SDK.Scripts.Utils;


namespace SDK.Scripts.Network
{
    public class BaseMsg
    {
        /// <summary>
        /// Static, so one lock is shared by every BaseMsg and subclass instance in the process,
        /// serialising all SpliteHeadMsg calls.
        /// </summary>
        static readonly object locker = new object();
        public BaseMsg() { }

        /// <summary>
        /// Writes con at startIndex in big-endian order, taking Marshal.SizeOf(con) bytes. Only
        /// short, int and byte are converted. For example, the int 1 is written as 00 00 00 01 and the
        /// short 1 as 00 01.
        /// </summary>
        protected void ConvertByte<T>(T con, byte[] bytes, int startIndex)
        {
            // The size comes from the runtime type of con, so it is 2 for short, 4 for int and 1
            // for byte.
            int length = Marshal.SizeOf(con.GetType());
            byte[] valueBytes = new byte[length];

            if (typeof(T) == typeof(short) || typeof(T) == typeof(int))
            {
                int value = 0;
                if (typeof(T) == typeof(short))
                {
                    value = Convert.ToInt16(con);
                }
                else
                {
                    value = Convert.ToInt32(con);
                }
                // A short is widened to int before the byte swap, so valueBytes then holds four
                // bytes for both short and int.
                value = IPAddress.HostToNetworkOrder(value);
                valueBytes = BitConverter.GetBytes(value);
            }
            else if (typeof(T) == typeof(byte))
            {
                valueBytes[0] = Convert.ToByte(con);
            }
            // Takes the last length bytes: for a short this skips the two high-order bytes of the
            // swapped int, so -1 becomes FF FF; for int and byte the copy starts at 0. bytes must
            // have room for length bytes at startIndex or Array.Copy throws.
            Array.Copy(valueBytes, valueBytes.Length - length, bytes, startIndex, length);
        }

        /// <summary>
        /// Copies the next Marshal.SizeOf(con) bytes from startIndex into a new byteResult and
        /// advances startIndex past them; con supplies only the size, not a value. If the field
        /// would run past the end of bytes, it logs and returns false with startIndex unchanged and
        /// byteResult left zero-filled.
        /// </summary>
        protected bool SpliteHeadMsg<T>(T con, byte[] bytes, ref int startIndex, out byte[] byteResult)
        {

            lock (locker)
            {
                int len = Marshal.SizeOf(con.GetType());
                byteResult = new byte[len];
                if (startIndex + len > bytes.Length)
                {
                    Debuger.LogError("SpliteHeadMsg startIndex = " + startIndex + " , length =" + len + " , bytes.Length = " + bytes.Length+",con = "+con.ToString());
                    return false;
                }
                Array.Copy(bytes, startIndex, byteResult, 0, len);
                startIndex += len;
                return true;
            }
        }

        /// <summary>
        /// BaseMsg has no header layout of its own; both virtual methods return false unless a
        /// subclass overrides them.
        /// </summary>
        public virtual bool encodeHead(ref byte[] bytes)
        {
            return false;
        }

        public virtual bool decodeHead(ref byte[] bytes)
        {
            return false;
        }
    }
    /// <summary>
    /// Sequential layout with Pack = 1 makes Marshal.SizeOf(typeof(ProxyMsg)) the plain sum of the
    /// field sizes, 4+1+1+1+4+1+4 = 16, which decodeHead uses as its minimum input length and which
    /// matches NetMsg.PROXYMSG_HEAD_LEN.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ProxyMsg : BaseMsg
    {
        public int mLen;
        public byte mType;
        public byte mOption;

        public byte type;
        public int serverid;
        public byte mCmd;

        public int mSeq;

        public ProxyMsg()
        {
        }
        /// <summary>
        /// Writes the fields in declaration order at offsets 0, 4, 5, 6, 7, 11 and 12, filling
        /// exactly 16 bytes, so bytes must be at least that long; it always returns true.
        /// </summary>
        public override bool encodeHead(ref byte[] bytes)
        {
            int startIndex = 0;
            ConvertByte(mLen, bytes, startIndex);
            startIndex += Marshal.SizeOf(mLen.GetType());

            ConvertByte(mType, bytes, startIndex);
            startIndex += Marshal.SizeOf(mType.GetType());

            ConvertByte(mOption, bytes, startIndex);
            startIndex += Marshal.SizeOf(mOption.GetType());

            ConvertByte(type, bytes, startIndex);
            startIndex += Marshal.SizeOf(type.GetType());

            ConvertByte(serverid, bytes, startIndex);
            startIndex += Marshal.SizeOf(serverid.GetType());

            ConvertByte(mCmd, bytes, startIndex);
            startIndex += Marshal.SizeOf(mCmd.GetType());

            ConvertByte(mSeq, bytes, startIndex);
            startIndex += Marshal.SizeOf(mSeq.GetType());

            return true;
        }

        public override bool decodeHead(ref byte[] bytes)
        {
            // Checked up front, so with 16 or more bytes none of the per-field reads below can run
            // past the end; each read takes the same width, in the same order, that encodeHead
            // writes.
            int headLength = Marshal.SizeOf(typeof(ProxyMsg));
            if (bytes.Length < headLength)
            {
                return false;
            }
            int startIndex = 0;


            byte[] byteResult;
            if (SpliteHeadMsg(mLen, bytes, ref startIndex, out byteResult))
            {
                // SpliteHeadMsg looks at the current mLen only for its size; the field is then
                // overwritten with the decoded value, and the same holds for every field below.
                mLen = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(byteResult, 0));
            }
            else
            {
                return false;
            }

            if (SpliteHeadMsg(mType, bytes, ref startIndex, out byteResult))
            {
                mType = byteResult[0];
            }
            else
            {
                return false;
            }

            if (SpliteHeadMsg(mOption, bytes, ref startIndex, out byteResult))
            {
                mOption =byteResult[0];
            }
            else
            {
                return false;
            }

            if (SpliteHeadMsg(type, bytes, ref startIndex, out byteResult))
            {
                type = byteResult[0];
            }
            else
            {
                return false;
            }

            if (SpliteHeadMsg(serverid, bytes, ref startIndex, out byteResult))
            {
                serverid = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(byteResult, 0));
            }
            else
            {
                return false;
            }


            if (SpliteHeadMsg(mCmd, bytes, ref startIndex, out byteResult))
            {
                mCmd = byteResult[0];
            }
            else
            {
                return false;
            }

            if (SpliteHeadMsg(mSeq, bytes, ref startIndex, out byteResult))
            {
                mSeq = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(byteResult, 0));
            }
            else
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Also 16 bytes with Pack = 1 (4+1+2+4+4+1), matching NetMsg.MSG_HEADER_LEN, but the wire
    /// order differs from the field order: mOption is sent right after mType, at offset 5.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgHead : BaseMsg
    {
        public int mLen;
        public byte mType;
        public short mReserve;
        public int mCmd;
        public int mSeq;
        public byte mOption;

        public MsgHead()
        { }
        /// <summary>
        /// Offsets are mLen 0, mType 4, mOption 5, mReserve 6 (two bytes), mCmd 8 and mSeq 12; the
        /// method always returns true.
        /// </summary>
        public override bool encodeHead(ref byte[] bytes)
        {
            int startIndex = 0;
            ConvertByte(mLen, bytes, startIndex);
            startIndex += Marshal.SizeOf(mLen.GetType());

            ConvertByte(mType, bytes, startIndex);
            startIndex += Marshal.SizeOf(mType.GetType());

            ConvertByte(mOption, bytes, startIndex);
            startIndex += Marshal.SizeOf(mOption.GetType());

            ConvertByte(mReserve, bytes, startIndex);
            startIndex += Marshal.SizeOf(mReserve.GetType());

            ConvertByte(mCmd, bytes, startIndex);
            startIndex += Marshal.SizeOf(mCmd.GetType());

            ConvertByte(mSeq, bytes, startIndex);
            startIndex += Marshal.SizeOf(mSeq.GetType());

            return true;
        }

        public override bool decodeHead(ref byte[] bytes)
        {
            int headLength = Marshal.SizeOf(typeof(MsgHead));
            if (bytes.Length < headLength)
            {
                return false;
            }
            int startIndex = 0;


            byte[] byteResult;
            if (SpliteHeadMsg(mLen, bytes, ref startIndex, out byteResult))
            {
                mLen = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(byteResult, 0));
            }
            else
            {
                return false;
            }

            if (SpliteHeadMsg(mType, bytes, ref startIndex, out byteResult))
            {
                mType = byteResult[0];
            }
            else
            {
                return false;
            }

            if (SpliteHeadMsg(mOption, bytes, ref startIndex, out byteResult))
            {
                mOption = byteResult[0];
            }
            else
            {
                return false;
            }

            // mReserve is a short, so two bytes are read and swapped with the Int16 overload.
            if (SpliteHeadMsg(mReserve, bytes, ref startIndex, out byteResult))
            {
                mReserve = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(byteResult, 0));
            }
            else
            {
                return false;
            }


            if (SpliteHeadMsg(mCmd, bytes, ref startIndex, out byteResult))
            {
                mCmd = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(byteResult, 0));
            }
            else
            {
                return false;
            }

            if (SpliteHeadMsg(mSeq, bytes, ref startIndex, out byteResult))
            {
                mSeq = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(byteResult, 0));
            }
            else
            {
                return false;
            }

            // A negative length is the only field value rejected here; the whole header is logged
            // and false is returned, though the fields keep their decoded values.
            if (mLen < 0)
            {
                Debuger.LogError(string.Format("len={0},mType={1},mOption={2},mReserve={3},mCmd={4},mSeq={5}", 
                    mLen, mType, mOption, mReserve, mCmd, mSeq));
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// One framed message: an optional ProxyMsg header, then a MsgHead header, then the raw body,
    /// in that order.
    /// </summary>
    [Serializable]
    public class NetMsg
    {
        /// <summary>
        /// Both equal the packed sizes of ProxyMsg and MsgHead; the 32 in BytesToObject is their
        /// sum.
        /// </summary>
        public const int PROXYMSG_HEAD_LEN = 16;
        public const int MSG_HEADER_LEN = 16;

        public ProxyMsg msgProxy;
        public MsgHead msgHead;
        public byte[] msgBody;

        public NetMsg()
        { }
        /// <summary>
        /// The lengths are read, not computed, so the caller sets them first: msgProxy.mLen sizes
        /// the whole frame when present, otherwise msgHead.mLen does. A 10-byte body fits with
        /// msgHead.mLen 26, or msgProxy.mLen 42 with a proxy header in front. A length too small
        /// for the copies makes Array.Copy throw, and extra bytes stay zero. msgHead and msgBody
        /// must be non-null.
        /// </summary>
        public bool ObjectToBytes(ref byte[] bytes)
        {
            int nPos = 0;
            if (msgProxy != null)
            {
                bytes = new byte[msgProxy.mLen];
                byte[] proxyBytes = new byte[PROXYMSG_HEAD_LEN];
                if (msgProxy.encodeHead(ref proxyBytes))
                {
                    System.Array.Copy(proxyBytes, 0, bytes, nPos, PROXYMSG_HEAD_LEN);
                    nPos += PROXYMSG_HEAD_LEN;
                }
                else
                {
                    Debuger.LogError("porxy msg copy error");
                    return false;
                }
            }
            else
            {
                bytes = new byte[msgHead.mLen];
            }


            byte[] headBytes = new byte[MSG_HEADER_LEN];
            if (msgHead.encodeHead(ref headBytes))
            {
                System.Array.Copy(headBytes, 0, bytes, nPos, MSG_HEADER_LEN);
                nPos += MSG_HEADER_LEN;
                System.Array.Copy(msgBody, 0, bytes, nPos, msgBody.Length);
                return true;
            }
            else
            {
                Debuger.LogError("head msg copy error");
                return false;
            }
        }

        /// <summary>
        /// Parses one frame starting at bytes[offset], where len counts the bytes available from
        /// offset, and on success leaves offset just past the body. When it returns false, ret
        /// stays 1 if there were only too few bytes, and becomes -1 if a header fails to decode or
        /// gives a negative body length. On a false return after a header copy, offset has already
        /// moved on, and startOffset keeps the original.
        /// </summary>
        public bool BytesToObject(bool isConnSvr, byte[] bytes, ref int offset, int len, out int ret)
        {
            ret = 1;
            int startOffset = offset;
            ProxyMsg tmpMsgProxy = new ProxyMsg();
            if (isConnSvr)
            {
                // Connection-server frames must hold both headers, 16 + 16 = 32 bytes, before
                // anything is read.
                if (32 > len)
                {
                    return false;
                }
                byte[] proxyBytes = new byte[PROXYMSG_HEAD_LEN];
                Array.Copy(bytes, offset, proxyBytes, 0, PROXYMSG_HEAD_LEN);
                offset += PROXYMSG_HEAD_LEN;
                if (tmpMsgProxy.decodeHead(ref proxyBytes))
                {
                    // The proxy mLen covers the whole frame, so a value above len means the frame
                    // has not fully arrived.
                    if (tmpMsgProxy.mLen > len)
                    {
                        return false;
                    }
                }
                else
                {
                    ret = -1;
                    return false;
                }
            }
            else
            {
                // Without a proxy header, msgProxy is still replaced by a ProxyMsg whose mCmd and
                // type are zero.
                tmpMsgProxy.mCmd = 0;
                tmpMsgProxy.type = 0;
                if (MSG_HEADER_LEN > len)
                {
                    return false;
                }
            }


            // msgProxy is replaced here, before the message header is checked, so a later false
            // return leaves it updated while msgHead keeps its previous value.
            msgProxy = tmpMsgProxy;
            byte[] bytesMsgHead = new byte[MSG_HEADER_LEN];
            Array.Copy(bytes, offset, bytesMsgHead, 0, MSG_HEADER_LEN);
            offset += MSG_HEADER_LEN;
            MsgHead tmpMsgHead = new MsgHead();
            if (tmpMsgHead.decodeHead(ref bytesMsgHead))
            {
                // On the connection-server path, len here still includes the 16 proxy header
                // bytes.
                if (tmpMsgHead.mLen > len)
                {
                    return false;
                }
            }
            else
            {
                ret = -1;
                return false;
            }

            msgHead = tmpMsgHead;

            // msgHead.mLen counts its own 16 header bytes plus the body: mLen 26 gives a 10-byte
            // body, while an mLen from 0 to 15 gives a negative length, which is treated as
            // malformed.
            int bodyLen = msgHead.mLen - MSG_HEADER_LEN;
            if (bodyLen < 0)
            {
                ret = -1;
                return false;
            }
            // The body must fit both in what remains of len and in the array itself. For example,
            // len 60 on the connection-server path with 32 bytes consumed leaves 28, so a 10-byte
            // body passes, while a 30-byte body returns false with ret 1.
            if (bodyLen > len - (offset - startOffset) || bodyLen > bytes.Length - offset)
            {
                return false;
            }
            msgBody = new byte[bodyLen];
            Array.Copy(bytes, offset, msgBody, 0, bodyLen);
            // offset now points at the start of the next frame in bytes, if there is one.
            offset += bodyLen;

            return true;
        }
    }

}
