/*
 * Pulls frames from a sensor frame grabber on each engine update, shows them on an optional
 * RawImage, and passes them to the UnityAgapi detector with the configured field of view and fixed
 * LICC and NICC arrays. Awake initializes the grabber with sensorId. Start resolves the save
 * folder when frame saving is on, keeps the screen awake and starts playback. Update then consumes
 * a frame only when the grabber reports new data. When debugSaveFrames is set, each frame given to
 * the detector is also written as a 16-bit binary PGM file named by its size and timestamp.
 */
using System.Text;
using System.IO;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.WSA;
using Melreren;
using Windows.Storage;
using Windows.UI.Xaml.Media.Imaging;

public class SensorsManager : MonoBehaviour
{
		[Tooltip("Sensor ID (default: 1, for short_throw_depth")]	public int sensorId = 1;

        /* For the moment, FOV still need to be set manually for each sensor type */
        [HeaderAttribute("Known FOV")]
        [Tooltip("Horizontal field of view in degrees")]        
        public float webcamFovHorizontal;
        [Tooltip("Vertical field of view in degrees")]
        public float webcamFovVertical;

		
		/// <summary>
		/// Read from SensorFrameGrabber.Instance when the component is constructed; Awake and Start
		/// both act on this reference.
		/// </summary>
		protected SensorFrameGrabber sensorHandler = SensorFrameGrabber.Instance;
		/// <summary>
		/// Assigned by reference into every detector frame in Update, so the same array objects are
		/// handed over each time.
		/// </summary>
		protected double[] sensorLICC = new double[] { 199.109, 203.048, 222.035, 223.8 };
		protected double[] sensorNICC = new double[] { 
            -0.2431, -0.2373, -0.0053, 0.0374, 
			-0.1036, 1.5779, -0.1189, 3.3588, 
			-0.2722, 0.0765, -0.001, -0.0038, 
			-0.1024, 1.7886, 0.0393, -0.4691
		};
        
        public RawImage sensor_image;

        /// <summary>
        /// Created on the first new frame while sensor_image is set, then refilled in place for
        /// every later frame.
        /// </summary>
        protected Texture2D frameTexture2D;
        
        protected UnityAgapi agapi;


        [HeaderAttribute("Advanced settings")]
        
        [Tooltip("Timestamp debug")]
        public bool debugMessages = false;
        public bool debugFPS = false;
        public bool debugSaveFrames = false;
        [Tooltip("Prevent screen to go dim")]
        public bool preventScreenToSleep = true;


        /// <summary>
        /// Folder for saved frames, set in Start only when debugSaveFrames is on, and read by
        /// SaveFrame.
        /// </summary>
        protected string dName;

        void Reset()
        {
            sensor_image = GetComponentInChildren<RawImage>();
        }

        void Awake()
        {
            print("Awake called...");
			// Done in Awake so the grabber is set up before Start calls Play on it.
			sensorHandler.Init(sensorId);

            sensorHandler.debugMessages = debugMessages;
        }


        // Use this for initialization
        void Start()
        {
            agapi = UnityAgapi.Instance;
            
            if (debugSaveFrames)
            {
                // StartNew with an async lambda returns a task whose result is the inner task, so
                // both are waited on below; this blocks Start until the Pictures library path has
                // been read.
                Task<Task> fOut = Task.Factory.StartNew(async () =>
                {
                    var library = await StorageLibrary.GetLibraryAsync(KnownLibraryId.Pictures);
                    dName = library.SaveFolder.Path;
				});
				fOut.Wait();
                fOut.Result.Wait();
                Debug.Log("StorageLibrary.Path     = " + dName);
                // The library path is only logged; the camera roll path replaces it and is where
                // SaveFrame writes.
                dName = KnownFolders.CameraRoll.Path; 

                Debug.Log("KnownFolders.CameraRoll = " + KnownFolders.CameraRoll.Path);
                Debug.Log("KnownFolders.PicturesLibrary = " + KnownFolders.PicturesLibrary.Path);
            }

            if (preventScreenToSleep)
            {
                Debug.Log("Screen set to never sleep");
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
            }
            
            // Play is called only when the grabber is not already playing.
            if (!sensorHandler.isPlaying)
            {
                sensorHandler.Play();
            }
        }

