using System;
using System.Collections.Generic;

namespace Melreren
{
	/// <summary>
	/// API class to give access to the gesture SDK.
	/// 
	/// Singleton - please use Instance
	/// </summary>
	public partial class Agapi
	{
		/// <summary>
		/// Protected so only subclasses can construct it. Other callers go through Instance.
		/// </summary>
		protected Agapi()
		{
		}
		protected internal Agapi(UIntPtr handle)
		{
		}
		protected internal unsafe Agapi(UIntPtr handle, long* args) : this()
		{
		}
		public delegate void OnPoseEventHandler ( PoseEvent pose, bool isNewPose );
		public delegate void OnPoseLostEventHandler ( PoseEvent pose );
		public delegate void OnTransitionEventHandler ( TransitionEvent transition );
		public delegate void OnPathEventHandler ( PathEvent path );
		protected OnPoseEventHandler poseEventHandler;
		protected OnPoseLostEventHandler poseLostEventHandler;
		protected OnTransitionEventHandler transitionEventHandler;
		protected OnPathEventHandler pathEventHandler;

		protected static Agapi instance;
		/// <summary>
		/// Maps event id to the latest PoseEvent for that id, and lives across frames. Only
		/// triggerPoseEvents adds or removes entries.
		/// </summary>
		protected Dictionary<uint, PoseEvent> currentPoses = new Dictionary<uint, PoseEvent>();

		/// <summary>
		/// Singleton instance of Agapi class
		/// </summary>
		/// <value>The instance.</value>
		public static Agapi Instance
		{
			// Created on first access. The null check and assignment run with no lock.
			get
			{
				if ( instance == null ) instance = new Agapi();
				return instance;
			}
		}

		/// <summary>
		/// Returns the native result code unchanged.
		/// </summary>
		internal static int Init ( string license )
		{
			return AgapiNative.Init( license );
		}
		internal static int UnInit ()
		{
			return AgapiNative.UnInit();
		}

		/// <summary>
		/// Registers the pose and orientation with the detection system
		/// </summary>
		/// <returns><c>true</c>, if pose was registered, <c>false</c> otherwise.</returns>
		/// <param name="pose">Pose to register</param>
		/// <param name="orientation">Orientation of the pose to be detected</param>
		public bool RegisterPose ( Pose pose, ItemOrientation orientation )
		{
			// The last native argument selects the action: 1 registers, -1 unregisters one
			// registration, and 0 unregisters all matching registrations. A native result of 0
			// means success.
			return AgapiNative.RegisterPose( (uint) pose, (uint) orientation, 1 ) == 0;
		}
		/// <summary>
		/// Registers the pose and orientation with the detection system
		/// </summary>
		/// <returns><c>true</c>, if pose was registered, <c>false</c> otherwise.</returns>
		/// <param name="pose">Pose to register</param>
		/// <param name="orientation">Orientation of the pose to be detected</param>
		public bool RegisterPose ( Pose pose, Orientation orientation, float start_angle, float end_angle )
		{
			// Turns the orientation and angle range into the ItemOrientation the native layer
			// takes. The shorter overloads pass a single angle as both start and end, or 0 for
			// both.
			ItemOrientation itemOrientation = AgapiNative.GetItemOrientation( orientation, start_angle, end_angle );
			return RegisterPose( pose, itemOrientation );
		}
		public bool RegisterPose ( Pose pose, Orientation orientation, float angle )
		{
			return RegisterPose( pose, orientation, angle, angle );
		}
		public bool RegisterPose ( Pose pose, Orientation orientation )
		{
			return RegisterPose( pose, orientation, 0, 0 );
		}
		public bool RegisterPose ( Pose pose )
		{
			// A pose with no orientation given defaults to BOTH with angles 0 and 0.
			return RegisterPose( pose, Orientation.BOTH );
		}

