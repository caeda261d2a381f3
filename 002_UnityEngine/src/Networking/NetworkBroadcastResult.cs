/*
 * Struct pairing a server address string with raw broadcast bytes. Copies of the struct share the
 * same array.
 */
namespace UnityEngine.Networking
{
    public struct NetworkBroadcastResult
    {
        public string serverAddress;
        public byte[] broadcastData;
    }
}
