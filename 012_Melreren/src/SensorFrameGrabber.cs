/*
 * Wraps the native sensor library as a single shared grabber object that starts and stops a sensor
 * stream and exposes its latest frame as a native pointer, managed byte arrays or textures. The
 * expected call order is Init, then Play, then polling didUpdateThisFrame once per update, then
 * reading the frame getters. didUpdateThisFrame is the only place frame data, size and timestamps
 * change. It copies pixels into a reused managed array only after a managed getter has switched
 * copying on. Static handle-based entry points and activators let outside code create objects and
 * call each member through GC handles.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using UnityEngine;
using System.Linq;

namespace Melreren {
    public sealed partial class SensorFrameGrabber {
        /// <summary>
        /// The explicit static constructor below keeps the type from being marked beforefieldinit,
        /// so this instance is created on first use of the type rather than at an unspecified
        /// earlier time.
        /// </summary>
        protected static readonly SensorFrameGrabber instance = new SensorFrameGrabber ();
        protected bool _isInit = false;
        protected bool _isPlaying = false;

        protected uint _width = 0;
        protected uint _height = 0;
        /// <summary>
        /// Static, so it is shared by every object of this class, including ones made by the
        /// activators; Init changes it only on success.
        /// </summary>
        protected static int _sensorId = 1;

        // Internal shared buffer variables
        protected bool _pool_frame_managed = false;
        protected byte []_pool_frameArray;
        /// <summary>
        /// Native pointer returned by the most recent frame pull; it is replaced, not freed, on
        /// each new frame.
        /// </summary>
        protected IntPtr _pool_frame = IntPtr.Zero;
        /// <summary>
        /// Byte length reported by the native pull; it sizes the managed copy and the Marshal.Copy
        /// count.
        /// </summary>
        protected uint _pool_frame_len = 0;
        protected uint _pool_frame_format = 0;
        protected ulong _pool_frame_timestamp = 0;
        /// <summary>
        /// Timestamp of the frame before the current one; FPS reads 0 while this is still 0.
        /// </summary>
        protected ulong _pool_frame_timestamp_old = 0;
        protected byte []_pool_byte8 = null;
        protected Texture2D _pool_texture2D = null;
        public bool debugMessages = false;

        [DllImport ("libholosensors")]
        static extern int augusensors_init (int sensorId);

        [DllImport ("libholosensors")]
        static extern int augusensors_start ();

        [DllImport ("libholosensors")]
        static extern int augusensors_stop ();

        [DllImport("libholosensors")]
        static extern int augusensors_is_updated_frame();

        [DllImport("libholosensors")]
        static extern int augusensors_get_frame_size (ref uint width, ref uint height);

        [DllImport ("libholosensors")]
        static extern IntPtr //char pointer
        augusensors_get_frame_byteArray (ref uint PixelWidth, ref uint PixelHeight, ref uint bytePtrLength, ref uint pixelFormat, ref ulong timestamp);

        static SensorFrameGrabber () {
        }

        private SensorFrameGrabber () {
        }

        /// <summary>
        /// Used by SensorFrameGrabberActivator.CreateInstance; it builds a separate object whose
        /// instance fields start at their defaults and are not shared with Instance.
        /// </summary>
        internal SensorFrameGrabber (UIntPtr ptr) {
        }

        /// <summary>
        /// Chains to the private constructor, so both activator paths build a fresh object the same
        /// way.
        /// </summary>
        internal unsafe SensorFrameGrabber (UIntPtr ptr, long* args) : this () {
        }

        /// <summary>
        /// Grabs the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static SensorFrameGrabber Instance {
            get {
                return instance;
            }
        }

        /// <summary>
        /// Init the specified sensorId.
        /// Expect sensosIds:
        /// - Wifi is 0
        /// - Experimental sensor streams are above 0
        /// </summary>
        /// <param name="sensorId">sensorId</param>
        public void Init (int sensorId) {
            // For the case of OLU Streams
            if (sensorId == 0) {
                Debug.Log ("We only support Experimental Sensor Streams...");
                _isInit = false;
                _isPlaying = false;
                Debug.LogError ("Use only Sensor Streming for sensorId (>0");
                return;
            }

            //We can support additional sensors:
            if (augusensors_init (sensorId) != 0) {
                _isInit = false;
                _isPlaying = false;
                return;
            }

            _sensorId = sensorId;
            _isInit = true;
            Debug.Log ("Init was called for sensorId: " + _sensorId);
        }

        /// <summary>
        /// Play this instance.
        /// </summary>
        public void Play () {
            // The log line is written even when the call then returns early.
            Debug.Log ("Play called...");
            if (_isPlaying) {
                return;
            }

            if (!_isInit) {
                Debug.Log ("Sensors not initialized...");
                return;
            }

            // A nonzero native result is treated as failure and leaves _isPlaying false, so a
            // later Play retries the native start.
            if (augusensors_start () != 0) {
                Debug.Log ("Sensors are not able to stream...");
                return;
            }

            _isPlaying = true;
        }

        /// <summary>
        /// Stop this instance.
        /// </summary>
        public void Stop () {
            if (!_isPlaying) {
                return;
            }

            // On a nonzero result the instance stays marked as playing, so Stop can be called
            // again.
            if (augusensors_stop () != 0) {
                Debug.Log ("Sensors could not be stopped...");
                return;
            }

            _isPlaying = false;
        }

        /// <summary>
        /// Gets the gray16.
        /// </summary>
        /// <returns>The gray16.</returns>
        public byte[] GetGray16 () {
            // Calling this turns on copying, but the array is filled only by the next
            // didUpdateThisFrame that finds a new frame, so the first call returns null unless
            // copying was already on.
            if (!_pool_frame_managed) {
                _pool_frame_managed = true;
            }
            if (_pool_frameArray == null) {
                return null;
            }

            if (debugMessages) {
                Debug.Log ("Returning the frame as bytes: " + _pool_frameArray.Length);
            }
            // The same array object is returned each time and is overwritten in place by later
            // frames of equal length, so callers that need to keep a frame must copy it.
            return _pool_frameArray;
        }

        /// <summary>
        /// Gets the gray8.
        /// </summary>
        /// <returns>The gray8.</returns>
        public byte[] GetGray8 () {
            if (!_pool_frame_managed) {
                _pool_frame_managed = true;
            }

            if (_pool_frameArray == null) {
                return null;
            }

            // This preallocation is replaced on the next line, because ToArray always builds a new
            // array.
            if (_pool_byte8 == null) {
                _pool_byte8 = new byte[_pool_frame_len / 2];
            }

            // Keeps the first byte of every two-byte pair, e.g. a 640×480 frame of 614,400 bytes
            // yields 307,200 bytes; an odd length keeps the last byte as well.
            _pool_byte8 = _pool_frameArray.Where(((i, index) => (index & 1) == 0)).ToArray();
            if (debugMessages) {
                Debug.Log ("Return most significant bit: " + _pool_byte8.Length);
            }
            return _pool_byte8;
        }

        /// <summary>
        /// Gets the frame as native pointer.
        /// </summary>
        /// <returns>The (IntPtr) in memory pointer to the frame.</returns>
        public IntPtr GetDirectFrameBuffer () {
            // The warning is written only when copying is on and debugMessages is set; the pointer
            // is returned either way.
            if (_pool_frame_managed && debugMessages) {
                Debug.LogWarning ("Native buffers are still copied. Disable it by callingdisableManagedBuffers()");
            }
            // Returns IntPtr.Zero until didUpdateThisFrame has pulled a frame.
            return _pool_frame;
        }

        /// <summary>
        /// Gets the texture2D.
        /// </summary>
        /// <returns>The texture2D.</returns>
        public Texture2D GetTexture2D () {
            if (!_pool_frame_managed) {
                _pool_frame_managed = true;
            }

            if (_pool_frameArray == null) {
                return null;
            }

            // Created once from the width and height of the last pulled frame with one 16-bit
            // channel per pixel; later size changes do not recreate it. The pixels are not loaded
            // here, so callers fill it through ApplyFrame2Texture.
            if (_pool_texture2D == null) {
                _pool_texture2D = new Texture2D ((int)_width, (int)_height, TextureFormat.R16, false);
            }
            return _pool_texture2D;
        }

        /// <summary>
        /// Applies the frame2 texture2d.
        /// You can use this function to feed a texture with the latest frame data without allocating additional memory.
        /// </summary>
        /// <param name="tex">The texture to write the frame data to.</param>
        public void ApplyFrame2Texture (Texture2D tex) {
            if (!_pool_frame_managed) {
                _pool_frame_managed = true;
            }

            if (_pool_frameArray == null) {
                return;
            }
            // LoadRawTextureData takes the bytes in the texture's own layout, so tex must match
            // the frame's size and format, e.g. an R16 texture of width×height needs
            // width×height×2 bytes.
            tex.LoadRawTextureData (_pool_frameArray);
            // Apply uploads the loaded bytes to the GPU; without it the texture keeps showing its
            // previous contents.
            tex.Apply ();
        }

        /// <summary>
        /// Gets a value indicating whether Init was called once.
        /// </summary>
        /// <value><c>true</c> if is init; otherwise, <c>false</c>.</value>
        public bool isInit {
            get {
                return _isInit;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is playing.
        /// </summary>
        /// <value><c>true</c> if this instance is playing; otherwise, <c>false</c>.</value>
        public bool isPlaying {
            get {
                return _isPlaying;
            }
        }

        /// <summary>
        /// Gets the FPS estimation.
        /// </summary>
        /// <value>The FP.</value>
        public float FPS {
            get {
                if (_pool_frame_timestamp_old != 0) {
                    // Uses the gap between the last two pulled frames, e.g. timestamps 1,033,333
                    // and 1,000,000 differ by 33,333 and give about 30.0.
                    return 1000000.0f / (_pool_frame_timestamp - _pool_frame_timestamp_old);
                }
                return 0.0f;
            }
        }

        /// <summary>
        /// Gets the timestamp.
        /// </summary>
        /// <value>The timestamp.</value>
        public ulong timestamp {
            get {
                return _pool_frame_timestamp;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance did update this frame.
        /// </summary>
        /// <value><c>true</c> if this instance did update this frame; otherwise, <c>false</c>.</value>
        public bool didUpdateThisFrame {
            // Reading this property pulls the frame, so it has side effects and should be read
            // once per update. A native result of 0 means a new frame is ready.
            get {
                if (augusensors_is_updated_frame () == 0) {
                    if (debugMessages) {
                        Debug.Log ("_pool_frame_managed: " + _pool_frame_managed);
                    }
                    // Saved before the pull so FPS compares two consecutive pulled frames.
                    _pool_frame_timestamp_old = _pool_frame_timestamp;
                    // The native call fills width, height, length, format and timestamp through
                    // the ref arguments and returns the frame pointer.
                    _pool_frame = augusensors_get_frame_byteArray (ref this._width, ref this._height, ref _pool_frame_len, ref _pool_frame_format, ref _pool_frame_timestamp);

                    if (_pool_frame_managed) {
                        // The managed array is allocated from the length of the first copied frame,
                        // and reused for later frames until a frame's length differs.
                        if (_pool_frameArray == null || _pool_frameArray.Length != _pool_frame_len) {
                            _pool_frameArray = new byte[_pool_frame_len];
                        }
                        // Copies exactly _pool_frame_len bytes from the native pointer into the
                        // reused array.
                        Marshal.Copy (_pool_frame, _pool_frameArray, 0, (int)_pool_frame_len);
                    }
                    return true;
                }
                return false;

            }
        }

        /// <summary>
        /// Disables the managed buffers.
        /// By default a managed copy of the buffer is returned. To Access the latest frame data without copying it you have to disable this functionality.
        /// </summary>
        public void disableManagedBuffers () {
            // Later pulls stop refreshing _pool_frameArray, so the managed getters keep returning
            // the last copied frame until a managed getter switches copying on again.
            this._pool_frame_managed = false;
        }

        /// <summary>
        /// Gets the width.
        /// Return the width of the raw frame.
        /// </summary>
        /// <value>The width.</value>
        public uint width {
            get {
                return _width;
            }
        }

        /// <summary>
        /// Gets the height.
        /// Return the height of the raw frame.
        /// </summary>
        /// <value>The height.</value>
        public uint height {
            get {
                return _height;
            }
        }

        [System.Serializable]
        internal sealed partial class EvenIndexFilter {
            /// <summary>
            /// Static delegate field with the same signature as IsEvenIndex.
            /// </summary>
            public static System.Func<byte, int, bool> EvenIndexPredicate;
            public static readonly EvenIndexFilter Singleton = new EvenIndexFilter ();

            public EvenIndexFilter () {
            }

            internal EvenIndexFilter (UIntPtr ptr) {
            }

            internal unsafe EvenIndexFilter (UIntPtr ptr, long* args) : this () {
            }

            /// <summary>
            /// Same even-index test as the lambda in GetGray8: index 0, 2 and 4 pass, while 1 and 3
            /// do not.
            /// </summary>
            internal bool IsEvenIndex (byte i, int index) {
                return (index & 1) == 0;
            }

            /// <summary>
            /// Reads args[0] as a signed byte reinterpreted as byte and the low 32 bits of args[1]
            /// as the index, then returns the boolean result wrapped in a new GC handle.
            /// </summary>
            public static unsafe long IsEvenIndexInterop(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.SensorFrameGrabber.EvenIndexFilter) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).IsEvenIndex((byte) (*(sbyte*) (args)), *(int*) (args + 1))); }
        }

        /// <summary>
        /// Each entry point here resolves the target object from the instance handle and reads
        /// arguments from consecutive 64-bit slots in args. Void members return -1, and results are
        /// returned as new GC handles. The *Native variants ignore instance and call the native
        /// library directly.
        /// </summary>
        public static unsafe long ApplyFrame2TextureInterop(long instance, long* args) { ((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).ApplyFrame2Texture((UnityEngine.Texture2D) WinRTBridge.GCHandledObjects.GCHandleToObject(*args)); return -1L; }
        public static unsafe long InitNative(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(augusensors_init(*(int*) (args))); }
        public static unsafe long IsUpdatedFrameNative(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(augusensors_is_updated_frame()); }
        public static unsafe long StartNative(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(augusensors_start()); }
        public static unsafe long StopNative(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(augusensors_stop()); }
        public static unsafe long DisableManagedBuffersInterop(long instance, long* args) { ((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).disableManagedBuffers(); return -1L; }
        public static unsafe long GetDidUpdateThisFrame(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).didUpdateThisFrame); }
        public static unsafe long GetFps(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).FPS); }
        public static unsafe long GetHeight(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).height); }
        /// <summary>
        /// Ignores the instance argument and hands out a handle to the shared singleton.
        /// </summary>
        public static unsafe long GetInstance(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(Instance); }
        public static unsafe long GetIsInit(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).isInit); }
        public static unsafe long GetIsPlaying(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).isPlaying); }
        public static unsafe long GetTimestamp(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).timestamp); }
        public static unsafe long GetWidth(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).width); }
        public static unsafe long GetGray16Interop(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).GetGray16()); }
        public static unsafe long GetGray8Interop(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).GetGray8()); }
        public static unsafe long GetTexture2DInterop(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).GetTexture2D()); }
        public static unsafe long InitInterop(long instance, long* args) { ((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Init(*(int*) (args)); return -1L; }
        public static unsafe long PlayInterop(long instance, long* args) { ((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Play(); return -1L; }
        public static unsafe long StopInterop(long instance, long* args) { ((Melreren.SensorFrameGrabber) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Stop(); return -1L; }
    }
}


namespace UnityEngine.Internal {

    public static class UnityTypeRegistry {
        /// <summary>
        /// Ids 80 and 81 each return a pointer to a new GC handle for a fresh activator, and any
        /// other id returns IntPtr.Zero. Nothing here frees these handles, so the receiver owns
        /// them.
        /// </summary>
        public static IntPtr GetUnityType(int id) {
            switch (id) {
                case 80: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.EvenIndexFilterActivator()));
                case 81: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.SensorFrameGrabberActivator()));
                default: return IntPtr.Zero;
            }
        }
    }
}

namespace UnityEngine.Internal.Types {

    public sealed class EvenIndexFilterActivator : UnityEngine.Internal.__n0b3ddcca6940037450863792 {
        /// <summary>
        /// Both creation paths build a new filter object from the given pointer; the second also
        /// passes the argument block, which the constructor then ignores.
        /// </summary>
        public override object CreateInstance(UIntPtr ptr) { return new Melreren.SensorFrameGrabber.EvenIndexFilter(ptr); }
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args) { return new Melreren.SensorFrameGrabber.EvenIndexFilter(ptr, args); }
    }
    public sealed class SensorFrameGrabberActivator : UnityEngine.Internal.__n0b3ddcca6940037450863792 {
        /// <summary>
        /// These create new SensorFrameGrabber objects, not the shared Instance, so their init and
        /// playing flags and frame state are kept separately.
        /// </summary>
        public override object CreateInstance(UIntPtr ptr) { return new Melreren.SensorFrameGrabber(ptr); }
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args) { return new Melreren.SensorFrameGrabber(ptr, args); }
    }
}