		/// <summary>
		/// Unregisters the pose and orientation
		/// </summary>
		/// <returns><c>true</c>, if pose was unregistered, <c>false</c> otherwise.</returns>
		/// <param name="pose">Pose to unregister</param>
		/// <param name="orientation">Orientation of the pose to unregister</param>
		public bool UnregisterPose ( Pose pose, ItemOrientation orientation )
		{
			return  AgapiNative.RegisterPose( (uint) pose, (uint) orientation, -1 ) == 0;
		}
		public bool UnregisterPose ( Pose pose, Orientation orientation, float start_angle, float end_angle )
		{
			ItemOrientation itemOrientation = AgapiNative.GetItemOrientation( orientation, start_angle, end_angle );
			return UnregisterPose( pose, itemOrientation );
		}
		public bool UnregisterPose ( Pose pose, Orientation orientation, float angle )
		{
			return UnregisterPose( pose, orientation, angle, angle );
		}
		public bool UnregisterPose ( Pose pose, Orientation orientation )
		{
			return UnregisterPose( pose, orientation, 0, 0 );
		}
		public bool UnregisterPose ( Pose pose )
		{
			return UnregisterPose( pose, Orientation.BOTH );
		}
		/// <summary>
		/// Unregisters all registrations of the pose and orientation
		/// </summary>
		/// <returns><c>true</c>, if pose was unregistered, <c>false</c> otherwise.</returns>
		/// <param name="pose">Pose to unregister</param>
		/// <param name="orientation">Orientation of the pose to unregister</param>
		public bool UnregisterAllPose ( Pose pose, ItemOrientation orientation )
		{
			return AgapiNative.RegisterPose( (uint) pose, (uint) orientation, 0 ) == 0;
		}
		public bool UnregisterAllPoses ( Pose pose, Orientation orientation, float start_angle, float end_angle )
		{
			ItemOrientation itemOrientation = AgapiNative.GetItemOrientation( orientation, start_angle, end_angle );
			return UnregisterAllPose( pose, itemOrientation );
		}
		public bool UnregisterAllPoses ( Pose pose, Orientation orientation, float angle )
		{
			return UnregisterAllPoses( pose, orientation, angle, angle );
		}
		public bool UnregisterAllPoses ( Pose pose, Orientation orientation )
		{
			return UnregisterAllPoses( pose, orientation, 0, 0 );
		}
		public bool UnregisterAllPoses ( Pose pose )
		{
			return UnregisterAllPoses( pose, Orientation.BOTH );
		}
		public bool UnregisterAllPoses ()
		{
			// Zero pose, zero orientation and mode 0 clear every pose registration.
			return AgapiNative.RegisterPose( 0, 0, 0 ) == 0;
		}
		/// <summary>
		/// Registers a transition between two poses
		/// </summary>
		/// <returns><c>true</c>, if transition was registered, <c>false</c> otherwise.</returns>
		/// <param name="poseIn">Starting pose</param>
		/// <param name="itemOrientationIn">Starting orientation</param>
		/// <param name="poseOut">Ending pose</param>
		/// <param name="itemOrientationOut">Ending orientation</param>
		public bool RegisterTransition ( Pose poseIn, ItemOrientation itemOrientationIn, Pose poseOut, ItemOrientation itemOrientationOut )
		{
			return AgapiNative.RegisterTransition( (uint) poseIn, (uint) itemOrientationIn, (uint) poseOut, (uint) itemOrientationOut, 1 ) == 0;
		}
		public bool RegisterTransition ( Pose poseIn, Orientation orientationIn, float startAngleIn, float endAngleIn, Pose poseOut, Orientation orientationOut, float startAngleOut, float endAngleOut )
		{
			ItemOrientation itemOrientationIn = AgapiNative.GetItemOrientation( orientationIn, startAngleIn, endAngleIn );
			ItemOrientation itemOrientationOut = AgapiNative.GetItemOrientation( orientationOut, startAngleOut, endAngleOut );

			return RegisterTransition( poseIn, itemOrientationIn, poseOut, itemOrientationOut );
		}
		public bool RegisterTransition ( Pose poseIn, Orientation orientationIn, float angleIn, Pose poseOut, Orientation orientationOut, float angleOut )
		{
			return RegisterTransition( poseIn, orientationIn, angleIn, angleIn, poseOut, orientationOut, angleOut, angleOut );
		}
		public bool RegisterTransition ( Pose poseIn, Orientation orientationIn, Pose poseOut, Orientation orientationOut )
		{
			return RegisterTransition( poseIn, orientationIn, 0, poseOut, orientationOut, 0 );
		}
		public bool RegisterTransition ( Pose poseIn, Pose poseOut )
		{
			return RegisterTransition( poseIn, Orientation.BOTH, poseOut, Orientation.BOTH );
		}

