using UnityEngine;

namespace SDK.Scripts.Network
{
    // 网络协议类型
    public enum MsgType
    {
        /// <summary>
        /// Numbering starts at 1, so a zero value names no packet type.
        /// </summary>
        MSG_TYPE_REQ = 1,   // 请求协议
        MSG_TYPE_RSP = 2,   // 应答协议
        MSG_TYPE_ERROR = 3,  // 错误协议
    }

    // 数据包内容类型
    public enum ProtoColType
    {
        STRING = 1,         //字符串
        PROTO = 2,          //proto 序列
    }
}