        private void Stop()
        {
            // Stop is called only when the grabber is playing.
            if (sensorHandler.isPlaying)
            {
                sensorHandler.Stop();
            }
        }


        
        // Update is called once per frame
        void Update()
        {
            // The display and detection steps below run only on frames where the grabber reports
            // new data; otherwise at most the FPS message is printed.
            if (sensorHandler.didUpdateThisFrame)
            {
                if (debugFPS)
                {
                    print("We have new frame: [" +
                            sensorHandler.width + " x " +
                            sensorHandler.height +
                            "] FPS: " + sensorHandler.FPS
                    );
                }

                // Create the texture only if it is the first time
                if (frameTexture2D == null && sensor_image != null)
                {
                    frameTexture2D = sensorHandler.GetTexture2D();
                }

                // if we have a render for the image tied to this script, apply the incoming
                // frame directly to it. 
                if (sensor_image != null)
                {
                   

                    sensor_image.texture = frameTexture2D;
                    sensorHandler.ApplyFrame2Texture(frameTexture2D);
                }

                IntPtr data = sensorHandler.GetDirectFrameBuffer();

                // A detector frame is built and passed on only when agapi.Update returns true;
                // otherwise the sensor frame is shown but not analysed.
                if(agapi.Update())
                {                    
                    Melreren.Agapi.Frame frame = new Melreren.Agapi.Frame(
                        sensorHandler.GetDirectFrameBuffer(),
                        (int)sensorHandler.width,
                        (int)sensorHandler.height,
                        2);

                    frame.flipped = false;
                    // Inspector values are in degrees and the frame takes radians, so a 60°
                    // horizontal field becomes about 1.047.
                    frame.FOV[0] = webcamFovHorizontal * Mathf.Deg2Rad;
                    frame.FOV[1] = webcamFovVertical * Mathf.Deg2Rad;
                    frame.LICC = sensorLICC;
                    frame.NICC = sensorNICC;
                    frame.colorFormat = ColorFormat.GRAYSCALE_16BPP;
                    // Also passed to SaveFrame, where it becomes part of the file name.
                    frame.timestamp = sensorHandler.timestamp;

                    agapi.Detect(frame);

                    if (debugSaveFrames)
                    {
                        // The frame was built from the native pointer and holds no managed image,
                        // so its pixels are read from there, most significant byte first as a
                        // 16-bit PGM holds them.
                        byte[] pixels = new byte[frame.stride * frame.height];
                        for (int i = 0; i < pixels.Length; i += 2)
                        {
                            // ReadInt16 returns the sample in the machine's byte order, and the
                            // shifts split it explicitly, so a value of 0x1234 is stored as 0x12
                            // then 0x34.
                            short sample = Marshal.ReadInt16(frame.imagePtr, i);
                            pixels[i] = (byte)(sample >> 8);
                            pixels[i + 1] = (byte)sample;
                        }
                        SaveFrame(pixels, frame.width, frame.height, frame.timestamp);
                    }
                }

                

                

            }
            else
            {
                if (debugFPS)
                {
                    print("NO new      frame: [" +
                            sensorHandler.width + " x " +
                            sensorHandler.height +
                            "]"
                    );
                }
            }

           

        }


        /// <summary>
        /// Writes one frame as a binary PGM: an ASCII header followed by the sample bytes exactly
        /// as given, which the caller has already ordered high byte first.
        /// </summary>
        private void SaveFrame(byte[] bytes, int width, int height, ulong timestamp)
        {
            byte[] output = null;

            string path = dName;

            string imgType = "pgm";

            // A maxval of 65535 makes the PGM use two bytes per sample. For a 512x424 frame the
            // header is P5, then 512 424, then 65535, each followed by a newline.
            string header = string.Format("{0}\n{1} {2}\n{3}\n", "P5", width, height, 65535);
            output = Encoding.ASCII.GetBytes(header);
            Stream outStream = null;

            // For example, this gives raw_512x424_123456.pgm inside dName; FileMode.Create
            // overwrites any file with the same name.
            string fName = System.IO.Path.Combine(path, string.Format("raw_{0}x{1}_{2}.{3}", width, height, timestamp, imgType));
            outStream = new FileStream(fName, FileMode.Create, FileAccess.Write);
            Debug.Log("Writing data to: " + fName);

            try
            {
                if (output != null)
                {
                    outStream.Write(output, 0, output.Length);
                }

                outStream.Write(bytes, 0, bytes.Length);

                outStream.Flush();
            }
            finally
            {
                // Disposed in finally so the file handle is released even when a write throws.
                outStream.Dispose();
            }
            if (debugMessages)
            {
                Debug.Log(string.Format("Wrote screenshot {0} of size {1}", fName, bytes.Length));
            }
        }

        void showToast (string message)
        {
            // Shows a Windows toast with an empty title and the message as its text, then logs the
            // same message.
            Toast.Create("", message).Show();
            Debug.Log(message);
        }

		/// <summary>A value type of this script that the engine makes by default.</summary>
		public struct SensorsDefaultStruct { }

		public SensorsManager() { }
		protected internal SensorsManager(System.UIntPtr ptr) : base(ptr) { }
		protected internal unsafe SensorsManager(System.UIntPtr ptr, long* args) : this() { }
    }