		/// <summary>
		/// Unregisters a transition between two poses
		/// </summary>
		/// <returns><c>true</c>, if transition was unregistered, <c>false</c> otherwise.</returns>
		/// <param name="poseIn">Starting pose</param>
		/// <param name="itemOrientationIn">Starting orientation</param>
		/// <param name="poseOut">Ending pose</param>
		/// <param name="itemOrientationOut">Ending orientation</param>
		public bool UnregisterTransition ( Pose poseIn, ItemOrientation itemOrientationIn, Pose poseOut, ItemOrientation itemOrientationOut )
		{
			return AgapiNative.RegisterTransition( (uint) poseIn, (uint) itemOrientationIn, (uint) poseOut, (uint) itemOrientationOut, -1 ) == 0;
		}
		public bool UnregisterTransition ( Pose poseIn, Orientation orientationIn, float startAngleIn, float endAngleIn, Pose poseOut, Orientation orientationOut, float startAngleOut, float endAngleOut )
		{
			ItemOrientation itemOrientationIn = AgapiNative.GetItemOrientation( orientationIn, startAngleIn, endAngleIn );
			ItemOrientation itemOrientationOut = AgapiNative.GetItemOrientation( orientationOut, startAngleOut, endAngleOut );

			return UnregisterTransition( poseIn, itemOrientationIn, poseOut, itemOrientationOut );
		}
		public bool UnregisterTransition ( Pose poseIn, Orientation orientationIn, float angleIn, Pose poseOut, Orientation orientationOut, float angleOut )
		{
			return UnregisterTransition( poseIn, orientationIn, angleIn, angleIn, poseOut, orientationOut, angleOut, angleOut );
		}
		public bool UnregisterTransition ( Pose poseIn, Orientation orientationIn, Pose poseOut, Orientation orientationOut )
		{
			return UnregisterTransition( poseIn, orientationIn, 0, poseOut, orientationOut, 0 );
		}
		public bool UnregisterTransition ( Pose poseIn, Pose poseOut )
		{
			return UnregisterTransition( poseIn, Orientation.BOTH, poseOut, Orientation.BOTH );
		}

		/// <summary>
		/// Unregisters all transitions between poses.
		/// </summary>
		/// <returns><c>true</c>, if all transitions were unregistered, <c>false</c> otherwise.</returns>
		public bool UnregisterAllTransitions ()
		{
			// All zeros with mode 0 clear every transition registration.
			return AgapiNative.RegisterTransition( 0, 0, 0, 0, 0 ) == 0;
		}

