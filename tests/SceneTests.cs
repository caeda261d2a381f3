/*
 * Drives the SDK's scene components through the engine. Each test builds objects that carry
 * handler components and steps the engine so they register poses, paths or transitions with the
 * shared UnityAgapi instance. It then feeds grey frames through Show, which detects on the worker
 * thread, delivers the events with Update and runs one more engine frame. Handlers record what
 * they receive in the static log, in their own lists or in Debug.Lines, and the tests compare that
 * with positions worked out from the frame geometry. The constructor and Dispose reset the engine
 * and the native side around each test, so no registration or tracked hand carries over into the
 * next one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Melreren;
using UnityEngine;
using UnityEngine.Serialization;
using WinRTBridge;
using Xunit;

/// <summary>
/// The SDK's scene components (013_Internal) on the engine stand-in, fed by the real SDK with the
/// hands that the native stand-in finds in frames made here.
/// </summary>
public unsafe class SceneTests : IDisposable
{
    /// <summary>
    /// Every frame here is 64 x 48, and the pixel coordinates in the tests assume it: a 12 x 12
    /// rectangle at (26, 18) is centred on (32, 24), the middle of the image.
    /// </summary>
    const int W = 64, H = 48;
    /// <summary>
    /// Static so the nested handler classes, which hold no reference to the test instance, can
    /// append to it. The constructor clears it because it outlives each test. Entries read "name
    /// pose" or "name pathType", in delivery order across all handlers.
    /// </summary>
    static readonly List<string> log = new List<string>();
    /// <summary>
    /// Holds each pose event the shared instance raises, including those that no handler component
    /// accepts; tests read event ids and the order of parent and child poses from it.
    /// </summary>
    readonly List<PoseEvent> all = new List<PoseEvent>();
    readonly Camera camera;

    /// <summary>
    /// Engine.Reset and UnInit come first so nothing from an earlier test remains. The camera
    /// tagged MainCamera sits at (0, 1, 0) with no rotation and serves as the head for handlers
    /// without a head referential, which is why the expected world positions add (0, 1, 0).
    /// </summary>
    public SceneTests()
    {
        Engine.Reset();
        AgapiNative.UnInit();
        log.Clear();
        UnityAgapi.Instance.onPoseEvent += Record;
        GameObject head = new GameObject("Main Camera") { tag = "MainCamera" };
        head.transform.position = new Vector3(0, 1, 0);
        camera = head.AddComponent<Camera>();
    }

    public void Dispose()
    {
        Engine.Reset();
        // A dark frame loses every tracked hand, so the next test starts with none.
        ((Agapi)UnityAgapi.Instance).Detect(Frame());
        // Record comes off only after the dark frame. UnregisterAllPaths and UnInit then clear
        // whatever the components registered.
        UnityAgapi.Instance.onPoseEvent -= Record;
        UnityAgapi.Instance.UnregisterAllPaths();
        AgapiNative.UnInit();
    }

    /// <summary>
    /// Keeps events in arrival order and ignores isNew.
    /// </summary>
    void Record(PoseEvent e, bool isNew) { all.Add(e); }

    /// <summary>A grey frame of a 90 x 60 degree view with rectangles given as x, y, width, height, grey.</summary>
    static Agapi.Frame Frame(params int[] r)
    {
        // Rectangles are written in order, so a later one overwrites an earlier one where they
        // overlap. Pixels left untouched stay 0 (black), so Frame() with no arguments is an
        // all-dark frame. Callers keep rectangles inside 64 x 48, because the index is y * W + x.
        var image = new byte[W * H];
        for (int i = 0; i < r.Length; i += 5)
            for (int y = r[i + 1]; y < r[i + 1] + r[i + 3]; y++)
                for (int x = r[i]; x < r[i] + r[i + 2]; x++)
                    image[y * W + x] = (byte)r[i + 4];
        var frame = new Agapi.Frame(image, W, H);
        // Angles are in radians. The half-angles of 45 and 30 degrees have tangents of 1 and about
        // 0.577, and these scale every expected position in the tests.
        frame.FOV[0] = Math.PI / 2;
        frame.FOV[1] = Math.PI / 3;
        return frame;
    }

    /// <summary>Detects the frame on the SDK's worker thread, delivers its events, then runs a frame.</summary>
    static void Show(params int[] r)
    {
        UnityAgapi agapi = UnityAgapi.Instance;
        agapi.Detect(Frame(r));
        // Polls isRunning every 1 ms for up to about 5 seconds. The assert then fails the test
        // rather than calling Update on a detection that has not finished.
        for (int i = 0; i < 5000 && agapi.isRunning; i++) Thread.Sleep(1);
        Assert.False(agapi.isRunning);
        // Update hands the finished detection's events to subscribers on this thread. Engine.Step
        // then runs one frame, so components that act in their own update, such as followers and
        // cursors, apply them.
        agapi.Update();
        Engine.Step();
    }

    /// <summary>A component on a new object; a path handler watches both sides at any angle (its
    /// default orientation, FORWARD | PALM, names no side).</summary>
    static T Add<T>(string name, Pose pose = Pose.Pose7) where T : Component
    {
        T c = new GameObject(name).AddComponent<T>();
        if (c is PoseHandler h) h.pose = pose;
        // BOTH with an end angle of 90 lets the hands in these frames, which come out at 45
        // degrees, pass the path handler's filter.
        if (c is PathHandler p) { p.pose = pose; p.orientation = Orientation.BOTH; p.endAngle = 90; }
        return c;
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // The tolerance applies to the length of the difference vector, not to each axis
        // separately.
        Assert.True((expected - actual).magnitude < 1e-4f, "expected " + expected + ", got " + actual);
    }

    static void Near(Quaternion expected, Quaternion actual)
    {
        // Compares rotations by their effect on a fixed vector, so q and -q, which describe the
        // same rotation, count as equal.
        Near(expected * new Vector3(1, 2, 3), actual * new Vector3(1, 2, 3));
    }

    /// <summary>
    /// Returns every logged line that starts with the prefix, in logging order.
    /// </summary>
    static List<string> Lines(string prefix) { return Debug.Lines.FindAll(l => l.StartsWith(prefix)); }

    // A hand at the upper left (4, 4, 12 x 12) is seen 45 degrees, on the left, at this place in
    // the camera's space: the stand-in puts hands 0.5 m ahead.
    static readonly Vector3 UpperLeft = new Vector3(-0.34375f, 0.5f * (float)Math.Tan(Math.PI / 6) * 28 / 48, 0.5f);

    /// <summary>
    /// Records each event together with the position and rotation the PoseHandler worked out. It
    /// also logs the handler name and pose to the shared log, so tests can see which handlers
    /// received which poses and in what order.
    /// </summary>
    public class SeenPoses : PoseHandler
    {
        public readonly List<(PoseEvent e, Vector3 p, Quaternion q)> seen = new List<(PoseEvent, Vector3, Quaternion)>();

        public override void OnPose(PoseEvent e, bool isNew, Vector3 p, Quaternion q)
        {
            seen.Add((e, p, q));
            log.Add(name + " " + e.pose);
        }
    }

    [Fact]
    public void PoseHandlerRegistersWhileEnabledOrAlwaysAndAgainWhenItsFieldsChange()
    {
        var hand = Add<SeenPoses>("hand");
        var always = Add<SeenPoses>("always", Pose.Pose10);
        always.registerAlways = true;
        var listener = Add<SeenPoses>("listener");
        // The listener registers nothing of its own; it hears Pose7 only while the hand keeps
        // Pose7 registered, as the expected log shows after the first frame.
        listener.listenersOnly = true;
        Engine.Step();
        // With several poses registered the brightness picks the pose: 150 the lowest, 250 the highest.
        Show(26, 18, 12, 12, 150);
        hand.enabled = false;
        // With the hand disabled, only the always handler's Pose10 is registered, so this frame
        // gives Pose10.
        Show(26, 18, 12, 12, 150);
        always.gameObject.SetActive(false);
        // registerAlways keeps Pose10 registered and still delivered even though its object is now
        // inactive.
        Show(26, 18, 12, 12, 150);
        hand.enabled = true;
        hand.pose = Pose.Pose12;
        // The new pose takes effect only at the engine step, which registers the hand again as
        // Pose12. With Pose10 and Pose12 registered, grey 150 then gives Pose10 and grey 250 gives
        // Pose12.
        Engine.Step();
        Show(26, 18, 12, 12, 150);
        Show(26, 18, 12, 12, 250);
        UnityEngine.Object.Destroy(always.gameObject);
        // The destroy takes effect at the step. Afterwards Pose12 is the only registration, so
        // even grey 150 gives Pose12.
        Engine.Step();
        Show(26, 18, 12, 12, 150);
        Assert.Equal(new[] { "hand Pose7", "listener Pose7", "always Pose10", "always Pose10", "always Pose10",
                             "hand Pose12", "hand Pose12" }, log);
    }

    [Fact]
    public void PoseHandlerFiltersItsEventsAndPlacesThemThroughTheHeadAndCalibration()
    {
        // The panel set for P001 carries the payload "[page1]", which the panel handler and one
        // listener select.
        Assert.True(UnityAgapi.Instance.AddPanelSet(Pose.P001, "XVGA_0,20,640,480", "[page1]", 1));
        var head = new GameObject("head");
        head.transform.position = new Vector3(1, 0, 0);
        head.transform.rotation = Quaternion.Euler(0, 90, 0);
        var panel = Add<SeenPoses>("panel", Pose.P001);
        panel.headReferential = head;
        // Element [0, 3] of the calibration matrix is its x translation, 0.1 m here.
        panel.calibration[0, 3] = 0.1f;
        panel.panelPayload = "[page1]";
        var wanted = new Dictionary<SeenPoses, bool>();
        // Each listener but the first misses on one count: RIGHT rejects a hand seen LEFT, 0 to 30
        // rejects its 45 degree angle, and "[other]" rejects the payload. Only LEFT 30 to 60 with
        // "[page1]" hears the hand.
        foreach (var (orientation, start, end, payload, wants) in new[] {
            (Orientation.LEFT, 30f, 60f, "[page1]", true), (Orientation.RIGHT, 0f, 90f, "", false),
            (Orientation.BOTH, 0f, 30f, "", false), (Orientation.BOTH, 0f, 90f, "[other]", false) })
        {
            var h = Add<SeenPoses>("listener", Pose.P001);
            (h.orientation, h.startAngle, h.endAngle, h.panelPayload, h.listenersOnly) = (orientation, start, end, payload, true);
            wanted[h] = wants;
        }
        Engine.Step();
        Show(4, 4, 12, 12, 200);

        var (e, p, q) = Assert.Single(panel.seen);
        Assert.Equal("[page1]", e.data);
        // The calibration moves the hand 0.1 m right; the head, turned right, takes it to its right.
        Near(new Vector3(1.5f, UpperLeft.y, 0.24375f), p);
        Near(Quaternion.Euler(0, 90, 0) * Quaternion.Euler(0, 0, 45), q);
        foreach (var pair in wanted) Assert.Equal(pair.Value ? 1 : 0, pair.Key.seen.Count);
        // Without a head referential the main camera is the head.
        foreach (var pair in wanted) if (pair.Value) Near(new Vector3(0, 1, 0) + UpperLeft, pair.Key.seen[0].p);
    }

    [Fact]
    public void OnValidateClampsAndAChildPoseRegistersItsPanelParentFirst()
    {
        var child = Add<SeenPoses>("child", Pose.CHILD_POSE);
        (child.parentPose, child.orientation, child.startAngle, child.endAngle, child.panelPayload) = (ParentPose.PANEL, Orientation.LEFT, -10, 120, "x");
        // For a child of a PANEL, OnValidate keeps the orientation, clamps -10 to 0 and 120 to 90,
        // and clears the payload to null.
        child.OnValidate();
        Assert.Equal((Orientation.LEFT, 0f, 90f, (string)null), (child.orientation, child.startAngle, child.endAngle, child.panelPayload));
        var palm = Add<SeenPoses>("palm", Pose.CHILD_POSE);
        (palm.parentPose, palm.orientation, palm.startAngle, palm.enabled) = (ParentPose.PALM, Orientation.LEFT, 50, false);
        // A PALM parent forces BOTH and a start angle of 0.
        palm.OnValidate();
        Assert.Equal((Orientation.BOTH, 0f), (palm.orientation, palm.startAngle));
        var plain = Add<SeenPoses>("plain");
        (plain.parentPose, plain.startAngle, plain.endAngle, plain.enabled) = (ParentPose.PALM, 100, -5, false);
        // A pose that is not a child drops its parent to NONE. The angles are clamped (100 to 90,
        // -5 to 0) but not swapped, so start stays above end and the warning is logged.
        plain.OnValidate();
        Assert.Equal((ParentPose.NONE, 90f, 0f), (plain.parentPose, plain.startAngle, plain.endAngle));
        Assert.Contains("Start angle must be smaller than end angle", Debug.Lines);

        Engine.Step();
        // Only the child is enabled. The event list shows that its PANEL parent was registered and
        // raised as Pose38 ahead of it.
        Show(4, 4, 12, 12, 200);
        Assert.Equal(new[] { "child CHILD_POSE" }, log);
        // Both events are in all, but only the child's is in log, because no component handles
        // Pose38.
        Assert.Equal(new[] { Pose.Pose38, Pose.CHILD_POSE }, all.ConvertAll(e => e.pose));
        // Disabled, the child leaves neither itself nor its parent registered: no hand is found.
        child.enabled = false;
        Show(4, 4, 12, 12, 200);
        Assert.Equal(2, all.Count);
    }

    [Fact]
    public void PoseTransformerPlacesOnScreenOrInTheWorldWithRotationAndTranslationOnOrOff()
    {
        var follow = Add<FollowPoseHandler>("follow");
        (follow.relativeToScreen, follow.enableRotation) = (true, false);
        Engine.Step();
        Show(4, 4, 12, 12, 200);
        // On screen the object sits where the hand is in the image, at the hand's depth.
        Near(new Vector3(10f / 64, 38f / 48, 0.5f), camera.WorldToViewportPoint(follow.transform.position));
        Near(Quaternion.identity, follow.transform.rotation);
        Vector3 before = follow.transform.position;

        (follow.relativeToScreen, follow.enableRotation, follow.enableTranslation) = (false, true, false);
        Show(4, 4, 12, 12, 200);
        // With translation off, the object keeps the place it had in screen mode. With rotation
        // on, it takes the hand's 45 degrees about z.
        Near(before, follow.transform.position);
        Near(Quaternion.Euler(0, 0, 45), follow.transform.rotation);

        follow.enableTranslation = true;
        Show(4, 4, 12, 12, 200);
        Near(new Vector3(0, 1, 0) + UpperLeft, follow.transform.position);
    }

    public class Cursors : FingerCursorHandler
    {
        /// <summary>
        /// Exposes the inherited clonesMap, keyed by event id, so the test can reach each clone.
        /// </summary>
        public Dictionary<uint, GameObject> clones { get { return clonesMap; } }
    }

    [Fact]
    public void FollowShowsAndMovesWithTheHandAndFingerCursorsKeepOneCloneAHand()
    {
        var follow = Add<FollowPoseHandler>("follow");
        (follow.registerAlways, follow.alwaysVisible) = (true, false);
        var cursors = Add<Cursors>("cursors");
        cursors.FingerCursor = Engine.Prefab(new GameObject("cursor"));
        Engine.Step();
        Assert.False(follow.gameObject.activeSelf);

        Show(4, 4, 12, 12, 200, 40, 30, 12, 12, 200);
        Assert.True(follow.gameObject.activeSelf);
        Assert.Equal(2, cursors.clones.Count);
        // The ids in all are the map's keys. The first event is the hand at the upper left.
        GameObject first = cursors.clones[all[0].id], second = cursors.clones[all[1].id];
        Near(new Vector3(0, 1, 0) + UpperLeft, first.transform.position);
        // The second hand's centre (46, 36) lies right of the image centre at 32, so its clone has
        // x > 0.
        Assert.True(second.transform.position.x > 0 && second.activeSelf && second.name == "cursor(Clone)");

        Show(40, 30, 12, 12, 200);
        // Unity's overloaded == reports a destroyed object as null.
        Assert.True(first == null);
        Assert.Same(second, Assert.Single(cursors.clones).Value);
        // With the first hand lost, the follower has moved to the remaining one.
        Near(second.transform.position, follow.transform.position);

        Show();
        Assert.False(follow.gameObject.activeSelf);
        Assert.Empty(cursors.clones);
        Assert.True(second == null);
    }

    /// <summary>A box of the given size 1.5 m ahead of the camera, which is put at the origin.</summary>
    T Target<T>(Vector3 size) where T : PoseHandler
    {
        // Moving the camera to the origin makes the box sit 1.5 m straight ahead of it.
        camera.transform.position = Vector3.zero;
        T handler = Add<T>("target");
        handler.transform.position = new Vector3(0, 0, 1.5f);
        handler.gameObject.AddComponent<BoxCollider>().size = size;
        return handler;
    }

    [Fact]
    public void HoverIsHeldByOneHandWithinReachAndLeftWhenTheHandMovesOffOrIsLost()
    {
        // The box is 3 m wide, 0.2 m high and 1 m deep, so its near face is at z 1.0, 1 m from the
        // camera.
        var hover = Target<HoverPoseHandler>(new Vector3(3, 0.2f, 1));
        Engine.Step();
        Show(4, 18, 12, 12, 200, 48, 18, 12, 12, 200);   // two hands hit: the first holds it
        Show(48, 18, 12, 12, 200);                       // the first is lost, the second takes it
        // Centre row 16 gives y = tan 30° x (1 - 32/48) ≈ 0.19 per metre ahead. That is past the
        // box's 0.1 m half-height at its near face.
        Show(48, 10, 12, 12, 200);                       // the second moves up, off the box
        // A reach of 0.9 is shorter than the 1 m from the camera to the near face.
        hover.lengthHandReach = 0.9f;
        Show(48, 18, 12, 12, 200);                       // back, but the box is out of reach
        Assert.Equal(new[] { "OnHoverEnter", "OnHoverLeave", "OnHoverEnter", "OnHoverLeave" }, Lines("OnHover"));
    }

    [Fact]
    public void ClickHandlerClicksOnceAfterItsDelayAndAgainOnlyAfterLeaving()
    {
        var click = Target<ClickHandler>(Vector3.one);
        click.clickDelay = 0.1f;
        Engine.Step();
        Show(26, 18, 12, 12, 200);
        // Show has already run one step. Four more steps do not reach the 0.1 s delay, and three
        // further steps pass it.
        Engine.Run(4);
        Assert.Empty(Lines("OnClick"));
        Engine.Run(3);
        Assert.Single(Lines("OnClick"));
        // Staying on the box does not click again.
        Show(26, 18, 12, 12, 200);
        Engine.Run(10);
        Assert.Single(Lines("OnClick"));
        // The empty frame leaves the box, so the next hand on it clicks again after the delay.
        Show();
        Show(26, 18, 12, 12, 200);
        Engine.Run(10);
        Assert.Equal(2, Lines("OnClick").Count);
    }

    public class SeenPaths : PathHandler
    {
        /// <summary>
        /// Logs the handler name and path type of each path event it accepts.
        /// </summary>
        public override void OnPath(PathEvent e) { log.Add(name + " " + e.pathType); }
    }

    static int MotionPaths()
    {
        // Reads the instance's private counter of motion path registrations through reflection.
        var count = typeof(UnityAgapi).GetField("motionPathRegisterCount", BindingFlags.Instance | BindingFlags.NonPublic);
        return (int)count.GetValue(UnityAgapi.Instance);
    }

    [Fact]
    public void PathHandlerRegistersItsPathAndPassesTheEventsOfItsPathAndDirection()
    {
        Add<SeenPaths>("right").pathDirection = PathHandler.PathDirection.POSITIVE;
        Add<SeenPaths>("left").pathDirection = PathHandler.PathDirection.NEGATIVE;
        Add<SeenPaths>("vertical").path = Path.VERTICAL;
        var motion = Add<SeenPaths>("motion", Pose.MotionPath);
        var always = Add<SeenPaths>("always", Pose.MotionPath);
        always.registerAlways = true;
        Engine.Step();
        // Both motion path handlers count: one is enabled and the other is registerAlways.
        Assert.Equal(2, MotionPaths());
        // The hand moves right from x 4 to 12 and then back.
        Show(4, 18, 12, 12, 150);
        Show(12, 18, 12, 12, 150);
        Show(4, 18, 12, 12, 150);
        // Right takes the positive move and left the negative one. The vertical and motion
        // handlers get nothing from these frames.
        Assert.Equal(new[] { "right HORIZONTAL", "left HORIZONTAL" }, log);
        motion.enabled = false;
        // Disabling lowers the count at once, without a step. The destroy in the next lines needs
        // the step.
        Assert.Equal(1, MotionPaths());
        UnityEngine.Object.Destroy(always.gameObject);
        Engine.Step();
        Assert.Equal(0, MotionPaths());
    }

    public class SeenTransitions : TransitionHandler
    {
        public readonly List<(TransitionEvent e, Vector3 p, Quaternion q)> seen = new List<(TransitionEvent, Vector3, Quaternion)>();

        public override void OnTransition(TransitionEvent e, Vector3 p, Quaternion q) { seen.Add((e, p, q)); }
    }

    [Fact]
    public void TransitionHandlerRegistersItsTransitionAndPlacesItsStartPose()
    {
        var transition = Add<SeenTransitions>("transition");
        (transition.fromPose, transition.fromOrientation, transition.fromEndAngle) = (Pose.Pose7, Orientation.BOTH, 90);
        (transition.toPose, transition.toOrientation, transition.toEndAngle) = (Pose.Pose10, Orientation.BOTH, 90);
        transition.headReferential = new GameObject("head");
        transition.headReferential.transform.position = new Vector3(1, 0, 0);
        transition.headReferential.transform.rotation = Quaternion.Euler(0, 90, 0);
        Engine.Step();
        // Grey 150 and then 250 at the same place turn Pose7 into Pose10, which raises the one
        // transition.
        Show(4, 4, 12, 12, 150);
        Show(4, 4, 12, 12, 250);
        var (e, p, q) = Assert.Single(transition.seen);
        Assert.True(e.Equals(Pose.Pose7, Pose.Pose10));
        // Worked numbers: the hand at (-0.34375, y, 0.5), turned 90 degrees about y, becomes (0.5,
        // y, 0.34375), and the head adds 1 to x. There is no calibration here, unlike the panel
        // test.
        Near(new Vector3(1.5f, UpperLeft.y, 0.34375f), p);
        Near(Quaternion.Euler(0, 90, 0) * Quaternion.Euler(0, 0, 45), q);
    }

    [Fact]
    public void DebugListenerLogsTheEnabledKindsUntilDisabled()
    {
        var debug = Add<AgapiDebugListener>("debug");
        (debug.logPoseDetectedEvents, debug.logPoseLostEvents, debug.logPathEvents) = (true, true, true);
        Engine.Step();
        // These registrations go straight to the instance rather than through a component.
        Assert.True(UnityAgapi.Instance.RegisterPose(Pose.Pose7, Orientation.BOTH, 0, 90));
        Assert.True(UnityAgapi.Instance.RegisterPath(Pose.Pose7, Orientation.BOTH, 0, 90, Path.HORIZONTAL));
        for (int i = 0; i < 2; i++)
        {
            Show(4, 18, 12, 12, 200);
            Show(12, 18, 12, 12, 200);
            Show();
            // The second pass runs with the listener disabled, so none of its lines may appear.
            debug.enabled = false;
        }
        var kinds = Debug.Lines.FindAll(l => l.StartsWith("Pose ") || l.StartsWith("Path: ") || l.StartsWith("Transition: "))
                               .ConvertAll(l => l.Substring(0, l.IndexOf(':')));
        Assert.Equal(new[] { "Pose detected", "Path", "Pose lost" }, kinds);
    }

    [Fact]
    public void AgapiUtilsGivePanelPixelsGuiPointsAndTheGuiRectangleOfARenderer()
    {
        camera.transform.position = Vector3.zero;
        Engine.Step();
        Assert.True(UnityAgapi.Instance.RegisterPose(Pose.Pose7, Orientation.BOTH, 0, 90));
        Show(16, 12, 16, 12, 200);
        Rect panel = AgapiUtils.EventRect3dFToRect(Assert.Single(all).relativeImage, camera);
        // The hand's rectangle, 16 to 32 by 12 to 24, is a quarter of each side. On the 1280 x 720
        // screen that gives 0.25 x 1280 = 320 and 0.25 x 720 = 180.
        Assert.Equal((320f, 180f, 320f, 180f), (panel.x, panel.y, panel.width, panel.height));

        // The top edge of the view at 2 m is GUI row 0.
        Vector2 top = AgapiUtils.WorldToGUIPoint(new Vector3(0, 2 * (float)Math.Tan(Math.PI / 6), 2), camera);
        // x = 0 maps to the screen centre, column 640.
        Assert.Equal(640f, top.x, 3);
        Assert.Equal(0f, top.y, 3);

        // A unit cube 2 m ahead: its near face, 1.5 m away, spans the rectangle.
        var cube = new GameObject("cube");
        cube.transform.position = new Vector3(0, 0, 2);
        cube.AddComponent<Renderer>();
        Rect rect = AgapiUtils.GUIRectFromObject(cube, camera);
        // Worked numbers: tan 30° x 1.5 ≈ 0.866 m fills 360 px, so a 0.5 m half side spans 360 x
        // 0.5 / 0.866 ≈ 207.8 px around the centre (640, 360).
        float half = 360 * 0.5f / (1.5f * (float)Math.Tan(Math.PI / 6));
        Assert.Equal(640 - half, rect.x, 2);
        Assert.Equal(360 - half, rect.y, 2);
        Assert.Equal(2 * half, rect.width, 2);
        Assert.Equal(2 * half, rect.height, 2);
    }

    [Fact]
    public void StereoRigPlacesTurnsAndZoomsTheEyesAndTheDisplayCannotExtend()
    {
        var stereo = Add<StereoCameraController>("rig");
        stereo.LeftEyeCamera = new GameObject("left").AddComponent<Camera>();
        stereo.RightEyeCamera = new GameObject("right").AddComponent<Camera>();
        var display = stereo.gameObject.AddComponent<StereoDisplayController>();
        Engine.Step();
        // The step enables both components, which sets the two singletons.
        Assert.Same(stereo, StereoCameraController.instance);
        Assert.Same(display, StereoDisplayController.Instance);
        Near(new Vector3(-0.0325f, 0, 0), stereo.LeftEyeCamera.transform.localPosition);
        Near(Quaternion.Euler(0, -0.75f, 0), stereo.RightEyeCamera.transform.localRotation);
        Assert.Equal(13.5f, stereo.LeftEyeCamera.fieldOfView);

        (stereo.pupillaryDistance, stereo.angleCorrection, stereo.fieldOfView) = (0.05f, 2, 20);
        // The step applies the new distance, correction and field of view to the eyes.
        Engine.Step();
        Near(new Vector3(0.05f, 0, 0), stereo.RightEyeCamera.transform.localPosition);
        Near(Quaternion.Euler(0, 2, 0), stereo.LeftEyeCamera.transform.localRotation);
        Assert.Equal(20f, stereo.RightEyeCamera.fieldOfView);

        display.enableStereo = false;
        Assert.False(display.SetExtendDisplay(true));
        // The count covers every matching line in Debug.Lines so far, not only the line from this
        // call.
        Assert.Equal(3, Lines("SetExtendDisplay not supported on this device!").Count);
    }

    static void Copy(object from, object to, bool named, delegate*<long, long*, long> serialize, delegate*<long, long*, long> deserialize)
    {
        // The same two-long argument buffer is passed to both calls.
        long* args = stackalloc long[2];
        // Writers are reset before serializing and readers before deserializing, so each copy
        // starts from empty writer and reader state.
        SerializedStateWriter.Instance.Reset();
        SerializedNamedStateWriter.Instance.Reset();
        // Objects cross the bridge as GC handles.
        serialize(GCHandledObjects.ObjectToGCHandle(from), args);
        SerializedStateReader.Instance.Reset();
        SerializedNamedStateReader.Instance.Reset();
        deserialize(GCHandledObjects.ObjectToGCHandle(to), args);
    }

    [Fact]
    public void ClickAndFingerCursorBridgesAndSerializationRoundTripTheirFields()
    {
        var click = Add<ClickHandler>("click", Pose.P001);
        long handle = GCHandledObjects.ObjectToGCHandle(click);
        ClickHandler.SetClickDelay(click, 0.25f);
        sbyte yes = 1;
        // The flag is passed as a pointer to an sbyte holding 1.
        ClickHandler.SetClicked(handle, (long*)&yes);
        // GetClicked returns a handle, which is turned back into the boxed bool.
        Assert.True((bool)GCHandledObjects.GCHandleToObject(ClickHandler.GetClicked(handle, null)));
        ClickHandler.InvokeOnClick(handle, null);
        Assert.Single(Lines("OnClick"));
        (click.headReferential, click.orientation, click.startAngle, click.panelPayload, click.listenersOnly, click.lengthHandReach) =
            (new GameObject("head"), Orientation.LEFT, 10, "[page1]", true, 3);
        click.calibration[0, 3] = 0.5f;

        var cursor = Add<FingerCursorHandler>("cursor");
        FingerCursorHandler.SetFingerCursor(cursor, GCHandledObjects.ObjectToGCHandle(new GameObject("finger")));
        Assert.Equal("finger", ((GameObject)GCHandledObjects.GCHandleToObject(FingerCursorHandler.GetFingerCursor(cursor))).name);
        (cursor.registerAlways, cursor.enableRotation, cursor.relativeToScreen, cursor.endAngle) = (true, false, true, 45);

        // Each pass copies into fresh objects, once with the unnamed serializers and once with the
        // named ones.
        foreach (bool named in new[] { false, true })
        {
            var clickCopy = Add<ClickHandler>("copy");
            if (named) Copy(click, clickCopy, true, &ClickHandler.InvokeUnityNamedSerialize3, &ClickHandler.InvokeUnityNamedDeserialize3);
            else Copy(click, clickCopy, false, &ClickHandler.InvokeUnitySerialize3, &ClickHandler.InvokeUnityDeserialize3);
            Assert.Equal((click.headReferential, Pose.P001, Orientation.LEFT, 10f, "[page1]", true, 3f, 0.25f, click.calibration),
                         (clickCopy.headReferential, clickCopy.pose, clickCopy.orientation, clickCopy.startAngle, clickCopy.panelPayload,
                          clickCopy.listenersOnly, clickCopy.lengthHandReach, clickCopy.clickDelay, clickCopy.calibration));

            var cursorCopy = Add<FingerCursorHandler>("copy");
            if (named) Copy(cursor, cursorCopy, true, &FingerCursorHandler.InvokeUnityNamedSerialize, &FingerCursorHandler.InvokeUnityNamedDeserialize);
            else Copy(cursor, cursorCopy, false, &FingerCursorHandler.InvokeUnitySerialize, &FingerCursorHandler.InvokeUnityDeserialize);
            // enableTranslation was never set on the source, yet the copy must read true.
            Assert.Equal((cursor.FingerCursor, true, false, true, true, 45f),
                         (cursorCopy.FingerCursor, cursorCopy.registerAlways, cursorCopy.enableRotation, cursorCopy.enableTranslation,
                          cursorCopy.relativeToScreen, cursorCopy.endAngle));
        }
    }
}
