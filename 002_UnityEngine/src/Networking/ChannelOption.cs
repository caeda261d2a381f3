/*
 * Enumerates three channel option keys with explicit values one through three.
 */
namespace UnityEngine.Networking
{
    public enum ChannelOption
    {
        MaxPendingBuffers = 1,
        AllowFragmentation = 2,
        MaxPacketSize = 3,
    }
}