		/// <summary>
		/// Registers a path <c>path</c> for a pose <c>pose</c> and orientation <c>itemOrientation</c>
		/// 
		/// Calling this with <c>pose</c> set to <c>Pose.MotionPath</c> will register the path
		/// with <c>ItemOrientation.ALL</c>.
		/// </summary>
		/// <returns><c>true</c>, if path was registered, <c>false</c> otherwise.</returns>
		/// <param name="pose">The pose to register the path to</param>
		/// <param name="itemOrientation">The orientation of the pose (or ALL orientations)</param>
		/// <param name="path">The path to trigger</param>
		public virtual bool RegisterPath ( Pose pose, ItemOrientation itemOrientation, Path path )
		{
			// MotionPath registrations always use ItemOrientation.ALL, whatever orientation the
			// caller passed.
			if ( pose == Pose.MotionPath ) itemOrientation = ItemOrientation.ALL;
			return AgapiNative.RegisterPath( (uint) pose, (uint) itemOrientation, (uint) path, 1 ) == 0;
		}
		/// <summary>
		/// Registers a path for a pose <c>pose</c> and orientation <c>orientation</c> with a given start angle and end angle
		/// </summary>
		/// <returns><c>true</c>, if path was registered, <c>false</c> otherwise.</returns>
		/// <param name="pose">The pose to register the path to</param>
		/// <param name="orientation">The orientation of the pose</param>
		/// <param name="startAngle">Start angle for the pose</param>
		/// <param name="endAngle">End angle for the pose</param>
		/// <param name="path">The path to trigger</param>
		public bool RegisterPath ( Pose pose, Orientation orientation, float startAngle, float endAngle, Path path )
		{
			ItemOrientation itemOrientation = AgapiNative.GetItemOrientation( orientation, startAngle, endAngle );
			return RegisterPath( pose, itemOrientation, path );
		}
		/// <summary>
		/// Registers a path for a pose <c>pose</c> and orientation <c>orientation</c> with a given angle
		/// </summary>
		/// <returns><c>true</c>, if path was registered, <c>false</c> otherwise.</returns>
		/// <param name="pose">The pose to register the path to</param>
		/// <param name="orientation">The orientation of the pose</param>
		/// <param name="angle">Start angle for the pose</param>
		/// <param name="path">The path to trigger</param>
		public bool RegisterPath ( Pose pose, Orientation orientation, float angle, Path path )
		{
			return RegisterPath( pose, orientation, angle, angle, path );
		}
		/// <summary>
		/// Registers a path for a pose <c>pose</c> and orientation <c>orientation</c>
		/// </summary>
		/// <returns><c>true</c>, if path was registered, <c>false</c> otherwise.</returns>
		/// <param name="pose">The pose to register the path to</param>
		/// <param name="orientation">The orientation of the pose</param>
		/// <param name="path">The path to trigger</param>
		public bool RegisterPath ( Pose pose, Orientation orientation, Path path )
		{
			return RegisterPath( pose, orientation, 0, path );
		}
		/// <summary>
		/// Registers a path for a pose <c>pose</c>
		/// 
		/// !!! DEPRECATED !!!
		/// This defaults to BOTH orientations.
		/// Use the alternative function RegisterPath with an orientation e.g. RegisterPath( pose, Orientation.BOTH, path );
		/// </summary>
		/// <returns><c>true</c>, if path was registered, <c>false</c> otherwise.</returns>
		/// <param name="pose">The pose to register the path to</param>
		/// <param name="path">The path to trigger</param>
		[Obsolete( "Unused and obsoleted" )]
		public bool RegisterPath ( Pose pose, Path path )
		{
			return RegisterPath( pose, Orientation.BOTH, path );
		}

		/// <summary>
		/// Unregisters a path <c>path</c> for a pose <c>pose</c> and orientation <c>itemOrientation</c>
		/// </summary>
		/// <returns><c>true</c>, if path was unregistered, <c>false</c> otherwise.</returns>
		/// <param name="pose">The pose to unregister the path from</param>
		/// <param name="itemOrientation">The orientation of the pose</param>
		/// <param name="path">The path to unregister</param>
		public virtual bool UnregisterPath ( Pose pose, ItemOrientation itemOrientation, Path path )
		{
			// MotionPath is always registered for all orientations, so it is removed the same way.
			if ( pose == Pose.MotionPath ) itemOrientation = ItemOrientation.ALL;
			return AgapiNative.RegisterPath( (uint) pose, (uint) itemOrientation, (uint) path, -1 ) == 0;
		}
		/// <summary>
		/// Unregisters a path for a pose <c>pose</c> and orientation <c>orientation</c> with a given start angle and end angle
		/// </summary>
		/// <returns><c>true</c>, if path was unregistered, <c>false</c> otherwise.</returns>
		/// <param name="pose">The pose to unregister the path to</param>
		/// <param name="orientation">The orientation of the pose</param>
		/// <param name="startAngle">Start angle for the pose</param>
		/// <param name="endAngle">End angle for the pose</param>
		/// <param name="path">The path to unregister</param>
		public bool UnregisterPath ( Pose pose, Orientation orientation, float startAngle, float endAngle, Path path )
		{
			ItemOrientation itemOrientation = AgapiNative.GetItemOrientation( orientation, startAngle, endAngle );
			return UnregisterPath( pose, itemOrientation, path );
		}
		/// <summary>
		/// Unregisters a path for a pose <c>pose</c> and orientation <c>orientation</c> with a given angle
		/// </summary>
		/// <returns><c>true</c>, if path was unregistered, <c>false</c> otherwise.</returns>
		/// <param name="pose">The pose to unregister the path to</param>
		/// <param name="orientation">The orientation of the pose</param>
		/// <param name="angle">Start angle for the pose</param>
		/// <param name="path">The path to unregister</param>
		public bool UnregisterPath ( Pose pose, Orientation orientation, float angle, Path path )
		{
			return UnregisterPath( pose, orientation, angle, angle, path );
		}
		/// <summary>
		/// Unregisters a path for a pose <c>pose</c> and orientation <c>orientation</c>
		/// </summary>
		/// <returns><c>true</c>, if path was unregistered, <c>false</c> otherwise.</returns>
		/// <param name="pose">The pose to unregister the path to</param>
		/// <param name="orientation">The orientation of the pose</param>
		/// <param name="path">The path to unregister</param>
		public bool UnregisterPath ( Pose pose, Orientation orientation, Path path )
		{
			return UnregisterPath( pose, orientation, 0, path );
		}

