namespace UnityEngine.Internal {
	/// <summary>
	/// Holds a byte array shared across the assembly.
	/// </summary>
	internal static class SerializedData {
		/// <summary>
		/// The name table that named serialization reads field names from at fixed offsets: a blank
		/// buffer past the highest offset used, pinned so that each name pointer stays the same
		/// between calls.
		/// </summary>
		internal static byte[] Payload = System.GC.AllocateArray<byte>(544, pinned: true);
	}
}
