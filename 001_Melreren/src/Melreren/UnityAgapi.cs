using UnityEngine;
using System.Threading;
using System.Threading.Tasks;

namespace Melreren
{
	/// <summary>
	/// Unity-specific subclass of Agapi.
	/// </summary>
	public partial class UnityAgapi : Agapi
	{
		/// <summary>
		/// Set by Instance on first read and never replaced there; the null check takes no lock.
		/// </summary>
		protected static UnityAgapi instance;

		// description of the next input frame to be passed to native detection engine
		protected Agapi.Frame frame;
		// reference to detection events returned by native detection engine
		protected AgapiNative.Event[] detectionEvents;
		// token used to terminate task running asynchronously
		protected CancellationToken token;

		// disable motion path registrations when headset is moving fast, to save detection CPU time
		protected float HEAD_MOTION_LIMIT = 0.5f; // gyro magnitude (rad/s) above which motion paths are disabled
		/// <summary>
		/// Measured from motionDisableTime, which Update stamps whenever the head moves faster than
		/// HEAD_MOTION_LIMIT, so the delay runs from the last fast motion.
		/// </summary>
		protected float MOTION_DISABLE_DELAY = 0.2f; // time (s) since last time head was moving when we re-enable motion paths
		protected float motionDisableTime;
		protected bool motionPathEnabled = true;
		/// <summary>
		/// Net count of MotionPath registrations. Calls made while disabled skip the native engine
		/// but still change it, so EnableMotionPathRegistrations can push the whole count back in
		/// one call.
		/// </summary>
		protected int motionPathRegisterCount = 0;


		// thread-safety
		protected bool mIsDone = false;
		/// <summary>
		/// mHandle guards only these two flags; frame, detectionEvents and token are read and
		/// written without it.
		/// </summary>
		protected bool mIsRunning = false;
		protected object mHandle = new object();


		// used to terminate a task running asynchronously
		protected CancellationTokenSource mTokenSource = new CancellationTokenSource();


		/// <summary>
		/// Private constructor. Use Instance to instance this class.
		/// </summary>
		private UnityAgapi() : base()
		{
		}
		protected internal unsafe UnityAgapi(System.UIntPtr handle, long* args) : this()
		{
		}