		/// <summary>
		/// Unregisters a path for a pose <c>pose</c>
		/// 
		/// !!! DEPRECATED !!!
		/// This defaults to BOTH orientations.
		/// Use the alternative function UnregisterPath with an orientation e.g. UnregisterPath( pose, Orientation.BOTH, path );
		/// </summary>
		/// <returns><c>true</c>, if path was unregistered, <c>false</c> otherwise.</returns>
		/// <param name="pose">The pose to unregister the path for</param>
		/// <param name="path">The path to unregister</param>
		[Obsolete( "Unused and obsoleted" )]
		public bool UnregisterPath ( Pose pose, Path path )
		{
			return UnregisterPath( pose, Orientation.BOTH, path );
		}
		/// <summary>
		/// Unregisters all paths
		/// </summary>
		/// <returns><c>true</c>, if all paths were unregistered, <c>false</c> otherwise.</returns>
		public virtual bool UnregisterAllPaths ()
		{
			// All zeros with mode 0 clear every path registration.
			return AgapiNative.RegisterPath( 0, 0, 0, 0 ) == 0;
		}

		/// <summary>
		/// Registers a child pose for a pose.
		/// 
		/// A child pose is a pose that containes a region of interest (ROI) in a given pose.
		/// </summary>
		/// <returns><c>true</c>, if child pose was registered, <c>false</c> otherwise.</returns>
		/// <param name="parent">The parent pose</param>
		/// <param name="parentItemOrientation">Parent item's orientation</param>
		/// <param name="child">Child pose to register</param>
		/// <param name="x">X position of the ROI (0..1)</param>
		/// <param name="y">Y position of the ROI (0..1)</param>
		/// <param name="width">Width of the ROI (0..1)</param>
		/// <param name="height">Height of the ROI (0..1)</param>
		public bool RegisterChildPose ( Pose parent, ItemOrientation parentItemOrientation, Pose child, float x, float y, float width, float height )
		{
			bool unregisterParent = false;

			//This is for DYI remotes (which unregular poses)
			if ( parent == Pose.Pose8 || parent == Pose.Pose38 )
				if ( RegisterPose( parent, parentItemOrientation ) )
					unregisterParent = true;

			if ( AgapiNative.RegisterChildPose( (uint) child, (uint) parent, x, y, width, height, 1 ) != 0 )
			{
				if ( unregisterParent ) UnregisterPose( parent, parentItemOrientation );
				return false;
			}
			return true;
		}
		public bool RegisterChildPose ( Pose parent, Orientation parentOrientation, float startAngle, float endAngle, Pose child, float x, float y, float width, float height )
		{
			ItemOrientation itemOrientation = AgapiNative.GetItemOrientation( parentOrientation, startAngle, endAngle );
			return RegisterChildPose( parent, itemOrientation, child, x, y, width, height );
		}
		public bool RegisterChildPose ( Pose parent, Orientation parentOrientation, float angle, Pose child, float x, float y, float width, float height )
		{
			return RegisterChildPose( parent, parentOrientation, angle, angle, child, x, y, width, height );
		}
		public bool RegisterChildPose ( Pose parent, Orientation parentOrientation, Pose child, float x, float y, float width, float height )
		{
			return RegisterChildPose( parent, parentOrientation, 0, child, x, y, width, height );
		}
		public bool RegisterChildPose ( Pose parent, Orientation parentOrientation, Pose child )
		{
			// The default ROI 0,0,1,1 spans the whole parent.
			return RegisterChildPose( parent, parentOrientation, child, 0, 0, 1, 1 );
		}
		public bool RegisterChildPose ( Pose parent, ItemOrientation parentItemOrientation, Pose child )
		{
			return RegisterChildPose( parent, parentItemOrientation, child, 0, 0, 1, 1 );
		}

