// Stand-in for the Unity engine's core services that the parts call: the one factory base the
// generated registries derive from, the GC handle bridge, IUnitySerializable, Debug, Application,
// Time, Input.gyro and the WSA toast. Plain: values are held and printed, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace UnityEngine.Internal
{
    /// <summary>The engine's one factory base (a hidden name, kept as is).</summary>
    public abstract class __n0b3ddcca6940037450863792
    {
        public virtual object CreateInstance(UIntPtr ptr)
        {
            return null;
        }

        public virtual unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args)
        {
            return null;
        }
    }
}

namespace WinRTBridge
{
    /// <summary>Objects handed to the native side as GC handles.</summary>
    public static class GCHandledObjects
    {
        public static long ObjectToGCHandle(object obj)
        {
            if (obj == null) return 0;
            return (long)GCHandle.ToIntPtr(GCHandle.Alloc(obj));
        }

        public static long ArrayToGCHandle(Array array)
        {
            return ObjectToGCHandle(array);
        }

        public static object GCHandleToObject(long handle)
        {
            if (handle == 0) return null;
            return GCHandle.FromIntPtr((IntPtr)handle).Target;
        }

        public static object GCHandleToPinnedArrayObject(long handle)
        {
            return GCHandleToObject(handle);
        }

        public static void FreeRetainedGCHandledObject(long handle)
        {
            if (handle != 0) GCHandle.FromIntPtr((IntPtr)handle).Free();
        }
    }
}

namespace UnityEngine
{
    /// <summary>The engine's serialization hooks, called by its serializer.</summary>
    public interface IUnitySerializable
    {
        void Unity_Serialize(int depth, bool cloningObject);
        void Unity_Deserialize(int depth, bool cloningObject);
        void Unity_RemapPPtrs(int depth, bool cloningObject);
        void Unity_NamedSerialize(int depth, bool cloningObject);
        void Unity_NamedDeserialize(int depth, bool cloningObject);
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    /// <summary>Prints to the console and keeps each line, as the engine's log window would.</summary>
    public static class Debug
    {
        public static readonly List<string> Lines = new List<string>();

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (Lines) Lines.Add(text);
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }

        /// <summary>Draws a line in the editor's scene view; there is none here.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    /// <summary>The product name comes from the setting UNITY_PRODUCT_NAME.</summary>
    public static class Application
    {
        public static string productName = Environment.GetEnvironmentVariable("UNITY_PRODUCT_NAME") ?? "Melreren";
    }

    /// <summary>A clock that the frame loop advances by a fixed step, so runs repeat exactly.</summary>
    public static partial class Time
    {
        public static float time;
        public static float deltaTime = 1f / 60f;
        public static float fixedDeltaTime = 0.02f;
        public static float realtimeSinceStartup;
        public static int frameCount;
    }

    public class Gyroscope
    {
        public bool enabled;
        /// <summary>Rotation rate in rad/s; the setting UNITY_GYRO_RATE gives "x,y,z".</summary>
        public Vector3 rotationRateUnbiased = Parse(Environment.GetEnvironmentVariable("UNITY_GYRO_RATE"));

        static Vector3 Parse(string text)
        {
            if (string.IsNullOrEmpty(text)) return Vector3.zero;
            string[] p = text.Split(',');
            var c = System.Globalization.CultureInfo.InvariantCulture;
            return new Vector3(float.Parse(p[0], c), float.Parse(p[1], c), float.Parse(p[2], c));
        }
    }

    public static partial class Input
    {
        public static readonly Gyroscope gyro = new Gyroscope();
    }
}

namespace UnityEngine.WSA
{
    /// <summary>A toast notification; Show prints it and keeps it in Shown.</summary>
    public class Toast
    {
        public static readonly List<string> Shown = new List<string>();
        readonly string text;

        Toast(string text) { this.text = text; }

        public static Toast Create(string image, string text)
        {
            return new Toast(text);
        }

        public void Show()
        {
            lock (Shown) Shown.Add(text);
            Console.WriteLine("[toast] " + text);
        }
    }
}