		/// <summary>
		/// Singleton instance of UnityAgapi.
		/// </summary>
		public static UnityAgapi Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new UnityAgapi();
				}
				return instance;
			}
		}

		public bool isDone
		{
			get
			{
				bool tmp;
				lock (mHandle)
				{
					tmp = mIsDone;
				}
				return tmp;
			}
			set
			{
				lock (mHandle)
				{
					mIsDone = value;
				}
			}
		}

		public bool isRunning
		{
			get
			{
				bool tmp;
				lock (mHandle)
				{
					tmp = mIsRunning;
				}
				return tmp;
			}
			set
			{
				lock (mHandle)
				{
					mIsRunning = value;
				}
			}
		}

		/// <summary>
		/// Initialize an Agapi session. License and application name are verified.
		/// </summary>
		/// <param name="license">License.</param>
		public new static bool Init(string license)
		{
			// The licence string and then the app's product name both go through Agapi.Init; any
			// non-zero result throws before the next step.
			long err = Agapi.Init(license);
			if (err != 0)
			{
				// throw exceptions based on error returned by Init
				CheckLicenseError(err);
			}

			err = Agapi.Init(Application.productName);
			if (err != 0)
			{
				// throw exceptions based on error returned by Init
				CheckLicenseError(err);
			}

			Debug.Log("Melreren init: " + err);

			var response = AgapiNative.GetLicenseResponse();
			Debug.Log("License response: " + response);

			try
			{
				UnityEngine.WSA.Toast toast = UnityEngine.WSA.Toast.Create("", response);
				toast.Show();
			}
			catch (System.Exception)
			{
			}

			Debug.Log("License done.");

			// make sure gyro is activated
			Input.gyro.enabled = true;

			// CheckLicenseError throws for every non-zero code, so reaching here means err is 0
			// and this is true.
			return err == 0;
		}

		/// <summary>
		/// Check with agapi_init error and throw exceptions appropriately.
		/// </summary>
		/// <param name="err">Error value returned by agapi_init</param>
		private static void CheckLicenseError(long err)
		{
            // 1 and 32 equal LicenseError.INIT_FAILED and INVALID_SYSTEM_CLOCK (0x20). All
            // specific codes are below LICENSE_SPECIFIC_ERROR, so they must be tested before the
            // range checks at the end.
            if (err == 1)
                throw new System.InvalidOperationException("Failed to initialize native library.");

            if (err == 32)
                throw new System.InvalidOperationException("Invalid system clock. Please set your system date and clock.");

            // application name incorrect
            if (err == (int)LicenseError.INVALID_APP)
                throw new System.InvalidOperationException("Invalid app name: license and application name do not match.");

            // the license product is incorrect
            if (err == (int)LicenseError.INVALID_PRODUCT)
                throw new System.InvalidOperationException("Invalid product: license and pruduct do not match.");

            // the license product version is incorrect
            if (err == (int)LicenseError.INVALID_PRODUCT_VERSION)
                throw new System.InvalidOperationException("Invalid product version: license does not support this product version.");

            // not enough memory to complete license verification
            if (err == (int)LicenseError.MEMORY_ERROR)
                throw new System.InvalidOperationException("Internal memory error. License not granted.");

            // not allowed on this system
            if (err == (int)LicenseError.NOT_AUTHORIZED)
                throw new System.InvalidOperationException("License not authorized for this product.");

            // unexpected internal error
            if (err < (int)LicenseError.LICENSE_SPECIFIC_ERROR)
                throw new System.InvalidOperationException("Failed to initialize native library internally: " + err);

            // license has expired
            if (err >= (int)LicenseError.LICENSE_SPECIFIC_ERROR)
            {
                // Codes at or above 0x1000 are read as seconds after the Unix epoch; 0x1000 itself
                // gives 4096 s, which is 1 h 8 min 16 s after it.
                System.DateTime start = new System.DateTime(1970, 1, 1);
                System.DateTime date = start.AddSeconds(err);
                throw new System.InvalidOperationException("License has expired on: " + date.ToString("yyyy-MM-dd HH:mm:ss") + ". Please contact Melreren to obtain a new license.");
            }
        }

        /// <summary>
        /// Register a path for a specific pose and orientation.
        /// </summary>
        /// <param name="pose">Pose.</param>
        /// <param name="itemOrientation">Item's orientation.</param>
        /// <param name="path">Path.</param>
        public override bool RegisterPath(Pose pose, ItemOrientation itemOrientation, Path path)
		{
			bool success = true;

			// Other poses always reach the native engine. MotionPath reaches it only while
			// enabled; otherwise the call reports success and only the count changes.
			if (pose != Pose.MotionPath || motionPathEnabled)
			{
				success = base.RegisterPath(pose, itemOrientation, path);
			}

			if (success && pose == Pose.MotionPath)
			{
				motionPathRegisterCount += 1;
			}

			return success;
		}

		/// <summary>
		/// Unregister a previously registered path.
		/// </summary>
		/// <param name="pose">Pose.</param>
		/// <param name="itemOrientation">Item's orientation.</param>
		/// <param name="path">Path.</param>
		public override bool UnregisterPath(Pose pose, ItemOrientation itemOrientation, Path path)
		{
			bool success = true;

			// Mirrors RegisterPath: while motion paths are disabled, MotionPath removals only
			// lower the count.
			if (pose != Pose.MotionPath || motionPathEnabled)
			{
				success = base.UnregisterPath(pose, itemOrientation, path);
			}

			if (success && pose == Pose.MotionPath)
			{
				motionPathRegisterCount -= 1;
			}

			return success;
		}
		
		/// <summary>
		/// Unregister all paths currently registered in native detection engine.
		/// </summary>
		public override bool UnregisterAllPaths()
        {
			// Reset first so a later EnableMotionPathRegistrations does not restore registrations
			// that were cleared.
			motionPathRegisterCount = 0;
			return base.UnregisterAllPaths();
		}


		/// <summary>
		/// Disable motion path on purpose.
		/// </summary>
		/// <returns>True if native detection engine successfully processed the request.</returns>
		private bool DisableMotionPathRegistrations()
		{
			// Flag and time are set before the native call, so Update waits out
			// MOTION_DISABLE_DELAY even if the engine returns an error.
			motionPathEnabled = false;
			motionDisableTime = Time.realtimeSinceStartup;

			uint p = (uint)Pose.MotionPath;
			uint o = (uint)ItemOrientation.ALL;
			// HORIZONTAL | VERTICAL = 1 | 2 = 3.
			uint ph = (uint)(Path.HORIZONTAL) | (uint)(Path.VERTICAL);
			// Action 0 removes every MotionPath registration for all item orientations.
			int err = AgapiNative.RegisterPath(p, o, ph, 0);

			return err == 0;
		}

		/// <summary>
		/// Enable motion path again, after disabling it.
		/// </summary>
		/// <returns>True if native detection engine successfully processed the request.</returns>
		private bool EnableMotionPathRegistrations()
		{
			motionPathEnabled = true;

			uint p = (uint)Pose.MotionPath;
			uint o = (uint)ItemOrientation.ALL;
			uint ph = (uint)(Path.HORIZONTAL) | (uint)(Path.VERTICAL);
			int err = AgapiNative.RegisterPath(p, o, ph, motionPathRegisterCount);

			return err == 0;
		}

		/// <summary>
		/// Begins asynchronous detection.
		/// </summary>
		/// <param name="frame">Description of the next input frame to be passed to native detection engine.</param>
		public void Detect(Frame frame)
		{
			// if a detection is already happening, just do nothing
			if (isRunning)
			{
				// A frame arriving while a detection runs is dropped, not queued.
				return;
			}

			// Stored before the task starts because Run reads this.frame on the worker thread.
			this.frame = frame;
			isDone = false;
			isRunning = true;

			token = mTokenSource.Token;
			// Passing the token to StartNew as well means a cancelled token stops the task before
			// Run starts. A task that is cancelled or throws never reaches the end of Run, so the
			// continuation clears isRunning for it.
			Task.Factory.StartNew(() => Run(token), token).ContinueWith(t => isRunning = false, TaskContinuationOptions.NotOnRanToCompletion);
		}

		/// <summary>
		/// Abort a detection in progress.
		/// </summary>
		public void Abort()
		{
			if (isRunning)
			{
				mTokenSource.Cancel();
				// the next Detect takes a fresh token
				mTokenSource = new CancellationTokenSource();
			}
		}

		/// <summary>
		/// Called by the game engine to handle what needs to be done after a detection has finished.
		/// In the case of Unity, it disables motion paths for some time, depending on the headset's motion.
		/// </summary>
		public bool Update()
		{
			// Example: at 0.6 rad/s motion paths are disabled at once; they come back only when
			// the rate is under 0.5 and more than 0.2 s have passed since it was last above 0.5.
			// Exactly 0.5 changes nothing.
			float headMotion = Input.gyro.rotationRateUnbiased.magnitude;
			float time = Time.realtimeSinceStartup;

			// disable motion paths if head is moving, to save detection CPU time
			if (motionPathEnabled && headMotion > HEAD_MOTION_LIMIT)
			{
				DisableMotionPathRegistrations();
			}
			else if (headMotion > HEAD_MOTION_LIMIT)
			{
				// head still moving: the delay starts again from now
				motionDisableTime = time;
			}
			else if (!motionPathEnabled && (time - motionDisableTime) > MOTION_DISABLE_DELAY && headMotion < HEAD_MOTION_LIMIT)
			{
				EnableMotionPathRegistrations();
			}

			// Events are triggered here, on the thread calling Update, not on the worker thread.
			if (isDone)
			{
				// handle detection events here
				OnFinished();
			}

			// returns true if a detection is not currently running
			return !(isRunning);
		}

		/// <summary>
		/// Called when a detection has finished. Process events from native detection engine here.
		/// </summary>
		private void OnFinished()
		{
			if (detectionEvents != null)
			{
				// trigger events registered with this class
				triggerEvents(detectionEvents);
				// isDone stays true until the next Detect, so clearing this keeps each result from
				// firing again on later Updates.
				detectionEvents = null;
			}
		}


		/// <summary>
		/// Asynchronous detection task. DO NOT CALL, use Detect instead.
		/// </summary>
		/// <param name="ct">Cancellation token.</param>
		private void Run(CancellationToken ct)
		{
			// Test if cancellation signal was received
			if (ct.IsCancellationRequested)
			{
				Debug.Log("Task was cancelled before it got started.");
				ct.ThrowIfCancellationRequested();
			}

			// run detection on native side
			detectionEvents = AgapiNative.Detect(frame);

			// set detection status at the end
			isDone = true;
			// Cleared last, after detectionEvents and isDone are set, so Detect cannot start a new
			// run before this result is flagged.
			isRunning = false;
		}


		/// <summary>
		/// Helper method converting color to grayscale.
		/// </summary>
		/// <param name="data">Color32 data</param>
		/// <returns>packed Y data</returns>
		public static byte[] Color32ToY(Color32[] data)
		{
			byte[] pixel = new byte[data.Length];
			for(var i = 0; i < data.Length; ++i)
			{
				Color32 color = data[i];
				// Weights 1:2:1 then divides by 4: the maximum (255 + 510 + 255) >> 2 = 255 fits a
				// byte; r 100, g 200, b 40 gives 540 >> 2 = 135. Alpha is ignored.
				pixel[i] = (byte)((color.r + (color.g*2) + color.b) >> 2);
			}
			return pixel;
		}

		/// <summary>
		/// Runs detection with the current cancellation token.
		/// </summary>
		private void RunWithToken()
		{
			Run(token);
		}
	}
}
