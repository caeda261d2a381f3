namespace UnityEngine.Internal {
	/// <summary>
	/// Holds a byte array shared across the assembly.
	/// </summary>
	internal static class SerializedData {
		/// <summary>
		/// Starts as null until something assigns it, so readers must handle null.
		/// </summary>
		internal static byte[] Payload;
	}
}
