/*
 * Tests the depth-sensor path by writing 16-bit PGM frames into a temporary folder that the native
 * sensor library reads through HOLOSENSORS_DIR, then driving the engine and checking what comes
 * out. The constructor resets the engine and sets the folder variables, and Dispose stops the
 * grabber, waits for pending detection and undoes all of it, so each test starts clean. The tests
 * cover the shown texture and the hand pose reaching listeners, frames saved to the picture
 * folder, the grabber's init, play, fetch and copy rules, and the type registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Path = System.IO.Path;
using Melreren;
using UnityEngine;
using Xunit;

/// <summary>The depth sensor: SensorsManager (013) and SensorFrameGrabber (012) on the libholosensors stand-in.</summary>
public class SensorTests : IDisposable
{
    const int W = 64, H = 48;
    /// <summary>
    /// xUnit builds a new instance for each test, so the Guid gives every test its own folder tree,
    /// deleted in Dispose.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), "sensor-tests-" + Guid.NewGuid().ToString("N"));
    readonly string frames;

    // The native stand-in reads its folder setting from the process environment, which
    // Environment.SetEnvironmentVariable leaves unchanged on Linux.
    [DllImport("libc")] static extern int setenv(string name, string value, int overwrite);
    [DllImport("libc")] static extern int unsetenv(string name);

    public SensorTests()
    {
        Engine.Reset();
        frames = Directory.CreateDirectory(Path.Combine(root, "frames")).FullName;
        setenv("HOLOSENSORS_DIR", frames, 1);
        Environment.SetEnvironmentVariable("UNITY_PICTURES_DIR", root);
    }

    public void Dispose()
    {
        // Stop comes first so no new frame starts a detection while the loop below waits for the
        // current one.
        SensorFrameGrabber.Instance.Stop();
        // The SDK's detection runs on its worker thread: let it finish before the next test.
        while (!UnityAgapi.Instance.Update()) Thread.Sleep(1);
        Engine.Reset();
        unsetenv("HOLOSENSORS_DIR");
        Environment.SetEnvironmentVariable("UNITY_PICTURES_DIR", null);
        Environment.SetEnvironmentVariable("HOST_SENSOR_ID", null);
        Directory.Delete(root, true);
    }

    /// <summary>A depth frame's samples: 0x0100 with a 12 x 12 square of the given depth at x, y.</summary>
    static ushort[] Depth(int x, int y, ushort value)
    {
        // The background of 0x0100 differs from the square's value, so a test can tell where the
        // square is and whether the bytes were swapped.
        ushort[] samples = Enumerable.Repeat((ushort)0x0100, W * H).ToArray();
        for (int row = y; row < y + 12; row++)
            for (int column = x; column < x + 12; column++)
                samples[row * W + column] = value;
        return samples;
    }

    /// <summary>The PGM body: each sample most significant byte first.</summary>
    static byte[] BigEndian(ushort[] samples) { return samples.SelectMany(s => new[] { (byte)(s >> 8), (byte)s }).ToArray(); }

    /// <summary>
    /// This gives the samples in the machine's byte order, which is how the texture and the
    /// grabber's 16-bit copy hold them; BigEndian gives the file's order.
    /// </summary>
    static byte[] HostOrder(ushort[] samples) { return samples.SelectMany(BitConverter.GetBytes).ToArray(); }

    void Write(string name, ushort[] samples)
    {
        // A maxval of 65535 makes each sample two bytes, stored most significant byte first as PGM
        // requires.
        byte[] header = Encoding.ASCII.GetBytes("P5\n" + W + " " + H + "\n65535\n");
        File.WriteAllBytes(Path.Combine(frames, name), header.Concat(BigEndian(samples)).ToArray());
    }

    static void StepUntil(Func<bool> done)
    {
        // This gives up after 5000 steps of at least 1 ms each, and the final assert turns that
        // timeout into a failure.
        for (int i = 0; i < 5000 && !done(); i++)
        {
            Engine.Step();
            Thread.Sleep(1);
        }
        Assert.True(done());
    }

    [Fact]
    public void HostWithTheSensorShowsItsFramesAndTheirHandsReachGameLogic()
    {
        ushort[] hand = Depth(8, 4, 0xF000);
        Write("depth.pgm", hand);
        Environment.SetEnvironmentVariable("HOST_SENSOR_ID", "1");
        var events = new List<PoseEvent>();
        Agapi.OnPoseEventHandler listen = (e, isNew) => events.Add(e);
        UnityAgapi.Instance.onPoseEvent += listen;
        try
        {
            Host.Scene.Build();
            Engine.Step();
            Transform camera = Camera.main.transform;
            // The pose object appears under the camera only once a frame has been grabbed and a
            // hand detected, so reaching it means the events list has been filled.
            StepUntil(() => camera.Find("PhysicalPose(Clone)") != null);
        }
        finally { UnityAgapi.Instance.onPoseEvent -= listen; }
        Texture2D shown = (Texture2D)Camera.main.transform.Find("Sensor/SensorImage").GetComponent<UnityEngine.UI.RawImage>().texture;
        Assert.Equal((W, H, TextureFormat.R16), (shown.width, shown.height, shown.format));
        // The file holds big-endian samples and the texture holds them in host order, so this
        // checks that the bytes were swapped for display.
        Assert.Equal(HostOrder(hand), shown.GetRawTextureData());
        // Placed at 0.5 m from the field of view given in radians (62 degrees wide).
        float centre = (8 + 6) / (float)W;
        // Worked value: centre = 14 / 64 = 0.21875, so 2 * centre - 1 = -0.5625, and 500 *
        // tan(31°) * -0.5625 is about -169.0.
        Assert.Equal(500 * Math.Tan(31 * Math.PI / 180) * (2 * centre - 1), events[0].absoluteCamera.centerX, 1);
    }

    [Fact]
    public void SavedFramesAre16BitPgmsOfTheirPixelsInTheCameraRoll()
    {
        ushort[][] depths = { Depth(8, 4, 0xF000), Depth(40, 20, 0xC123) };
        Write("a.pgm", depths[0]);
        Write("b.pgm", depths[1]);
        SensorsManager sensors = new GameObject("Sensor").AddComponent<SensorsManager>();
        sensors.debugSaveFrames = true;
        string roll = Path.Combine(root, "Camera Roll");
        // Setting debugSaveFrames makes the manager write each frame under UNITY_PICTURES_DIR,
        // which the constructor pointed at root.
        StepUntil(() => Directory.Exists(roll) && Directory.GetFiles(roll).Length >= 2);
        foreach (string file in Directory.GetFiles(roll))
        {
            ulong timestamp = ulong.Parse(Path.GetFileNameWithoutExtension(file).Substring("raw_64x48_".Length));
            Assert.Equal(0ul, timestamp % 33333);
            // The stand-in serves the two files in turn, the n-th frame at n * 33333 us.
            ushort[] depth = depths[(timestamp / 33333 - 1) % 2];
            byte[] header = Encoding.ASCII.GetBytes("P5\n64 48\n65535\n");
            Assert.Equal(header.Concat(BigEndian(depth)).ToArray(), File.ReadAllBytes(file));
        }
    }

    [Fact]
    public void GrabberInitsPlaysFetchesOnceARead()
    {
        SensorFrameGrabber grabber = SensorFrameGrabber.Instance;
        grabber.Stop();
        grabber.Init(0);
        Assert.False(grabber.isInit);
        grabber.Init(1); // the folder holds no frames yet: the native init refuses
        Assert.False(grabber.isInit);
        grabber.Play();
        // Play without a successful Init leaves the grabber stopped and reports no frame.
        Assert.False(grabber.isPlaying);
        Assert.False(grabber.didUpdateThisFrame);

        ushort[][] depths = { Depth(0, 0, 1), Depth(12, 0, 2), Depth(24, 0, 3) };
        for (int i = 0; i < 3; i++) Write("f" + i + ".pgm", depths[i]);
        grabber.Init(2);
        grabber.Play();
        Assert.True(grabber.isInit && grabber.isPlaying);
        // Without managed buffers the frame is read only through the direct pointer; it is the
        // first frame, at 33333 us.
        grabber.disableManagedBuffers();
        Assert.True(grabber.didUpdateThisFrame);
        Assert.Equal((64u, 48u, 33333ul), (grabber.width, grabber.height, grabber.timestamp));
        short[] direct = new short[W * H];
        Marshal.Copy(grabber.GetDirectFrameBuffer(), direct, 0, direct.Length);
        Assert.Equal(depths[0], direct.Select(s => (ushort)s));

        grabber.GetGray16(); // turns copying on from the next fetch
        Assert.True(grabber.didUpdateThisFrame);
        Assert.Equal(66666ul, grabber.timestamp);
        // Two frames 33333 us apart give 1e6 / 33333, which is 30 to two decimals.
        Assert.Equal(30f, grabber.FPS, 2);
        Assert.Equal(HostOrder(depths[1]), grabber.GetGray16());
        // The 8-bit image takes the even-indexed bytes of the host-order 16-bit data.
        Assert.Equal(HostOrder(depths[1]).Where((b, i) => i % 2 == 0), grabber.GetGray8());

        grabber.disableManagedBuffers();
        Assert.True(grabber.didUpdateThisFrame);
        // The third frame was fetched but not copied, so the managed buffer still holds the second
        // frame's bytes.
        Assert.Equal(HostOrder(depths[1]), grabber.GetGray16()); // the third frame was not copied

        grabber.Stop();
        Assert.False(grabber.isPlaying);
        Assert.False(grabber.didUpdateThisFrame);

        // A sensor of a higher resolution: the copy takes the new frame's length.
        foreach (string file in Directory.GetFiles(frames)) File.Delete(file);
        File.WriteAllBytes(Path.Combine(frames, "big.pgm"), Encoding.ASCII.GetBytes("P5\n80 60\n255\n").Concat(new byte[80 * 60]).ToArray());
        grabber.Init(3);
        grabber.Play();
        Assert.True(grabber.didUpdateThisFrame);
        // An 8-bit 80 x 60 frame still gives two bytes a pixel, 9600 in all, so the buffer grows
        // to the new size.
        Assert.Equal(80 * 60 * 2, grabber.GetGray16().Length);
        grabber.Stop();
    }

    [Fact]
    public void RegistryMakesTheFilterAndTheGrabber()
    {
        foreach ((int id, string made) in new[] { (80, "EvenIndexFilter"), (81, "SensorFrameGrabber") })
        {
            GCHandle handle = GCHandle.FromIntPtr(UnityEngine.Internal.UnityTypeRegistry.GetUnityType(id));
            var activator = (UnityEngine.Internal.__n0b3ddcca6940037450863792)handle.Target;
            // The handle is freed once its target has been read, and the activator stays reachable
            // through the local variable.
            handle.Free();
            Assert.Equal(made, activator.CreateInstance(UIntPtr.Zero).GetType().Name);
        }
        // An id with no registered type gives a zero pointer.
        Assert.Equal(IntPtr.Zero, UnityEngine.Internal.UnityTypeRegistry.GetUnityType(82));
    }
}
