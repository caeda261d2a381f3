/*
 * Keeps one clone of a cursor template for every tracked pose id: it creates the clone when an id
 * first arrives, moves it on each later pose event, and destroys it when the pose is lost. OnPose
 * and OnPoseLost share the clonesMap dictionary, which is this class's only record of which clones
 * exist. Both do nothing while no template is assigned. Placement is handed to the inherited
 * TransformPose. The Unity_ methods store the inherited settings followed by the template
 * reference, and the static methods expose the members to callers that pass GC handles and packed
 * argument arrays.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.WindowsRuntime;
using Melreren;
using UnityEngine;
using UnityEngine.Internal;
using WinRTBridge;

/// <summary>
/// DESCRIPTION:
/// Show a GameObject on top of all the detected fingers.
/// Uses PoseTransformer for calibration purposes. 
/// </summary>
public class FingerCursorHandler : PoseTransformer, UnityEngine.IUnitySerializable
{
    /// <summary>
    /// Template that is cloned once per pose id. This class only ever passes it to Instantiate, and
    /// leaving it null turns both pose callbacks into no-ops.
    /// </summary>
    [Tooltip("GameObject used for showing detected fingers")]
    public GameObject FingerCursor;

    /// <summary>
    /// Maps a pose id to its live clone. An entry is added when a clone is made and removed when it
    /// is destroyed, so the map holds at most one clone per id.
    /// </summary>
    protected Dictionary<uint, GameObject> clonesMap = new Dictionary<uint, GameObject>();

    /// <summary>
    /// By the time this constructor runs, the field initializer has already created an empty
    /// clonesMap.
    /// </summary>
    public FingerCursorHandler() { }

    /// <summary>
    /// Whether a clone already exists is decided by looking up e.id in clonesMap. A second event
    /// for a known id moves the existing clone instead of making another.
    /// </summary>
    public override void OnPose(PoseEvent e, bool isNew, Vector3 p, Quaternion q)
    {
        // With no template there is nothing to clone. Clones made before the template was cleared
        // are neither moved nor removed while it stays null, because the same check guards
        // OnPoseLost.
        if (FingerCursor == null)
            return;

        if (clonesMap.ContainsKey(e.id))
            TransformPose(clonesMap[e.id], e, p, q);
        else
        {
            // Add new gameobject
            GameObject c = Instantiate(FingerCursor);
            // Activating the clone makes it visible even when the template object itself is kept
            // inactive.
            c.SetActive(true);
            // The clone gets its pose in the same call that creates it, so it does not sit at the
            // template's copied position until the next event.
            TransformPose(c, e, p, q);
            // Add would throw on a duplicate key, but the ContainsKey test above has already ruled
            // that out for this id.
            clonesMap.Add(e.id, c);
        }
    }

    /// <summary>
    /// Removes the clone for the lost id. An id with no clone, or one that was already lost, is
    /// ignored.
    /// </summary>
    public override void OnPoseLost(PoseEvent e)
    {
        if (FingerCursor == null)
            return;

        if (clonesMap.ContainsKey(e.id))
        {
            // Unity's Destroy removes the object after the current frame's update, but the map
            // entry goes at once, so a later pose with the same id gets a fresh clone.
            Destroy(clonesMap[e.id]);
            clonesMap.Remove(e.id);
        }
    }

    /// <summary>
    /// Writes the inherited pose settings, then the rotation, translation and screen flags, each
    /// followed by Align, and finally the template reference. Unity_Deserialize must consume them
    /// in exactly this order.
    /// </summary>
    public override void Unity_Serialize(int depth, bool cloningObject)
    {
        // Both object references use the same depth test on writing and on reading. The stream
        // layout therefore depends on depth, and the two sides must be called with equal depth.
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
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteString(this.panelPayload);
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteBoolean(this.registerAlways);
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteBoolean(this.listenersOnly);
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
        // Each boolean is followed by Align so the next value starts at a padded position; the
        // reader has a matching Align after each read.
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteBoolean(this.enableRotation);
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteBoolean(this.enableTranslation);
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteBoolean(this.relativeToScreen);
        global::UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
        // The template comes last. Above depth 7 neither reference is written, which leaves only
        // the plain values.
        if (depth <= 7)
        {
            global::UnityEngine.Serialization.SerializedStateWriter.Instance.WriteUnityEngineObject(this.FingerCursor);
        }
    }

    /// <summary>
    /// Restores the fields in write order. Enum integers are cast back without validation, and the
    /// object reads use as, so a stored object of another type becomes null.
    /// </summary>
    public override void Unity_Deserialize(int depth, bool cloningObject)
    {
        if (depth <= 7)
        {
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
        this.enableRotation = global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadBoolean();
        global::UnityEngine.Serialization.SerializedStateReader.Instance.Align();
        this.enableTranslation = global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadBoolean();
        global::UnityEngine.Serialization.SerializedStateReader.Instance.Align();
        this.relativeToScreen = global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadBoolean();
        global::UnityEngine.Serialization.SerializedStateReader.Instance.Align();
        if (depth <= 7)
        {
            this.FingerCursor = (global::UnityEngine.Serialization.SerializedStateReader.Instance.ReadUnityEngineObject() as global::UnityEngine.GameObject);
        }
    }

    /// <summary>
    /// Swaps each non-null Unity object reference for its replacement instance. Clones in clonesMap
    /// are not part of the serialized fields and are left alone.
    /// </summary>
    public override void Unity_RemapPPtrs(int depth, bool cloningObject)
    {
        if (this.headReferential != null)
        {
            this.headReferential = (global::UnityEngine.Serialization.PPtrRemapper.Instance.GetNewInstanceToReplaceOldInstance(this.headReferential) as global::UnityEngine.GameObject);
        }
        if (this.FingerCursor != null)
        {
            this.FingerCursor = (global::UnityEngine.Serialization.PPtrRemapper.Instance.GetNewInstanceToReplaceOldInstance(this.FingerCursor) as global::UnityEngine.GameObject);
        }
    }

    /// <summary>
    /// Uses the same order as Unity_Serialize, with each value tied to an address in
    /// EmbeddedData.Payload. Each offset must match the one Unity_NamedDeserialize uses for the
    /// same field.
    /// </summary>
    public override unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
    {
        // fixed keeps the payload array from moving while raw addresses into it are handed to the
        // writer. Indexing element 0 throws if Payload is empty.
        fixed (byte* ptr = &EmbeddedData.Payload[0])
        {
            if (depth <= 7)
            {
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
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteBoolean(this.enableRotation, (IntPtr)(ptr + 817));
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.Align();
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteBoolean(this.enableTranslation, (IntPtr)(ptr + 832));
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.Align();
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteBoolean(this.relativeToScreen, (IntPtr)(ptr + 850));
            global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.Align();
            // The template address is passed only at depth 7 or less, matching the reader.
            if (depth <= 7)
            {
                global::UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteUnityEngineObject(this.FingerCursor, (IntPtr)(ptr + 867));
            }
        }
    }

    /// <summary>
    /// Reads each field back from the same payload offsets, in the same order as
    /// Unity_NamedSerialize, including the two depth-guarded references.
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
            this.enableRotation = global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadBoolean((IntPtr)(ptr + 817));
            global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.Align();
            this.enableTranslation = global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadBoolean((IntPtr)(ptr + 832));
            global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.Align();
            this.relativeToScreen = global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadBoolean((IntPtr)(ptr + 850));
            global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.Align();
            if (depth <= 7)
            {
                this.FingerCursor = (global::UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadUnityEngineObject((IntPtr)(ptr + 867)) as global::UnityEngine.GameObject);
            }
        }
    }

    /// <summary>
    /// Forwards the pointer to the base constructor; clonesMap is still created by its field
    /// initializer.
    /// </summary>
    protected internal FingerCursorHandler(UIntPtr ptr) : base(ptr) { }

    /// <summary>
    /// Discards both parameters and delegates to the parameterless constructor.
    /// </summary>
    protected internal unsafe FingerCursorHandler(UIntPtr ptr, long* args) : this() { }

    /// <summary>
    /// Wraps the template in a GC handle for the caller. SetFingerCursor does the reverse and
    /// throws InvalidCastException if the handle refers to something other than a GameObject.
    /// </summary>
    public static long GetFingerCursor(object instance)
    {
        return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((FingerCursorHandler)instance).FingerCursor);
    }

    public static void SetFingerCursor(object instance, long value)
    {
        ((FingerCursorHandler)instance).FingerCursor = (GameObject)global::WinRTBridge.GCHandledObjects.GCHandleToObject(value);
    }

    /// <summary>
    /// Unpacks four slots. Slot 0 is a handle to the PoseEvent, and the first byte of slot 1 is the
    /// isNew flag. Slots 2 and 3 hold addresses from which the Vector3 and the Quaternion are read.
    /// </summary>
    public unsafe static long InvokeOnPose(long instance, long* args)
    {
        ((FingerCursorHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnPose((PoseEvent)global::WinRTBridge.GCHandledObjects.GCHandleToObject(*args), *(sbyte*)(args + 1) != 0, *(Vector3*)args[2], *(Quaternion*)args[3]);
        return -1L;
    }

    /// <summary>
    /// Only slot 0 is used, as a handle to the lost PoseEvent; the call result is always -1.
    /// </summary>
    public unsafe static long InvokeOnPoseLost(long instance, long* args)
    {
        ((FingerCursorHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnPoseLost((PoseEvent)global::WinRTBridge.GCHandledObjects.GCHandleToObject(*args));
        return -1L;
    }

    /// <summary>
    /// Depth comes from the first slot as an int, and cloningObject from the first byte of the
    /// second slot. The wrappers below unpack their arguments the same way and return -1 because
    /// the wrapped calls are void.
    /// </summary>
    public unsafe static long InvokeUnityDeserialize(long instance, long* args)
    {
        ((FingerCursorHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Deserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
        return -1L;
    }

    public unsafe static long InvokeUnityNamedDeserialize(long instance, long* args)
    {
        ((FingerCursorHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedDeserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
        return -1L;
    }

    public unsafe static long InvokeUnityNamedSerialize(long instance, long* args)
    {
        ((FingerCursorHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedSerialize(*(int*)args, *(sbyte*)(args + 1) != 0);
        return -1L;
    }

    public unsafe static long InvokeUnityRemapPPtrs(long instance, long* args)
    {
        ((FingerCursorHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_RemapPPtrs(*(int*)args, *(sbyte*)(args + 1) != 0);
        return -1L;
    }

    public unsafe static long InvokeUnitySerialize(long instance, long* args)
    {
        ((FingerCursorHandler)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Serialize(*(int*)args, *(sbyte*)(args + 1) != 0);
        return -1L;
    }
}