		public bool UnregisterChildPose ( Pose parent, ItemOrientation parentItemOrientation, Pose child )
		{
			// The parent registration is dropped only for Pose8 and Pose38, which RegisterChildPose
			// registers itself. Its result does not affect the returned value.
			if ( parent == Pose.Pose8 || parent == Pose.Pose38 ) UnregisterPose( parent, parentItemOrientation );
			// Mode -1 removes the child. The ROI values are sent as zero.
			return AgapiNative.RegisterChildPose( (uint) child, (uint) parent, 0, 0, 0, 0, -1 ) == 0;
		}
		public bool UnregisterChildPose ( Pose parent, Orientation parentOrientation, float startAngle, float endAngle, Pose child )
		{
			ItemOrientation itemOrientation = AgapiNative.GetItemOrientation( parentOrientation, startAngle, endAngle );
			return UnregisterChildPose( parent, itemOrientation, child );
		}
		public bool UnregisterChildPose ( Pose parent, Orientation parentOrientation, float angle, Pose child )
		{
			return UnregisterChildPose( parent, parentOrientation, angle, angle, child );
		}
		public bool UnregisterChildPose ( Pose parent, Orientation parentOrientation, Pose child )
		{
			return UnregisterChildPose( parent, parentOrientation, 0, child );
		}

		/// <summary>
		/// Adds a panel set for a given pose
		/// </summary>
		/// <returns><c>true</c>, if panel set was added, <c>false</c> otherwise.</returns>
		/// <param name="pose">The pose to add the panel set to.</param>
		/// <param name="format">Format of panels (e.g. "XVGA_0,20,640,480" or "GVGA_0,0,640,400").</param>
		/// <param name="payload_start">Payload start parameter (e.g. "[page1]" or "[digits]").</param>
		/// <param name="no_panels">Number of panels.</param>
		public bool AddPanelSet ( Pose pose, string format, string payload_start, int no_panels )
		{
			return AgapiNative.AddPanelSet( (uint) pose, format, payload_start, no_panels ) == 0;
		}

		/// <summary>
		/// Removes the panel set which was started with the parameter payload start.
		/// </summary>
		/// <returns><c>true</c>, if panel set was removed, <c>false</c> otherwise.</returns>
		/// <param name="pose">The pose which contains the panel set</param>
		/// <param name="payload_start">Payload start parameter (e.g. "[page1]" or "[digits]")</param>
		public bool RemovePanelSet ( Pose pose, string payload_start )
		{
			return AgapiNative.RemovePanelSet( (uint) pose, payload_start ) == 0;
		}

		/// <summary>
		/// Sets the sensitivity of the detection (0-100)
		/// </summary>
		/// <returns><c>true</c>, if sensitivity was set, <c>false</c> otherwise.</returns>
		/// <param name="sensitivity">The new sensitivity (0..100).</param>
		public bool SetSensitivity ( uint sensitivity )
		{
			return AgapiNative.SetSensitivity( sensitivity ) == 0;
		}

		/// <summary>
		/// Sets the tracking mode of Agapi
		/// </summary>
		/// <returns><c>true</c>, if tracking was set, <c>false</c> otherwise</returns>
		/// <param name="enable">If set to <c>true</c> then enable tracking.</param>
		public bool SetTracking ( bool enable )
		{
			return AgapiNative.SetTracking( enable ? (uint) 1 : (uint) 0 ) == 0;
		}

		/// <summary>
		/// If set to true, multi-threading is enabled
		/// </summary>
		/// <returns><c>true</c>, if multi threading was set, <c>false</c> otherwise.</returns>
		/// <param name="enable">If set to <c>true</c> enable multi threading.</param>
		public bool SetMultiThreading ( bool enable )
		{
			return AgapiNative.SetMultiThreading( enable ? (uint) 1 : (uint) 0 ) == 0;
		}

