/*
 * Wraps the native "melreren-agapi" library through P/Invoke and turns what it detects into
 * managed event objects. Detect copies the caller's Agapi.Frame into a static native Frame and
 * either passes the caller's image pointer or pins the caller's byte array. The native call fills
 * a static EventList, parseEvents copies each native Event into a managed array, and FreeEvents
 * then releases the native list. PoseEvent, TransitionEvent and PathEvent are built from those raw
 * events after checking the event type, and their Equals overloads match them against poses,
 * orientations, angle ranges and paths. The other entry points set options, register poses,
 * transitions and paths, and read strings from the library.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Melreren {
/// <summary>
/// Holds the native declarations, the marshalled struct layouts and the static helpers that move
/// frames in and events out. Both constructors take a handle and ignore it.
/// </summary>
public class AgapiNative {

    internal AgapiNative(UIntPtr handle) {
    }
    internal unsafe AgapiNative(UIntPtr handle, long* args) {
    }

    /// <summary>
    /// Every int result from these imports goes back to the caller unchanged, and no wrapper here
    /// checks it.
    /// </summary>
    [DllImport("melreren-agapi", EntryPoint="agapi_init")]
    public static extern int Init(string arg);

    [DllImport("melreren-agapi", EntryPoint="agapi_unload")]
	public static extern int UnInit();

    [DllImport("melreren-agapi", EntryPoint="agapi_register")]
    public static extern int RegisterPose(uint pose, uint orientation, int action);

    [DllImport("melreren-agapi", EntryPoint="agapi_register_path")]
    public static extern int RegisterPath(uint pose, uint orientation, uint path, int action);

    [DllImport("melreren-agapi", EntryPoint="agapi_register_transition")]
    public static extern int RegisterTransition(uint pose_in, uint orientation_in, uint pose_out, uint orientation_out, int action);

    /// <summary>
    /// The managed name differs from the native entry point it binds to, so search for
    /// agapi_register_cond when tracing it.
    /// </summary>
    [DllImport("melreren-agapi", EntryPoint="agapi_register_cond")]
    public static extern int RegisterChildPose(uint pose, uint parent, float x, float y, float width, float height, int change);

    [DllImport("melreren-agapi", EntryPoint="agapi_add_panel_set")]
    public static extern int AddPanelSet(uint type, string format, string payload_start, int no_panels);

    [DllImport("melreren-agapi", EntryPoint="agapi_remove_panel_set")]
    public static extern int RemovePanelSet(uint type, string payload_start);

	/// <summary>
	/// Field order and the ByValArray sizes set the marshalled layout the native side reads. Detect
	/// fills LICC, NICC and FOV with arrays of exactly 4, 16 and 2 elements to match SizeConst, so
	/// a resize here must change Detect too.
	/// </summary>
	public struct Frame {
		public ulong timestamp;
		public ushort width;
		public ushort height;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
		public double[] LICC;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
		public double[] NICC;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
		public double[] FOV;
		public ushort padding;
		public byte colorFormat;
		public byte origin;
		public ushort stride;
		public IntPtr data;
	}

    /// <summary>
    /// The managed Rect3dF reads x, y and z as the centre of the rectangle.
    /// </summary>
    public struct Rect3dF {
		public float x, y, z;
        public float width, height;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public float[] q;//uaternion rotation
	}
	/// <summary>
	/// parseEvents uses only total, as the number of Event structs stored one after another at
	/// data. The per-kind totals are not read here.
	/// </summary>
	public struct EventList {
		public UInt32 total;
		public UInt32 totalPoses;
		public UInt32 totalTransitions;
		public UInt32 totalPaths;
		public IntPtr data;
	}
	/// <summary>
	/// object_string is a native ANSI string pointer that PoseEvent copies. orientation carries
	/// ItemOrientation bits that PoseEvent reduces to a side and an angle.
	/// </summary>
	public struct Item {
		public UInt32 uid;
		public UInt32 parent_uid;
		public Rect3dF rel_image;
		public Rect3dF abs_camera;
		public Rect3dF rel_area;
		public IntPtr object_string;
		public float separation;
		public float strength;
		public UInt32 pose;
		public UInt32 orientation;
		public int age_in_frames;
		public UInt64 entry_time;
		public UInt64 latest_time;
	}

	/// <summary>
	/// type decides which wrapper class accepts the event. Transitions and paths read both item and
	/// itemOld, while poses read only item.
	/// </summary>
	public struct Event {
      public UInt32 type;
      public Item item;
      public Item itemOld;
      public UInt32 path_type;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
      public float[] path_motion;
    }
	/// <summary>
	/// Kept private so callers go through Detect, which handles pinning, parsing and freeing.
	/// Detect discards its return value.
	/// </summary>
	[DllImport("melreren-agapi", EntryPoint="agapi_detect")]
	private static extern int DetectImpl(ref Frame frame, ref EventList eventList);
	/// <summary>
	/// Call this only after the events have been copied out, because parseEvents reads the memory
	/// at data.
	/// </summary>
	[DllImport("melreren-agapi", EntryPoint="agapi_free_events")]
	public static extern void FreeEvents(ref EventList events);

    [DllImport("melreren-agapi", EntryPoint="agapi_set_sensitivity")]
    public static extern int SetSensitivity(uint sensitivity);

    [DllImport("melreren-agapi", EntryPoint="agapi_set_tracking")]
    public static extern int SetTracking(uint enabled);

    [DllImport("melreren-agapi", EntryPoint="agapi_set_multithreading")]
    public static extern int SetMultiThreading(uint enable_threads);

    [DllImport("melreren-agapi", EntryPoint="agapi_set_forced_orientations_mask")]
    public static extern int SetForcedOrientationsMask(uint pose, uint orientation_mask, uint enable);

    [DllImport("melreren-agapi", EntryPoint="agapi_set_filtering")]
    public static extern int SetFiltering(uint enable);

    [DllImport("melreren-agapi", EntryPoint="agapi_set_filtering_factor")]
    public static extern int SetFilteringFactor(float factor);

    [DllImport("melreren-agapi", EntryPoint="agapi_set_search_size_factor")]
    public static extern int SetSearchSizeFactor(float factor);

    [DllImport("melreren-agapi", EntryPoint="agapi_get_version")]
    private static extern IntPtr GetVersionImpl();

    [DllImport("melreren-agapi", EntryPoint="agapi_pose_code2str")]
    private static extern IntPtr GetPoseNameImpl(int pose);

    [DllImport("melreren-agapi", EntryPoint="agapi_pose_str2code")]
    public static extern int GetPoseCode(string pose);

    [DllImport("melreren-agapi", EntryPoint="agapi_pose_path2str")]
    private static extern IntPtr GetPathNameImpl(string name);

    [DllImport("melreren-agapi", EntryPoint="agapi_get_product_profiles")]
    private static extern IntPtr GetProductProfilesImpl();

    [DllImport("melreren-agapi", EntryPoint="agapi_get_lib_version")]
    private static extern IntPtr GetLibVersionImpl();

    /// <summary>
    /// Detect reuses both structs on every call, overwriting their fields. Any field a call does
    /// not set keeps the value from the previous call.
    /// </summary>
    protected static Frame frame = new Frame();
	protected static EventList eventList = new EventList();

	/// <summary>
	/// Sets the LEFT and/or RIGHT variant of each band the range touches. Example: LEFT with 10 to
	/// 50 degrees gives HORIZONTAL_LEFT (10 &lt; 22.5) plus OBLIQUE_LEFT (10 &lt; 67.5 and 50 &gt;=
	/// 22.5), but no vertical bit, since 50 &lt; 67.5.
	/// </summary>
	public static ItemOrientation GetItemOrientation(Orientation orientation, float start_angle, float end_angle) {
		ItemOrientation retval = 0;

		// Rejects ranges outside 0 to 90 and reversed ranges. Equal bounds are allowed, so a
		// single angle is valid.
		if (start_angle < 0 || start_angle > 90 ||
			end_angle < 0 || end_angle > 90 ||
			start_angle > end_angle) {
			throw new System.ArgumentException(
				"Start and end angles must be between 0 and 90 degrees and start angle must be smaller or equal than end angle.");
		}
		// Horizontal is returned only if start_angle is truly between zero and 45 degree halfway
		if (start_angle < 22.5f) {
			if ((orientation & Orientation.LEFT) != 0) {
				retval |= ItemOrientation.HORIZONTAL_LEFT;
			}
			if ((orientation & Orientation.RIGHT) != 0) {
				retval |= ItemOrientation.HORIZONTAL_RIGHT;
			}
		}
		// Oblique is returned if the range overlaps 22.5 to 67.5 degrees
		if (start_angle < 67.5f && end_angle >= 22.5f) {
			if ((orientation & Orientation.LEFT) != 0) {
				retval |= ItemOrientation.OBLIQUE_LEFT;
			}
			if ((orientation & Orientation.RIGHT) != 0) {
				retval |= ItemOrientation.OBLIQUE_RIGHT;
			}
		}
		// Vertical is returned only if end_angle is truly between 45 and 90 degrees halfway
		if (end_angle >= 67.5f) {
			if ((orientation & Orientation.LEFT) != 0) {
				retval |= ItemOrientation.VERTICAL_LEFT;
			}
			if ((orientation & Orientation.RIGHT) != 0) {
				retval |= ItemOrientation.VERTICAL_RIGHT;
			}
		}
		return retval;
	}

	// Helper method for string marshalling
	public static string GetVersion() {
		// The native string is copied into a managed string, and the returned pointer is not
		// released here.
		IntPtr intPtr=GetVersionImpl();
		return Marshal.PtrToStringAnsi(intPtr);
	}

	// Helper method for string marshalling
	public static string GetPoseName(int pose) {
		IntPtr intPtr=GetPoseNameImpl(pose);
		return Marshal.PtrToStringAnsi(intPtr);
	}

	// Helper method for string marshalling
	public static string GetPathName(string name) {
		IntPtr intPtr=GetPathNameImpl(name);
		return Marshal.PtrToStringAnsi(intPtr);
	}

	/// <summary>
	/// Copies the caller's frame settings into the shared static Frame, runs native detection and
	/// returns the parsed events, or null when there is neither an image pointer nor a non-empty
	/// image array.
	/// </summary>
	public static Event[] Detect(Agapi.Frame f) {
		frame.width = (ushort)f.width;
		frame.height = (ushort)f.height;
		// Fresh arrays are assigned each call so their lengths match the SizeConst values the
		// marshaller expects.
		frame.FOV=new double[2];
		frame.FOV[0]=f.FOV[0];
		frame.FOV[1]=f.FOV[1];
		frame.LICC=new double[4];
		frame.LICC[0]=f.LICC[0];
		frame.LICC[1]=f.LICC[1];
		frame.LICC[2]=f.LICC[2];
		frame.LICC[3]=f.LICC[3];
		frame.NICC=new double[16];
		frame.NICC[0]=f.NICC[0];
		frame.NICC[1]=f.NICC[1];
		frame.NICC[2]=f.NICC[2];
		frame.NICC[3]=f.NICC[3];
		frame.NICC[4]=f.NICC[4];
		frame.NICC[5]=f.NICC[5];
		frame.NICC[6]=f.NICC[6];
		frame.NICC[7]=f.NICC[7];
		frame.NICC[8]=f.NICC[8];
		frame.NICC[9]=f.NICC[9];
		frame.NICC[10]=f.NICC[10];
		frame.NICC[11]=f.NICC[11];
		frame.NICC[12]=f.NICC[12];
		frame.NICC[13]=f.NICC[13];
		frame.NICC[14]=f.NICC[14];
		frame.NICC[15]=f.NICC[15];
		frame.colorFormat=(byte)f.colorFormat;
		// flipped becomes origin 1, otherwise 0.
		frame.origin=(f.flipped) ? (byte) 1 : (byte) 0;
		frame.stride=(ushort)f.stride;
		// A zero timestamp leaves the timestamp from the previous call in the shared frame.
		if (f.timestamp > 0) {
			frame.timestamp=f.timestamp;
		}

		Event[] events;
		// A caller-supplied native pointer is passed as is, and only the managed byte array path
		// needs pinning.
		if (f.imagePtr != IntPtr.Zero) {
			frame.data = f.imagePtr;
			DetectImpl(ref frame, ref eventList);
		}
		else {
			if (f == null || f.image == null || f.image.Length == 0) {
				return null;
			}
			// Pinning stops the garbage collector from moving the array while native code reads
			// frame.data. The finally block releases the pin even if DetectImpl throws.
			GCHandle pinnedArray = GCHandle.Alloc(f.image, GCHandleType.Pinned);
			try {
				frame.data = pinnedArray.AddrOfPinnedObject();
				DetectImpl(ref frame, ref eventList);
			}
			finally {
				if (pinnedArray.IsAllocated) {
					pinnedArray.Free();
				}
			}
		}

		// Parsing must come before FreeEvents, because the returned structs are copies read from
		// the native buffer that FreeEvents releases.
		events=parseEvents(eventList);
		FreeEvents(ref eventList);

		return events;
	}

	/// <summary>
	/// Reads total structs laid out back to back. Event i sits at data plus i times the marshalled
	/// size, so with a size of S bytes, event 2 starts at data + 2S.
	/// </summary>
	private static Event[] parseEvents(EventList eventList) {
		int eventSize=Marshal.SizeOf(typeof(Event));
		Event[] events=new Event[eventList.total];
		for (int i=0; i<eventList.total; i++) {
			// The address arithmetic goes through Int64 so the offset is added on both 32-bit and
			// 64-bit processes.
			IntPtr eventPtr=new IntPtr(eventList.data.ToInt64()+eventSize*i);
			events[i]=(Event)Marshal.PtrToStructure(eventPtr, typeof(Event));
		}
		return events;
	}

    public static string GetProductProfiles () {
        IntPtr productProfilesPtr = GetProductProfilesImpl();
        return Marshal.PtrToStringAnsi(productProfilesPtr);
    }

    public static string GetLibVersion () {
        IntPtr libVersionPtr = GetLibVersionImpl();
        return Marshal.PtrToStringAnsi(libVersionPtr);
    }

	[DllImport("melreren-agapi", EntryPoint="agapi_get_fps")]
	public static extern float GetFps();

	[DllImport("melreren-agapi", EntryPoint="agapi_text2show")]
	private static extern IntPtr GetLicenseResponseImpl();

	public static string GetLicenseResponse() {
		IntPtr ptr = GetLicenseResponseImpl();
		return Marshal.PtrToStringAnsi(ptr);
	}

} // ends class AgapiNative

/// <summary>
/// Stores a rectangle by its centre, width and height, and derives the edges from them.
/// </summary>
public class Rect3dF {
    public float centerX;
    public float centerY;
    public float centerZ;
    public float width;
    public float height;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
    public float[] q;//uaternion rotation

    internal Rect3dF(UIntPtr handle) {
    }
    internal Rect3dF(AgapiNative.Rect3dF rect) {
       	this.centerX=rect.x;
       	this.centerY=rect.y;
       	this.centerZ=rect.z;
       	this.width=rect.width;
        this.height=rect.height;
        this.q=rect.q;
    }

    /// <summary>
    /// The edges are the centre plus or minus half the size. Example: centerX 0.5 and width 0.2
    /// give left 0.4 and right 0.6.
    /// </summary>
    public float left {
   		get {
   			return this.centerX-this.width/2;
   		}
   	}

    public float top {
    	get {
    		return this.centerY-this.height/2;
    	}
    }

    public float bottom {
    	get {
    		return this.centerY+this.height/2;
    	}
    }

    public float right {
    	get {
    		return this.centerX+this.width/2;
    	}
   	}

   	/// <summary>
   	/// Indexes q[0] through q[3], so q must hold at least four values.
   	/// </summary>
   	public override string ToString() {
   	    return String.Format(
   	        "Rect3dF[x={0}, y={1}, z={2}, q=[{3} {4} {5} {6}], width={7}, height={8}]",
   	        centerX, centerY, centerZ, q[0], q[1], q[2], q[3], width, height);
   	}
}// ends class Rect3dF

/// <summary>
/// A managed copy of one native Item, with the orientation bits reduced to one side and a fixed
/// angle.
/// </summary>
public class PoseEvent{
	public readonly UInt32 id;
	public readonly UInt32 parentId;
	public readonly Pose pose;
	public readonly Orientation orientation;
	public readonly float angle;
	public readonly string data;
	public readonly Rect3dF relativeImage;
	public readonly Rect3dF absoluteCamera;
	public readonly Rect3dF relativeArea;
	public List<PoseEvent> childEvents=new List<PoseEvent>();

	internal PoseEvent(UIntPtr handle) {
	}
	/// <summary>
	/// The side is LEFT when any LEFT bit is set, otherwise RIGHT. The angle is 0, 45 or 90 from
	/// the first band found, tested horizontal, then oblique, then vertical. If both horizontal and
	/// oblique bits are set the angle is 0, and it also stays 0 when no band bit is set.
	/// </summary>
	internal PoseEvent(AgapiNative.Item item) {
        this.id=item.uid;
        this.parentId=item.parent_uid;
        this.pose=(Pose)(item.pose);
        ItemOrientation iOrientation=(ItemOrientation)item.orientation;
        if ((iOrientation & ItemOrientation.LEFT) != 0) {
            orientation=Orientation.LEFT;
        }
        else {
           	orientation=Orientation.RIGHT;
        }
        if ((iOrientation & ItemOrientation.HORIZONTAL) != 0) {
           	angle=0;
        }
        else if ((iOrientation & ItemOrientation.OBLIQUE) != 0) {
        	angle=45;
        }
       	else if ((iOrientation & ItemOrientation.VERTICAL) != 0) {
       		angle=90;
       	}

        this.data=Marshal.PtrToStringAnsi(item.object_string);
        this.relativeImage=new Rect3dF(item.rel_image);
        this.absoluteCamera=new Rect3dF(item.abs_camera);
        this.relativeArea=new Rect3dF(item.rel_area);
    }
    /// <summary>
    /// The item is converted first by the chained constructor, and only then is the type checked,
    /// throwing for anything but POSE.
    /// </summary>
    internal PoseEvent(AgapiNative.Event e) : this(e.item) {
        if (e.type != (UInt32)EventType.POSE) {
            throw new System.ArgumentException("Invalid EventType: "+e.type);
        }
    }

    public override string ToString() {
        return string.Format(
            "PoseEvent[id={0}, pose={1}, parent={2} orientation={3}, angle={4}, relativeImage={5}, absoluteCamera={6}, relativeArea={7}, data={8}]",
            id, pose, parentId, orientation, angle, relativeImage, absoluteCamera, relativeArea, data);
    }

    /// <summary>
    /// These are overloads, not overrides of object.Equals, so collections and == do not use them.
    /// </summary>
    public bool Equals(Pose pose) {
        return this.pose == pose;
    }

    /// <summary>
    /// Matches when the stored side shares any bit with the given mask, so passing LEFT | RIGHT
    /// accepts either side.
    /// </summary>
    public bool Equals(Pose pose, Orientation orientation) {
        return (this.pose == pose &&
                (this.orientation & orientation) != 0);
    }

    public bool Equals(Pose pose, Orientation orientation, float angle)  {
        return Equals(pose, orientation, angle, angle);
    }

    /// <summary>
    /// The bounds are inclusive, and angle is only ever 0, 45 or 90. Example: a range of 30 to 60
    /// matches only 45, and 45 to 45 matches 45 exactly.
    /// </summary>
    public bool Equals(Pose pose, Orientation orientation, float start_angle, float end_angle)  {
        if (this.pose != pose) {
            return false;
        }
        if ((this.orientation & orientation) == 0) {
            return false;
        }
        if (angle < start_angle || angle > end_angle) {
            return false;
        }
        return true;
    }
}//ends class PoseEvent

/// <summary>
/// A change from one detected item to another, with the earlier item as poseIn and the current one
/// as poseOut.
/// </summary>
public class TransitionEvent {
    public readonly PoseEvent poseIn;
    public readonly PoseEvent poseOut;
    internal TransitionEvent(UIntPtr handle) {
    }
    /// <summary>
    /// The type is checked before either item is converted, so a wrong type throws without building
    /// a PoseEvent.
    /// </summary>
    internal TransitionEvent(AgapiNative.Event e) {
        if (e.type != (UInt32)EventType.TRANSITION) {
            throw new System.ArgumentException("Invalid EventType: "+e.type);
        }
        poseIn=new PoseEvent(e.itemOld);
        poseOut=new PoseEvent(e.item);
    }

    public override string ToString() {
		return string.Format("TransitionEvent[in={0}, out={1}]", poseIn, poseOut);
	}

	/// <summary>
	/// Both sides must match, with each side using the PoseEvent overload that has the same
	/// arguments.
	/// </summary>
	public bool Equals(Pose fromPose, Pose toPose) {
		return (poseIn.Equals(fromPose) &&
				poseOut.Equals(toPose));
	}

	public bool Equals(Pose fromPose, Orientation fromOrientation,
					   Pose toPose, Orientation toOrientation)  {
		return (poseIn.Equals(fromPose, fromOrientation) &&
				poseOut.Equals(toPose, toOrientation));
	}

	public bool Equals(Pose fromPose, Orientation fromOrientation, float fromAngle,
					   Pose toPose, Orientation toOrientation, float toAngle)  {
		return (poseIn.Equals(fromPose, fromOrientation, fromAngle) &&
				poseOut.Equals(toPose, toOrientation, toAngle));
	}

	public bool Equals(Pose fromPose, Orientation fromOrientation, float fromStartAngle, float fromEndAngle,
					   Pose toPose, Orientation toOrientation, float toStartAngle, float toEndAngle)  {
		return (poseIn.Equals(fromPose, fromOrientation,
							  fromStartAngle, fromEndAngle) &&
				poseOut.Equals(toPose, toOrientation,
							   toStartAngle, toEndAngle));
	}
}//ends class TransitionEvent

/// <summary>
/// A motion path with its type, three motion values and the items at its start and end.
/// </summary>
public class PathEvent {
    public readonly Path pathType;
    public readonly float[] pathMotion;
    public readonly PoseEvent poseStart;
    public readonly PoseEvent poseEnd;

    internal PathEvent(UIntPtr handle) {
    }
    internal PathEvent(AgapiNative.Event e) {
        if (e.type != (UInt32)EventType.PATH) {
            throw new System.ArgumentException("Invalid EventType: "+e.type);
        }
        pathType=(Path)e.path_type;
        // pathMotion receives the marshalled three-element array from the event.
        pathMotion=e.path_motion;
        poseStart=new PoseEvent(e.itemOld);
        poseEnd=new PoseEvent(e.item);
    }

    public override string ToString() {
		return string.Format("PathEvent[path={0}, motion={1},{2},{3}, poseStart={4}, poseEnd={5}]", pathType, pathMotion[0],pathMotion[1],pathMotion[2], poseStart, poseEnd);
	}

	/// <summary>
	/// Only poseStart and the path type are compared here, and poseEnd is ignored by every
	/// overload.
	/// </summary>
	public bool Equals(Pose pose, Path path) {
		return (poseStart.Equals(pose) && pathType == path);
	}

	public bool Equals(Pose pose, Orientation orientation, Path path) {
		return (poseStart.Equals(pose, orientation) && pathType == path);
	}

	public bool Equals(Pose pose, Orientation orientation, float angle, Path path) {
		return (poseStart.Equals(pose, orientation, angle) && pathType == path);
	}

	public bool Equals(Pose pose, Orientation orientation, float startAngle, float endAngle, Path path)  {
		return (poseStart.Equals(pose, orientation, startAngle, endAngle) && pathType==path);
	}
}//ends class PathEvent

} // ends package Melreren
