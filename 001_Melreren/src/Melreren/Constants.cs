namespace Melreren
{
	/*** Some constants are declared here ***/

	/// <summary>
	/// Supported color formats.
	/// </summary>
	public enum ColorFormat : int
	{
		/// <summary>
		/// NV21 and YUV420sp share value 1, so they are the same format and compare equal.
		/// </summary>
		GRAY = 0, YUV420sp = 1, NV21 = 1, RGB24 = 2, RGBA32 = 3, DEPTH_BT2K = 4, DEPTH_GRAY16 = 5,
		GRAYSCALE_16BPP = 6
	}

	/// <summary>
	/// Types of events.
	/// </summary>
	public enum EventType : int
	{
		PATH = 1, TRANSITION = 2, POSE = 3
	}

	/// <summary>
	/// Orientation of a hand.
	/// </summary>
	[System.Flags]
	public enum Orientation : int
	{
		/// <summary>
		/// BOTH is LEFT | RIGHT: 0x10000 | 0x20000 = 0x30000.
		/// </summary>
		LEFT = 1 << 16, RIGHT = 1 << 17, BOTH = 0x30000,
		None = 0, FORWARD = 1 << 18, PALM = 1 << 19, LandscapeLeft = 1 << 20
	}

	/// <summary>
	/// Orientation of an item.
	/// </summary>
	[System.Flags]
	public enum ItemOrientation : int
	{
		HORIZONTAL_LEFT = 1 << 16, HORIZONTAL_RIGHT = 1 << 17, VERTICAL_LEFT = 1 << 18,
		VERTICAL_RIGHT = 1 << 19, OBLIQUE_LEFT = 1 << 20, OBLIQUE_RIGHT = 1 << 21,
		/// <summary>
		/// Groups OR single bits: LEFT = 0x10000 | 0x40000 | 0x100000 = 0x150000; ALL covers all
		/// six bits, 0x3F0000.
		/// </summary>
		HORIZONTAL = 0x30000, VERTICAL = 0xC0000, OBLIQUE = 0x300000, LEFT = 0x150000,
		RIGHT = 0x2A0000, ALL = 0x3F0000
	}

	/// <summary>
	/// Parent pose, used when associating items.
	/// </summary>
	public enum ParentPose : int
	{
		PALM = 8, PANEL = 38, NONE = 0
	}

	/// <summary>
	/// Paths.
	/// </summary>
	public enum Path : int
	{
		HORIZONTAL = 1, VERTICAL = 2, DEPTH = 3, ROTATIONAL = DEPTH
	}

	/// <summary>
	/// Poses.
	/// </summary>
	public enum Pose : int
	{
		Pose7 = 7, Pose8 = 8, Pose10 = 10, Pose11 = 11, Pose12 = 12, Pose13 = 13,
		Pose14 = 14, Pose21 = 21, Pose33 = 33, MotionPath = 37, Pose38 = 38,
		Pose40 = 40, Pose41 = 41, Pose42 = 42,
		NONE = (int)ParentPose.NONE, P001 = 43, POSE_X001_FULL = 44, CHILD_POSE = 45, ANY_YAW = 46,
		FLAT_HAND = 47, RightHandPushLeftHandNeutral = 48, RightHandNeutralLeftHandNeutral = 49
	}
}