		/// <summary>
		/// Forcibly detects a pose for both hands
		/// </summary>
		/// <returns>true if successful</returns>
		/// <param name="pose">Pose to force if set</param>
		/// <param name="enable">If set to <c>true</c> search for both hands</param>
		public bool SetDetectBothHands ( Pose pose, bool enable )
		{
			// The same fixed mask is sent whether enabling or disabling. Only the last argument
			// changes.
			return AgapiNative.SetForcedOrientationsMask( (uint) pose, (uint) ItemOrientation.ALL, enable ? (uint) 1 : (uint) 0 ) == 0;
		}

		/// <summary>
		/// Applies a transient smoothing effect on the result events
		/// </summary>
		/// <returns><c>true</c>, if filtering was set, <c>false</c> otherwise.</returns>
		/// <param name="enable">If set to <c>true</c> enable filtering.</param>
		public bool SetFiltering ( bool enable )
		{
			return AgapiNative.SetFiltering( enable ? (uint) 1 : (uint) 0 ) == 0;
		}

		/// <summary>
		/// The native result is discarded, so the caller cannot tell whether the factor was
		/// accepted.
		/// </summary>
		public void SetFilteringFactor ( float factor )
		{
			AgapiNative.SetFilteringFactor( factor );
		}

		/// <summary>
		/// The native result is discarded here as well.
		/// </summary>
		public void SetSearchSizeFactor ( float factor )
		{
			AgapiNative.SetSearchSizeFactor( factor );
		}


		/// <summary>
		/// Frame.
		/// </summary>
		public class Frame
		{
			public int width;
			public int height;
			public int stride;
			public IntPtr imagePtr{ get { return _imagePtr; } }
			public byte[] image { get { return _image; } }
			public UInt64 timestamp = 0;
			/// <summary>
			/// The array lengths 4, 16 and 2 are fixed here and are sent as they are.
			/// </summary>
			public double[] LICC = new double[4];
			public double[] NICC = new double[16];
			public double[] FOV = new double[2];
			public bool flipped = false;
			/// <summary>
			/// Defaults to YUV420sp unless the caller changes it.
			/// </summary>
			public ColorFormat colorFormat = ColorFormat.YUV420sp;

			protected IntPtr _imagePtr = IntPtr.Zero;
			protected Byte[] _image = null;

			public byte origin = 0;

			internal Frame ( UIntPtr handle )
			{
			}
			public Frame ( byte[] image, int width, int height )
			{
				_image = image;
				this.width = width;
				this.height = height;
				// The byte-array constructor sets stride to width, i.e. one byte per pixel in each
				// row. Callers with wider rows must set stride themselves.
				stride = width;
			}
			public Frame ( IntPtr imagePtr, int width, int height, int bytesPerPixel )
			{
				_imagePtr = imagePtr;
				this.width = width;
				this.height = height;
				// Example: width 640 with 4 bytes per pixel gives a stride of 2560.
				stride = width * bytesPerPixel;
			}
		}

		/// <summary>
		/// Detects gestures from frame.
		/// </summary>
		/// <param name="frame">The current frame from camera (see Frame class for details).</param>
		public void Detect ( Frame frame )
		{
			// Detection and all handler calls run on the calling thread before Detect returns.
			AgapiNative.Event[] events = AgapiNative.Detect( frame );
			if ( events != null ) triggerEvents( events );
		}

		internal void triggerEvents ( AgapiNative.Event[] events )
		{
			// Pose events are dispatched first, then transitions, then paths. Within a frame,
			// handlers see pose state updated before any transition or path event arrives.
			triggerPoseEvents( events );
			triggerTransitionEvents( events );
			triggerPathEvents( events );
		}

		/// <summary>
		/// Links each event to its parent, but only when the parent is in the same frame's list. A
		/// child whose parent was not reported stays unlinked. Children also stay in the top-level
		/// list, so the pose handler receives them on their own as well as inside their parent's
		/// childEvents.
		/// </summary>
		void linkParentChildEvents ( List<PoseEvent> events )
		{
			foreach ( PoseEvent e in events )
			{
				uint parentId = e.parentId;
				// parentId is unsigned, so this test only skips 0, which marks an event with no
				// parent.
				if ( parentId <= 0 )
					continue;

				PoseEvent parentEvent = findParentEvent( events, parentId );
				if ( parentEvent == null )
					continue;

				parentEvent.childEvents.Add( e );
			}
		}

