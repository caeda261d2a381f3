/*
 * Turns a sustained hover into a single click. Once the hover state inherited from
 * HoverPoseHandler has lasted longer than clickDelay seconds, Update sets clicked and calls the
 * overridable OnClick. OnHoverEnter stamps the start time, Update compares Time.time against it
 * every frame, and OnHoverLeave clears clicked so the next hover can click again. The Unity_
 * methods write and read the inherited pose settings plus clickDelay in one fixed order. The
 * static methods let outside callers reach these members through long GC handles and a packed
 * argument array.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Melreren;
using UnityEngine;
using UnityEngine.Internal;

/// <summary>
/// DESCRIPTION:
/// Last part of pose processing "chain" that handles click detection.
/// Click happens when hand hovers the element for specified amount of time. 
/// Click triggers call to the OnClick method that needs to be overloaded
/// to suite your needs.
/// </summary>
public class ClickHandler : HoverPoseHandler, UnityEngine.IUnitySerializable
{
    /// <summary>
    /// Measured from the Time.time stored at hover start. With the default 0.5, a hover that begins
    /// at 10.0 s clicks on the first Update after 10.5 s. Zero makes it fire on the first Update
    /// whose Time.time is later than the start stamp, and a negative value can fire in the same
    /// frame the hover began.
    /// </summary>
    [Tooltip("Delay before click happens after hover starts in seconds")]
    public float clickDelay = 0.5f;

    /// <summary>
    /// Within this class it is set only in OnHoverEnter and read only in Update. Until the first
    /// hover it keeps its default of zero.
    /// </summary>
    protected float hoverStartTime;
    /// <summary>
    /// Backing field for clicked. It is protected, so subclasses can read or reset it directly
    /// without going through the private setter.
    /// </summary>
    protected bool isClicked;
    /// <summary>
    /// Latches to true on the click and stays true for the rest of the hover, which stops Update
    /// from calling OnClick again every frame. In this class only OnHoverLeave and Start clear it,
    /// and the bridge SetClicked can write either value.
    /// </summary>
    public bool clicked
    {
        get
        {
            return isClicked;
        }
        private set
        {
            isClicked = value;
        }
    }

    /// <summary>
    /// Parameterless constructor; the bridge constructor that takes an argument pointer chains to
    /// it.
    /// </summary>
    public ClickHandler() { }

    /// <summary>
    /// Runs the base start-up first, then clears the click latch so the component starts unclicked
    /// whatever value it held before.
    /// </summary>
    public override void Start()
    {
        base.Start();
        clicked = false;
    }

    public override void Update()
    {
        // Both conditions are needed: without the !clicked test, OnClick would run on every frame
        // after the delay for as long as the hover lasts.
        if (hoverred && !clicked)
        {
            // The comparison is strict. With start 10.0 and delay 0.5, a frame at exactly 10.5
            // does not click, and the next later frame does.
            if (Time.time > hoverStartTime + clickDelay)
            {
                // The latch is set before OnClick runs, so an override that reads clicked sees
                // true.
                clicked = true;
                OnClick();
            }
        }
    }

    /// <summary>
    /// Only records the time and leaves clicked alone, so rearming depends on OnHoverLeave having
    /// run for the previous hover.
    /// </summary>
    public override void OnHoverEnter()
    {
        hoverStartTime = Time.time;
    }

    /// <summary>
    /// Clearing the latch here rearms the handler. hoverStartTime is not touched and is overwritten
    /// at the next OnHoverEnter.
    /// </summary>
    public override void OnHoverLeave()
    {
        clicked = false;
    }

    /// <summary>
    /// The default action only logs; subclasses override it to do the real work. It can also be
    /// reached through InvokeOnClick without any hover.
    /// </summary>
    public virtual void OnClick()
    {
        Debug.Log("OnClick");
    }

    /// <summary>
    /// Writes the inherited fields and then clickDelay in a fixed sequence. Unity_Deserialize must
    /// read the same values in the same order with the same Align calls, or every later field is
    /// read from the wrong place.
    /// </summary>
    public override void Unity_Serialize(int depth, bool cloningObject)
    {
        // The object reference is written only at depth 7 or less and skipped for deeper calls.
        // The reader applies the same test so both sides stay in step.
        if (depth <= 7)
        {
            global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteUnityEngineObject(this.headReferential);
        }
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteInt32((int)this.pose);
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteInt32((int)this.parentPose);
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteInt32((int)this.orientation);
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteSingle(this.startAngle);
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteSingle(this.endAngle);
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteMatrix4x4(ref this.calibration);
        // Align after the matrix and after each boolean pads the stream; removing one here but not
        // in the reader shifts every following value.
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteString(this.panelPayload);
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteBoolean(this.registerAlways);
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteBoolean(this.listenersOnly);
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteSingle(this.lengthHandReach);
        // clickDelay is the only field of this class in the stream and comes after all inherited
        // ones.
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteSingle(this.clickDelay);
    }

    /// <summary>
    /// Mirrors Unity_Serialize: each Read call matches a Write call in position and type. The
    /// integer reads are cast back to the Melreren enums without range checks, so any stored number
    /// becomes an enum value.
    /// </summary>
    public override void Unity_Deserialize(int depth, bool cloningObject)
    {
        if (depth <= 7)
        {
            // The as cast yields null if the stored object is not a GameObject, rather than
            // throwing.
            this.headReferential = (global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadUnityEngineObject() as global::UnityEngine.GameObject);
        }
        this.pose = (global::Melreren.Pose)global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadInt32();
        this.parentPose = (global::Melreren.ParentPose)global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadInt32();
        this.orientation = (global::Melreren.Orientation)global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadInt32();
        this.startAngle = global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadSingle();
        this.endAngle = global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadSingle();
        this.calibration = global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadMatrix4x4();
        global::UnityEngine.Serialization.SerializedStateReader.Instance.Align();
        this.panelPayload = global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadString();
        this.registerAlways = global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadBoolean();
        global::UnityEngine.Serialization.SerializedStateReader.Instance.Align();
        this.listenersOnly = global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadBoolean();
        global::UnityEngine.Serialization.SerializedStateReader.Instance.Align();
        this.lengthHandReach = global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadSingle();
        this.clickDelay = global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadSingle();
    }

    /// <summary>
    /// headReferential is the only Unity object reference in this class, so it is the one field
    /// swapped for its replacement instance; a null reference is left as is.
    /// </summary>
    public override void Unity_RemapPPtrs(int depth, bool cloningObject)
    {
        if (this.headReferential != null)
        {
            this.headReferential = (global::UnityEngine.Serialization.PPtrRemapper.Instance.GetNewInstanceToReplaceOldInstance(this.headReferential) as global::UnityEngine.GameObject);
        }
    }

    /// <summary>
    /// Follows the same sequence as Unity_Serialize, but pairs each value with an address inside
    /// EmbeddedData.Payload. The array is pinned with fixed so those addresses stay valid while the
    /// writer uses them.
    /// </summary>
    public override unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
    {
        // Pinning the first element keeps the payload from moving for the whole block. An empty
        // Payload would throw IndexOutOfRangeException on this index.
        fixed (byte* ptr = &EmbeddedData.Payload[0])
        {
            if (depth <= 7)
            {
                // For each field, the offset added to ptr must be the same as the one
                // Unity_NamedDeserialize uses.
                global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteUnityEngineObject(this.headReferential, (IntPtr)(ptr + 672));
            }
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteInt32((int)this.pose, (IntPtr)(ptr + 688));
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteInt32((int)this.parentPose, (IntPtr)(ptr + 693));
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteInt32((int)this.orientation, (IntPtr)(ptr + 704));
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteSingle(this.startAngle, (IntPtr)(ptr + 716));
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteSingle(this.endAngle, (IntPtr)(ptr + 727));
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteMatrix4x4(ref this.calibration, (IntPtr)(ptr + 736));
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.Align();
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteString(this.panelPayload, (IntPtr)(ptr + 748));
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteBoolean(this.registerAlways, (IntPtr)(ptr + 761));
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.Align();
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteBoolean(this.listenersOnly, (IntPtr)(ptr + 776));
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.Align();
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteSingle(this.lengthHandReach, (IntPtr)(ptr + 790));
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteSingle(this.clickDelay, (IntPtr)(ptr + 806));
        }
    }

    /// <summary>
    /// Reads the fields back using the same payload offsets and order as Unity_NamedSerialize, with
    /// the same depth test around the object reference.
    /// </summary>
    public override unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
    {
        fixed (byte* ptr = &EmbeddedData.Payload[0])
        {
            if (depth <= 7)
            {
                this.headReferential = (global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadUnityEngineObject((IntPtr)(ptr + 672)) as global::UnityEngine.GameObject);
            }
            this.pose = (global::Melreren.Pose)global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadInt32((IntPtr)(ptr + 688));
            this.parentPose = (global::Melreren.ParentPose)global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadInt32((IntPtr)(ptr + 693));
            this.orientation = (global::Melreren.Orientation)global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadInt32((IntPtr)(ptr + 704));
            this.startAngle = global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadSingle((IntPtr)(ptr + 716));
            this.endAngle = global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadSingle((IntPtr)(ptr + 727));
            this.calibration = global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadMatrix4x4((IntPtr)(ptr + 736));
            global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.Align();
            this.panelPayload = global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadString((IntPtr)(ptr + 748));
            this.registerAlways = global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadBoolean((IntPtr)(ptr + 761));
            global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.Align();
            this.listenersOnly = global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadBoolean((IntPtr)(ptr + 776));
            global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.Align();
            this.lengthHandReach = global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadSingle((IntPtr)(ptr + 790));
            this.clickDelay = global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadSingle((IntPtr)(ptr + 806));
        }
    }

    /// <summary>
    /// Passes the pointer to the base constructor unchanged and sets nothing else.
    /// </summary>
    protected internal ClickHandler(UIntPtr ptr) : base(ptr) { }

    /// <summary>
    /// Ignores both the pointer and the arguments and runs the parameterless constructor instead.
    /// </summary>
    protected internal unsafe ClickHandler(UIntPtr ptr, long* args) : this() { }

    /// <summary>
    /// Accessor pair for clickDelay that takes the instance as object. Passing anything other than
    /// a ClickHandler throws InvalidCastException, and passing null throws NullReferenceException
    /// on the field access.
    /// </summary>
    public static float GetClickDelay(object instance)
    {
        return ((ClickHandler)instance).clickDelay;
    }

    public static void SetClickDelay(object instance, float value)
    {
        ((ClickHandler)instance).clickDelay = value;
    }

    /// <summary>
    /// Turns the instance handle back into the object, reads clicked, and returns a GC handle for
    /// the boolean rather than the raw value; args is not read.
    /// </summary>
    public unsafe static long GetClicked(long instance, long* args)
    {
        return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((ClickHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).clicked);
    }

    /// <summary>
    /// The Invoke wrappers share one shape: the first long is a handle to the ClickHandler, and the
    /// result is always -1 because the wrapped methods return nothing.
    /// </summary>
    public unsafe static long InvokeOnClick(long instance, long* args)
    {
        ((ClickHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnClick();
        return -1L;
    }

    public unsafe static long InvokeOnHoverEnter2(long instance, long* args)
    {
        ((ClickHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnHoverEnter();
        return -1L;
    }

    public unsafe static long InvokeOnHoverLeave2(long instance, long* args)
    {
        ((ClickHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnHoverLeave();
        return -1L;
    }

    /// <summary>
    /// The first byte of args is the new value, and any nonzero byte means true. This is the only
    /// member outside the property itself that writes clicked through its private setter.
    /// </summary>
    public unsafe static long SetClicked(long instance, long* args)
    {
        ((ClickHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).clicked = (*(sbyte*)args != 0);
        return -1L;
    }

    public unsafe static long InvokeStart3(long instance, long* args)
    {
        ((ClickHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Start();
        return -1L;
    }

    /// <summary>
    /// Depth is read from the first slot as an int, and cloningObject from the first byte of the
    /// second slot. The serialization wrappers below unpack their arguments the same way.
    /// </summary>
    public unsafe static long InvokeUnityDeserialize3(long instance, long* args)
    {
        ((ClickHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Deserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
        return -1L;
    }

    public unsafe static long InvokeUnityNamedDeserialize3(long instance, long* args)
    {
        ((ClickHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedDeserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
        return -1L;
    }

    public unsafe static long InvokeUnityNamedSerialize3(long instance, long* args)
    {
        ((ClickHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedSerialize(*(int*)args, *(sbyte*)(args + 1) != 0);
        return -1L;
    }

    public unsafe static long InvokeUnityRemapPPtrs3(long instance, long* args)
    {
        ((ClickHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_RemapPPtrs(*(int*)args, *(sbyte*)(args + 1) != 0);
        return -1L;
    }

    public unsafe static long InvokeUnitySerialize3(long instance, long* args)
    {
        ((ClickHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Serialize(*(int*)args, *(sbyte*)(args + 1) != 0);
        return -1L;
    }

    /// <summary>
    /// Lets the bridge drive the per-frame check. Once clicked is set, further calls in the same
    /// hover change nothing.
    /// </summary>
    public unsafe static long InvokeUpdate2(long instance, long* args)
    {
        ((ClickHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Update();
        return -1L;
    }
}
