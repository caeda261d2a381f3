/*
 * Exposes one internal static byte array, null until some code assigns it.
 */
namespace UnityEngine.Internal 
{
    internal static class EmbeddedData 
	{
        internal static byte[] Bytes;
    }
}