		/// <summary>
		/// Linear search that returns the first event with a matching id. With the loop above,
		/// linking costs n squared comparisons per frame.
		/// </summary>
		PoseEvent findParentEvent ( List<PoseEvent> events, uint id )
		{
			foreach ( PoseEvent e in events )
				if ( e.id == id )
					return e;
			return null;
		}

		/// <summary>
		/// With no pose handler subscribed this returns before any tracking, so onPoseLostEvent
		/// never fires on its own and currentPoses keeps its old entries until a pose handler is
		/// added again.
		/// </summary>
		void triggerPoseEvents ( AgapiNative.Event[] events )
		{
			if ( poseEventHandler == null ) return;

			List<PoseEvent> newPoseEvents = new List<PoseEvent>();

			foreach ( AgapiNative.Event ev in events )
			{
				// Events of other types are ignored here and handled by the transition and path
				// dispatchers.
				if ( ev.type == (uint) EventType.POSE )
					newPoseEvents.Add( new PoseEvent( ev ) );
			}

			// Linking must happen before dispatch so handlers see childEvents already filled.
			linkParentChildEvents( newPoseEvents );

			// Remove poses that have disappeared
			List<uint> lostIds = new List<uint>( currentPoses.Keys );
			foreach ( PoseEvent poseEvent in newPoseEvents ) lostIds.Remove( poseEvent.id );
			// Lost events fire before this frame's pose events. Example: tracked ids {1, 2} and
			// this frame holds {2, 3}: lost fires for 1, then 2 arrives with isNew false and 3
			// with isNew true.
			foreach ( uint i in lostIds )
			{
				PoseEvent poseEvent = currentPoses[ i ];
				// The lost handler gets the last event stored for that id, which comes from the
				// last frame in which the id was seen.
				if ( poseLostEventHandler != null ) poseLostEventHandler( poseEvent );
				currentPoses.Remove( i );
			}

			foreach ( PoseEvent poseEvent in newPoseEvents )
			{
				// isNew is decided before the store below. If one frame holds the same id twice,
				// only the first gets isNew true, and the second replaces it in the dictionary.
				bool isNew = !currentPoses.ContainsKey( poseEvent.id );
				// Always stores the newest event, so the stored entry reflects this frame.
				currentPoses[ poseEvent.id ] = poseEvent;

				if ( poseEventHandler != null ) poseEventHandler( poseEvent, isNew );
			}
		}


		/// <summary>
		/// Transitions are not tracked between frames. Each reported event is passed on once, in
		/// the order received.
		/// </summary>
		void triggerTransitionEvents ( AgapiNative.Event[] events )
		{
			if ( transitionEventHandler == null ) return;

			foreach ( AgapiNative.Event ev in events )
				if ( ev.type == (uint) EventType.TRANSITION )
					transitionEventHandler( new TransitionEvent( ev ) );
		}

		/// <summary>
		/// Path events are also passed straight through, with no state kept between frames.
		/// </summary>
		void triggerPathEvents ( AgapiNative.Event[] events )
		{
			if ( pathEventHandler == null ) return;

			foreach ( AgapiNative.Event ev in events )
				if ( ev.type == (uint) EventType.PATH )
					pathEventHandler( new PathEvent( ev ) );
		}



		/// <summary>
		/// The handlers are multicast delegates. Each subscriber is called in subscription order,
		/// and removing a handler that was never added does nothing.
		/// </summary>
		public event OnPoseEventHandler onPoseEvent
		{
			add { poseEventHandler += value; }
			remove { poseEventHandler -= value; }
		}

		public event OnPoseLostEventHandler onPoseLostEvent
		{
			add { poseLostEventHandler += value; }
			remove { poseLostEventHandler -= value; }
		}

		public event OnTransitionEventHandler onTransitionEvent
		{
			add { transitionEventHandler += value; }
			remove { transitionEventHandler -= value; }
		}

		public event OnPathEventHandler onPathEvent
		{
			add { pathEventHandler += value; }
			remove { pathEventHandler -= value; }
		}
	}
}
