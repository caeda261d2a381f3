/*
 * Exercises the gesture SDK directly, with no scene components. It covers licence error messages,
 * registering and unregistering poses, transitions, paths, child poses and panel sets, the angle
 * buckets of item orientations, the pausing of motion paths while the head turns, and the events
 * that synchronous Detect and asynchronous Detect with Update raise for small grey frames. Listen
 * records events and queues their removal in undo. Dispose shows a dark frame on both instances,
 * runs undo, and resets the gyro, the paths and the native state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Melreren;
using UnityEngine;
using Xunit;

/// <summary>The gesture SDK (001_Melreren) on its native stand-in.</summary>
public unsafe class SdkTests : IDisposable
{
    const int W = 64, H = 48;
    readonly List<string> log = new List<string>();
    readonly List<PoseEvent> poses = new List<PoseEvent>();
    readonly List<TransitionEvent> transitions = new List<TransitionEvent>();
    readonly List<PathEvent> paths = new List<PathEvent>();
    /// <summary>
    /// Actions that remove the handlers Listen added; Dispose runs them.
    /// </summary>
    readonly List<Action> undo = new List<Action>();

    public SdkTests() { AgapiNative.UnInit(); }

    public void Dispose()
    {
        // A dark frame loses every tracked hand, so the next test starts with none.
        foreach (Agapi agapi in new Agapi[] { Agapi.Instance, UnityAgapi.Instance })
        {
            // This handler is attached only while the dark frame runs.
            Agapi.OnPoseEventHandler ignore = (e, isNew) => { };
            agapi.onPoseEvent += ignore;
            agapi.Detect(Frame());
            agapi.onPoseEvent -= ignore;
        }
        undo.ForEach(u => u());
        // The motion path test sets the gyro, so it is reset here.
        Input.gyro.rotationRateUnbiased = Vector3.zero;
        UnityAgapi.Instance.UnregisterAllPaths();
        AgapiNative.UnInit();
    }

    /// <summary>A grey frame with 12 x 12 squares given as x, y, grey triples.</summary>
    static Agapi.Frame Frame(params int[] squares)
    {
        // Each square covers 12 pixels from its corner; the square at (4, 4) spans 4 to 15 with
        // its centre at (10, 10).
        var image = new byte[W * H];
        for (int i = 0; i < squares.Length; i += 3)
            for (int y = 0; y < 12; y++)
                for (int x = 0; x < 12; x++)
                    image[(squares[i + 1] + y) * W + squares[i] + x] = (byte)squares[i + 2];
        var frame = new Agapi.Frame(image, W, H);
        frame.FOV[0] = Math.PI / 2;
        frame.FOV[1] = Math.PI / 3;
        return frame;
    }

    static void DetectAsync(Agapi.Frame frame)
    {
        UnityAgapi.Instance.Detect(frame);
        while (!UnityAgapi.Instance.Update()) Thread.Sleep(1);
        UnityAgapi.Instance.Update();
    }

    void Listen(Agapi agapi)
    {
        // Log entries read "new" or "pose", then the pose and the event id.
        Agapi.OnPoseEventHandler pose = (e, isNew) => { poses.Add(e); log.Add((isNew ? "new " : "pose ") + e.pose + " " + e.id); };
        Agapi.OnPoseLostEventHandler lost = e => log.Add("lost " + e.pose + " " + e.id);
        Agapi.OnTransitionEventHandler transition = e => { transitions.Add(e); log.Add("transition"); };
        Agapi.OnPathEventHandler path = e => { paths.Add(e); log.Add("path " + e.pathType); };
        agapi.onPoseEvent += pose;
        agapi.onPoseLostEvent += lost;
        agapi.onTransitionEvent += transition;
        agapi.onPathEvent += path;
        undo.Add(() => { agapi.onPoseEvent -= pose; agapi.onPoseLostEvent -= lost; agapi.onTransitionEvent -= transition; agapi.onPathEvent -= path; });
    }

    static string LicenceMessage(long code)
    {
        long* args = stackalloc long[] { code };
        // The message comes from the exception; null means the code raised none.
        try { UnityAgapi.InvokeCheckLicenseError(0, args); }
        catch (InvalidOperationException e) { return e.Message; }
        return null;
    }

    [Fact]
    public void InitIsRefusedWithTheLicenceMessage()
    {
        var e = Assert.Throws<InvalidOperationException>(() => UnityAgapi.Init("any key"));
        Assert.Equal("License not authorized for this product.", e.Message);
    }

    [Theory]
    [InlineData(1, "Failed to initialize native library.")]
    [InlineData(32, "Invalid system clock.")]
    [InlineData(0x40, "Invalid app name:")]
    [InlineData(0xb0, "Invalid product:")]
    [InlineData(0xc0, "Invalid product version:")]
    [InlineData(0xd0, "Internal memory error.")]
    [InlineData(0xe0, "License not authorized")]
    [InlineData(5, "Failed to initialize native library internally: 5")]
    [InlineData(0x1000, "License has expired on: 1970-01-01 01:08:16.")]
    [InlineData(0x1000 + 12 * 3600, "License has expired on: 1970-01-01 13:08:16.")]
    public void EachLicenceErrorHasItsMessage(long code, string message)
    {
        // Messages are matched by prefix because some append detail. Code 5 gets the generic text
        // with its number. The two expiry codes differ by 12 x 3600, and the time shown moves on
        // by 12 hours.
        Assert.StartsWith(message, LicenceMessage(code));
    }

    [Fact]
    public void PosesTransitionsPathsChildPosesAndPanelSetsRegisterAndUnregister()
    {
        var agapi = Agapi.Instance;
        Assert.True(agapi.RegisterPose(Pose.Pose7));
        Assert.True(agapi.UnregisterPose(Pose.Pose7));
        // A second unregistration returns false; the same holds for the transition, path and panel
        // set below.
        Assert.False(agapi.UnregisterPose(Pose.Pose7));
        Assert.True(agapi.RegisterTransition(Pose.Pose7, Pose.Pose10));
        Assert.True(agapi.UnregisterTransition(Pose.Pose7, Pose.Pose10));
        Assert.False(agapi.UnregisterTransition(Pose.Pose7, Pose.Pose10));
        Assert.True(UnityAgapi.Instance.RegisterPath(Pose.Pose7, Orientation.BOTH, Path.VERTICAL));
        Assert.True(UnityAgapi.Instance.UnregisterPath(Pose.Pose7, Orientation.BOTH, Path.VERTICAL));
        Assert.False(UnityAgapi.Instance.UnregisterPath(Pose.Pose7, Orientation.BOTH, Path.VERTICAL));
        Assert.True(agapi.AddPanelSet(Pose.POSE_X001_FULL, "XVGA_0,20,640,480", "[page1]", 2));
        Assert.True(agapi.RemovePanelSet(Pose.POSE_X001_FULL, "[page1]"));
        Assert.False(agapi.RemovePanelSet(Pose.POSE_X001_FULL, "[page1]"));

        // A DIY parent is registered with its child and dropped with it, or when the child is refused.
        Assert.True(agapi.RegisterChildPose(Pose.Pose38, ItemOrientation.ALL, Pose.CHILD_POSE));
        Assert.True(agapi.UnregisterChildPose(Pose.Pose38, ItemOrientation.ALL, Pose.CHILD_POSE));
        Assert.False(agapi.UnregisterPose(Pose.Pose38, ItemOrientation.ALL));
        Assert.False(agapi.RegisterChildPose(Pose.Pose38, ItemOrientation.ALL, Pose.CHILD_POSE, 0.5f, 0, 0.8f, 1));
        Assert.False(agapi.UnregisterPose(Pose.Pose38, ItemOrientation.ALL));
    }

    [Fact]
    public void ItemOrientationFollowsTheAngleBuckets()
    {
        // The range 10 to 50 spans the horizontal and oblique buckets, so both flags are set. 22.5
        // to 67.4 stays within oblique, and 70 to 90 within vertical. A start below 0, a start
        // above the end, and an end above 90 all throw.
        Assert.Equal(ItemOrientation.HORIZONTAL | ItemOrientation.OBLIQUE, AgapiNative.GetItemOrientation(Orientation.BOTH, 10, 50));
        Assert.Equal(ItemOrientation.OBLIQUE_RIGHT, AgapiNative.GetItemOrientation(Orientation.RIGHT, 22.5f, 67.4f));
        Assert.Equal(ItemOrientation.VERTICAL_LEFT, AgapiNative.GetItemOrientation(Orientation.LEFT, 70, 90));
        Assert.Throws<ArgumentException>(() => AgapiNative.GetItemOrientation(Orientation.BOTH, -1, 10));
        Assert.Throws<ArgumentException>(() => AgapiNative.GetItemOrientation(Orientation.BOTH, 50, 40));
        Assert.Throws<ArgumentException>(() => AgapiNative.GetItemOrientation(Orientation.BOTH, 0, 91));
    }

    [Fact]
    public void MotionPathsPauseWhileTheHeadMovesAndKeepTheirCount()
    {
        var agapi = UnityAgapi.Instance;
        Listen(agapi);
        Assert.True(agapi.RegisterPath(Pose.MotionPath, Orientation.BOTH, Path.HORIZONTAL));
        // The path is registered twice and the count keeps both, so it takes two unregistrations
        // before a third one fails.
        Assert.True(agapi.RegisterPath(Pose.MotionPath, Orientation.BOTH, Path.HORIZONTAL));
        DetectAsync(Frame(4, 10, 200));
        // The square moving from x 4 to 12 gives one path event, even with two registrations.
        DetectAsync(Frame(12, 10, 200));
        Assert.Single(paths);

        // A nonzero rotation rate counts as head motion, and the next Update pauses motion paths.
        Input.gyro.rotationRateUnbiased = new Vector3(1, 0, 0);
        agapi.Update();
        // One registration remains.
        Assert.True(agapi.UnregisterPath(Pose.MotionPath, Orientation.BOTH, Path.HORIZONTAL));
        // Held fast past the delay, then slowed: the delay runs from the last fast motion.
        Time.realtimeSinceStartup += 1;
        agapi.Update();
        Input.gyro.rotationRateUnbiased = Vector3.zero;
        agapi.Update();
        DetectAsync(Frame(4, 10, 200));
        DetectAsync(Frame(12, 10, 200));
        // Still paused: the delay counts from the Update at the later time, not from the first
        // fast one.
        Assert.Single(paths);

        // One second after the slowdown, motion paths resume.
        Time.realtimeSinceStartup += 1;
        agapi.Update();
        DetectAsync(Frame(4, 10, 200));
        DetectAsync(Frame(12, 10, 200));
        Assert.Equal(2, paths.Count);
        Assert.True(agapi.UnregisterPath(Pose.MotionPath, Orientation.BOTH, Path.HORIZONTAL));
        Assert.False(agapi.UnregisterPath(Pose.MotionPath, Orientation.BOTH, Path.HORIZONTAL));
    }

    [Fact]
    public void DetectRaisesPoseEventsThenLostOnes()
    {
        var agapi = Agapi.Instance;
        Listen(agapi);
        Assert.True(agapi.RegisterPose(Pose.Pose7, Orientation.BOTH, 0, 90));
        Assert.True(agapi.RegisterPose(Pose.Pose10, Orientation.BOTH, 0, 90));
        // The grey 150 square at (4, 4) is Pose7 and the grey 250 square at (40, 20) is Pose10,
        // with ids 1 and 2.
        agapi.Detect(Frame(4, 4, 150, 40, 20, 250));
        agapi.Detect(Frame(4, 4, 150, 40, 20, 250));
        // Pose10 stays put. Pose7 now appears at (4, 30), and the log shows id 1 lost and a new id
        // 3.
        agapi.Detect(Frame(40, 20, 250, 4, 30, 150));
        agapi.Detect(new Agapi.Frame(new byte[0], W, H)); // an empty image raises nothing
        Assert.Equal(new[] { "new Pose7 1", "new Pose10 2", "pose Pose7 1", "pose Pose10 2",
                             "lost Pose7 1", "pose Pose10 2", "new Pose7 3" }, log);
        // The Pose7 square's centre x of 10 is left of 32, so it is LEFT; the Pose10 square at 46
        // is RIGHT.
        Assert.Equal(Orientation.LEFT, poses[0].orientation);
        Assert.Equal(Orientation.RIGHT, poses[1].orientation);
    }

    [Fact]
    public void DetectAsyncRaisesTransitionAndPathEventsOnUpdate()
    {
        var agapi = UnityAgapi.Instance;
        Listen(agapi);
        Assert.True(agapi.RegisterTransition(Pose.Pose7, Orientation.BOTH, 0, 90, Pose.Pose10, Orientation.BOTH, 0, 90));
        Assert.True(agapi.RegisterPath(Pose.Pose10, Orientation.BOTH, 0, 90, Path.HORIZONTAL));
        // Same place, grey 150 and then 250: id 1 continues as Pose10 ("pose", not "new") and the
        // transition fires. Moving from x 10 to 20 raises the horizontal path.
        DetectAsync(Frame(10, 10, 150));
        DetectAsync(Frame(10, 10, 250));
        DetectAsync(Frame(20, 10, 250));
        Assert.Equal(new[] { "new Pose7 1", "pose Pose10 1", "transition", "pose Pose10 1", "path HORIZONTAL" }, log);
        Assert.True(transitions[0].Equals(Pose.Pose7, Orientation.LEFT, 45, Pose.Pose10, Orientation.LEFT, 45));
        Assert.False(transitions[0].Equals(Pose.Pose10, Pose.Pose7));
        Assert.StartsWith("TransitionEvent[in=PoseEvent[id=1, pose=Pose7", transitions[0].ToString());
        Assert.True(paths[0].Equals(Pose.Pose10, Orientation.BOTH, 0, 90, Path.HORIZONTAL));
        Assert.False(paths[0].Equals(Pose.Pose10, Path.VERTICAL));
        // The move was to the right, so the first motion component is positive.
        Assert.True(paths[0].pathMotion[0] > 0);
        Assert.StartsWith("PathEvent[path=HORIZONTAL", paths[0].ToString());

        // A detection aborted at once leaves the next one free to run.
        log.Clear();
        // The frame at x 20 is aborted right after Detect, and the frame at x 30 runs. Each wait
        // is limited to about 2000 ms.
        for (int x = 20; x <= 30; x += 10)
        {
            agapi.Detect(Frame(x, 10, 250));
            if (x == 20) agapi.Abort();
            for (int i = 0; i < 2000 && !agapi.Update(); i++) Thread.Sleep(1);
        }
        agapi.Update();
        Assert.Contains("path HORIZONTAL", log);
    }

    [Fact]
    public void ChildPosesAreLinkedToTheirParents()
    {
        var agapi = Agapi.Instance;
        Listen(agapi);
        // The four values place the child relative to its parent; as the last assert shows, the
        // first 0.5 puts the child's left edge at the parent's horizontal centre.
        Assert.True(agapi.RegisterChildPose(Pose.Pose8, ItemOrientation.ALL, Pose.CHILD_POSE, 0.5f, 0.5f, 0.5f, 0.5f));
        agapi.Detect(Frame(4, 4, 200));
        Assert.Equal(new[] { "new Pose8 1", "new CHILD_POSE 2" }, log);
        // The parent's childEvents holds the very same child event object.
        Assert.Same(poses[1], Assert.Single(poses[0].childEvents));
        Assert.Equal(1u, poses[1].parentId);
        Assert.Equal(poses[0].relativeImage.centerX, poses[1].relativeImage.left, 4);
    }

    [Fact]
    public void PoseEventsCompareAndGiveTheirPlace()
    {
        var agapi = Agapi.Instance;
        Listen(agapi);
        agapi.RegisterPose(Pose.Pose7, Orientation.BOTH, 0, 90);
        agapi.Detect(Frame(4, 4, 200));
        PoseEvent e = poses[0];
        // Equals accepts the range 0 to 90 or the exact LEFT angle 45. It rejects RIGHT, the range
        // 0 to 30, and Pose10.
        Assert.True(e.Equals(Pose.Pose7, Orientation.BOTH, 0, 90) && e.Equals(Pose.Pose7, Orientation.LEFT, 45));
        Assert.False(e.Equals(Pose.Pose7, Orientation.RIGHT) || e.Equals(Pose.Pose7, Orientation.LEFT, 0, 30) || e.Equals(Pose.Pose10));
        Assert.StartsWith("PoseEvent[id=1, pose=Pose7, parent=0 orientation=LEFT, angle=45, relativeImage=Rect3dF[", e.ToString());
        float[] edges = { e.relativeImage.left, e.relativeImage.top, e.relativeImage.right, e.relativeImage.bottom };
        // The edges are fractions of the width and height of the square spanning 4 to 16.
        float[] expected = { 4f / W, 4f / H, 16f / W, 16f / H };
        for (int i = 0; i < 4; i++) Assert.Equal(expected[i], edges[i], 4);
        // Upper left of a 90 x 60 degree view, at the stand-in's 0.5 m: left, up and ahead.
        Vector3 position = e.GetPosition();
        Assert.Equal(-0.34375f, position.x, 4);
        // The centre row is 10, so y = tan 30° x 0.5 x (1 - 20/48).
        Assert.Equal(0.5f * (float)Math.Tan(Math.PI / 6) * (1 - 20f / 48), position.y, 4);
        Assert.Equal(0.5f, position.z, 4);
        Quaternion rotation = e.GetRotation();
        // sin(π/8) and cos(π/8) are the half-angle terms of a 45 degree turn about z.
        Assert.Equal((float)Math.Sin(Math.PI / 8), rotation.z, 4);
        Assert.Equal((float)Math.Cos(Math.PI / 8), rotation.w, 4);
        // The expected values fit (R + 2G + B) / 4: (100 + 400 + 40) / 4 = 135 and (255 + 510 +
        // 255) / 4 = 255.
        Assert.Equal(new byte[] { 135, 255 }, UnityAgapi.Color32ToY(new[] { new Color32(100, 200, 40, 0), new Color32(255, 255, 255, 255) }));
    }

    [Fact]
    public void DetectReadsPaddedSixteenBitRows()
    {
        var agapi = Agapi.Instance;
        Listen(agapi);
        agapi.RegisterPose(Pose.Pose7, Orientation.BOTH, 0, 90);
        // Two bytes per pixel plus 8 bytes of padding give 136 bytes per row, so rows are
        // addressed by stride, not width.
        int stride = 2 * W + 8;
        var image = new byte[stride * H];
        for (int y = 30; y < 42; y++)
            for (int x = 40; x < 52; x++)
                image[y * stride + 2 * x + 1] = 200;
        agapi.Detect(new Agapi.Frame(image, W, H) { stride = stride, colorFormat = ColorFormat.GRAYSCALE_16BPP });
        Assert.Equal(46f / W, Assert.Single(poses).relativeImage.centerX, 4);
        Assert.Equal(36f / H, poses[0].relativeImage.centerY, 4);
    }

    [Fact]
    public void SettingsCallsAreAccepted()
    {
        var agapi = Agapi.Instance;
        Assert.True(agapi.SetSensitivity(60));
        // 60 is accepted and 101 refused.
        Assert.False(agapi.SetSensitivity(101));
        Assert.True(agapi.SetTracking(true));
        Assert.True(agapi.SetMultiThreading(true));
        Assert.True(agapi.SetDetectBothHands(Pose.Pose7, true));
        Assert.True(agapi.SetFiltering(true));
        agapi.SetFilteringFactor(0.5f);
        agapi.SetSearchSizeFactor(2f);
    }

    [Fact]
    public void TypeRegistryMakesTheFactoriesOfItsIds()
    {
        // Other parts hold a UnityTypeFactory of the same name, so this part's is found in its assembly.
        var getUnityType = typeof(Agapi).Assembly.GetType("UnityEngine.Internal.UnityTypeFactory").GetMethod("GetUnityType");
        var made = new Dictionary<int, Type>();
        int factories = 0;
        for (int id = 44; id <= 80; id++)
        {
            // A zero pointer means the id has no factory. Otherwise the pointer is a GC handle to
            // one.
            var pointer = (IntPtr)getUnityType.Invoke(null, new object[] { id });
            if (pointer == IntPtr.Zero) continue;
            factories++;
            GCHandle handle = GCHandle.FromIntPtr(pointer);
            var factory = (UnityEngine.Internal.__n0b3ddcca6940037450863792)handle.Target;
            // The handle is freed once its target is held in the local.
            handle.Free();
            object instance = factory.CreateInstanceAndInvokeDefaultConstructor(UIntPtr.Zero, null);
            if (instance != null) made[id] = instance.GetType();
            else Assert.Null(factory.CreateInstance(UIntPtr.Zero));
        }
        Assert.Equal(35, factories); // ids 45 to 79, none for 44 or 80
        // Only these ids produce instances; the other factories give null.
        Assert.Equal(new Dictionary<int, Type> {
            [45] = typeof(Agapi.Frame), [50] = typeof(AgapiNative.Event), [51] = typeof(AgapiNative.EventList),
            [52] = typeof(AgapiNative.Frame), [53] = typeof(AgapiNative.Item), [54] = typeof(AgapiNative.Rect3dF),
            [57] = typeof(Agapi), [58] = typeof(AgapiNative), [70] = typeof(PathEvent), [73] = typeof(PoseEvent),
            [76] = typeof(Rect3dF), [77] = typeof(TransitionEvent), [78] = typeof(UnityAgapi) }, made);
    }
}
