/*
 * Fixed byte limits for the network receive and send buffers.
 */
namespace SDK.Scripts.Network
{
    public class MSGSIZE
    {
        public const int MAX_RECV_BUF_SIZE = 69852;
        public const int MAX_SEND_BUF_SIZE = 69852;
    }
}
