/*
 * Registers a pose with the UnityAgapi singleton and turns matching pose events into world-space
 * positions and rotations. Awake registers when registerAlways is set; otherwise OnEnable and
 * OnDisable register and release, and OnDestroy always releases. registerPose copies the public
 * settings into the underscore fields and subscribes two listeners, and unregisterPose replays
 * that copy so it releases what was actually registered. Update re-registers when the inspector
 * settings drift from the copy. The listeners filter events through IsEventWanted before calling
 * the overridable OnPose and OnPoseLost hooks.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using Melreren;
using Pose = Melreren.Pose;

public class PoseHandler : MonoBehaviour
{
    /// <summary>
    /// Read once when the component is constructed; every registration and event subscription goes
    /// through this reference.
    /// </summary>
    protected UnityAgapi agapi = UnityAgapi.Instance;
    [Tooltip("The origin for the detection when using absolute coordinates as GameObject, when needed")]
    public GameObject headReferential;

    [Tooltip("Pose to register")]
    public Pose pose = Pose.ANY_YAW;

    [Tooltip("Parent to register (only for P501)")]
    public ParentPose parentPose = ParentPose.NONE;

    [Tooltip("Pose orientation")]
    public Orientation orientation = Orientation.BOTH;

    [Tooltip("Pose angle range start")]
    public float startAngle = 0;
    [Tooltip("Pose angle range end")]
    public float endAngle = 90;

    [Tooltip("Calibration matrix for camera-display-eye")]
    public Matrix4x4 calibration = Matrix4x4.identity;

    [Tooltip("Panel payload string")]
    public string panelPayload = "";

    [Tooltip("Register pose even if the object is disabled")]
    public bool registerAlways = false;
    [Tooltip("Attach pose listeners only, don't register for poses")]
    public bool listenersOnly = false;

    /// <summary>
    /// Kept apart because listenersOnly subscribes without registering; each flag turns the
    /// matching half of registerPose or unregisterPose into a no-op when it is already done.
    /// </summary>
    protected bool registered = false;
    protected bool listening = false;
    /// <summary>
    /// Settings last passed to registerPose; Update compares against them to detect edits, and
    /// unregisterPose passes them back to release the same registration.
    /// </summary>
    protected Pose _pose = Pose.NONE;
    protected Pose _parentPose = Pose.NONE;
    protected Orientation _orientation = Orientation.None;
    protected float _startAngle = 0;
    protected float _endAngle = 90;
    protected string _panelPayload = "";

    protected GameObject referential;

    [ExecuteInEditMode]
    virtual public void OnValidate()
    {
        // Angles are kept within 0 to 90 degrees, but a reversed range is only warned about, so
        // start 60 and end 30 stay as they are.
        startAngle = Mathf.Clamp(startAngle, 0f, 90f);
        endAngle = Mathf.Clamp(endAngle, 0f, 90f);

        if (startAngle > endAngle)
        {
            Debug.LogWarning("Start angle must be smaller than end angle");
        }

        // A child pose always spans the full 0 to 90 range with no payload, and its orientation is
        // forced to BOTH unless the parent is PANEL; any other pose has its parent reset to NONE.
        if (pose == Pose.CHILD_POSE)
        {
            if (parentPose != ParentPose.PANEL)
            {
                orientation = Orientation.BOTH;
            }

            startAngle = 0;
            endAngle = 90;
            panelPayload = null;
        }
        else
        {
            parentPose = ParentPose.NONE;
        }
    }

    virtual public void Awake()
    {
        if (registerAlways)
        {
            registerPose();
        }
    }

    virtual public void Start()
    {
    }

    virtual public void OnDestroy()
    {
        Debug.Log("OnDestroy called");
        unregisterPose();
    }

    virtual public void Update()
    {
        // A payload edit counts only once a non-empty payload has been cached, which happens only
        // for P001 as pose or parent.
        if (pose != _pose ||
            (orientation != _orientation) ||
            startAngle != _startAngle ||
            endAngle != _endAngle ||
            (_panelPayload != null && _panelPayload.Length > 0 && panelPayload != _panelPayload)
           )
        {
            // Release first, so the old snapshot is used before registerPose overwrites it.
            unregisterPose();
            registerPose();
        }
    }

    virtual public void OnEnable()
    {
        if (!registerAlways)
        {
            registerPose();
        }
    }

    virtual public void OnDisable()
    {
        if (!registerAlways)
        {
            unregisterPose();
        }
    }

    virtual protected void registerPose()
    {
        _pose = pose;
        // The cast keeps the underlying enum value, so a ParentPose value is treated as the Pose
        // with the same number.
        _parentPose = (Pose)parentPose;
        _orientation = orientation;
        _startAngle = startAngle;
        _endAngle = endAngle;

        // update payload
        if (pose == Pose.P001 || _parentPose == Pose.P001)
        {
            _panelPayload = panelPayload;
        }

        // With listenersOnly set, registration is skipped but the listeners below are still
        // attached.
        if (!listenersOnly && !registered)
        {
            if (pose == Pose.CHILD_POSE)
            {
                // A panel parent is registered first with the child's orientation and range; if
                // that fails, the method returns before the child is registered or any listener is
                // attached.
                if (_parentPose == (Pose)ParentPose.PANEL || _parentPose == Pose.P001)
                {
                    registered = agapi.RegisterPose(_parentPose, orientation, startAngle, endAngle);
                    if (!registered)
                    {
                        if (_parentPose == Pose.P001 && (startAngle != 0 || endAngle != 90 || orientation != Orientation.BOTH))
                        {
                            Debug.LogWarning("ParentPose.PANEL needs to be registered with Orientation.BOTH, startAngle 0 and endAngle 90");
                        }
                        return;
                    }
                }
                registered = agapi.RegisterChildPose(_parentPose, orientation, startAngle, endAngle, _pose, 0, 0, 1, 1);
            }
            else
            {
                registered = agapi.RegisterPose(pose, orientation, startAngle, endAngle);
            }

            // A failed registration returns before subscribing, so listening stays false and no
            // events arrive until a later OnEnable or settings change retries.
            if (!registered)
            {
                Debug.LogWarning("Failed to register pose " + pose + ", " + orientation + ", range: " + startAngle + " - " + endAngle);
                if (pose == Pose.P001 && (startAngle != 0 || endAngle != 90 || orientation != Orientation.BOTH))
                {
                    Debug.LogWarning("Pose.X001 needs to be registered with Orientation.BOTH, startAngle 0 and endAngle 90");
                }
                return;
            }
            if (pose == Pose.CHILD_POSE)
            {
                Debug.Log("Registered child pose " + _pose + ", " + orientation + ", range: " + startAngle + " - " + endAngle + " parent " + _parentPose + ")");
            }
            else
            {
                Debug.Log("Registered pose " + _pose + ", " + orientation + ", range: " + startAngle + " - " + endAngle);
            }
        }

        if (!listening)
        {
            // Guarded by listening because subscribing twice would deliver each event twice.
            agapi.onPoseEvent += OnPoseListener;
            agapi.onPoseLostEvent += OnPoseLostListener;

            listening = true;
        }
    }

    virtual protected void unregisterPose()
    {
        if (listening)
        {
            agapi.onPoseEvent -= OnPoseListener;
            agapi.onPoseLostEvent -= OnPoseLostListener;

            listening = false;
        }

        if (registered)
        {
            bool ok;
            if (_pose == Pose.CHILD_POSE)
            {
                // ok reflects only the child release; the result of releasing the panel parent
                // below is not checked.
                ok = agapi.UnregisterChildPose(_parentPose, _orientation, _startAngle, _endAngle, _pose);
                // The panel parent that registerPose registered first is released too.
                if (_parentPose == (Pose)ParentPose.PANEL || _parentPose == Pose.P001)
                {
                    agapi.UnregisterPose(_parentPose, _orientation, _startAngle, _endAngle);
                }
            }
            else
            {
                ok = agapi.UnregisterPose(_pose, _orientation, _startAngle, _endAngle);
            }

            // Cleared even when release fails, so the next registerPose attempts registration
            // again instead of skipping it.
            registered = false;

            if (!ok)
            {
                Debug.LogWarning("Failed to unregister pose" + _pose + ", " + _orientation + ", range: " + _startAngle + " - " + _endAngle);
            }
            else
            {
                Debug.Log("Unregistered pose " + _pose + ", " + _orientation + ", range: " + _startAngle + " - " + _endAngle);
            }
        }
    }

    virtual protected bool IsEventWanted(PoseEvent e)
    {
        // Matches against the current public fields, not the snapshot; a null or empty
        // panelPayload accepts any event data.
        return e.Equals(pose, orientation, startAngle, endAngle)
            && (String.IsNullOrEmpty(panelPayload) || e.data == panelPayload);
    }

    private void OnPoseListener(PoseEvent e, bool isNew)
    {
        if (!IsEventWanted(e))
        {
            return;
        }

        // Without a headReferential or main camera, the offset is this object's forward direction
        // and the rotation is identity.
        Vector3 delta_pos = gameObject.transform.forward;

        Quaternion delta_rot = new Quaternion(0, 0, 0, 1);

        if (headReferential != null)
        {
            delta_pos = headReferential.transform.position;
            delta_rot = headReferential.transform.rotation;
            referential = headReferential;
        }
        else if (Camera.main != null)
        {
            delta_pos = Camera.main.transform.position;
            delta_rot = Camera.main.transform.rotation;
            referential = Camera.main.gameObject;
        }
        else
        {
            Debug.LogWarning("headReferential is missing and there is no Camera.main!");
        }

        // Calibration maps the event position first, then the referential rotates and offsets it:
        // with identity calibration, a camera at (0,1,0) with identity rotation and an event at
        // (0,0,2) give (0,1,2).
        Vector3 pos_unity = delta_pos + delta_rot * calibration.MultiplyPoint(e.GetPosition());

        // Applied right to left: the event rotation, then the calibration rotation, then the
        // referential rotation.
        Quaternion rot_unity = delta_rot * (calibration.rotation * e.GetRotation());

        OnPose(e, isNew, pos_unity, rot_unity);
    }

    private void OnPoseLostListener(PoseEvent e)
    {
        if (!IsEventWanted(e))
        {
            return;
        }

        OnPoseLost(e);
    }

    /// <summary>
    /// Subclasses override these hooks; the base versions only log.
    /// </summary>
    virtual public void OnPose(PoseEvent e, bool isNew, Vector3 position, Quaternion rotation)
    {
        Debug.Log("OnPose(new: " + isNew + "): " + e);
    }

    virtual public void OnPoseLost(PoseEvent e)
    {
        Debug.Log("OnPoseLost: " + e);
    }

    /// <summary>
    /// Logs the current and cached settings together, so a pending re-registration shows as a
    /// mismatch.
    /// </summary>
    public void debugState()
    {
        string state = "PoseHandler state";
        state += "  current: " + pose + ", " + orientation + ", range: " + startAngle + " - " + endAngle + "\n";
        state += "  cached: " + _pose + ", " + _orientation + ", range: " + _startAngle + " - " + _endAngle + "\n";
        Debug.Log(state);
    }

    public PoseHandler() { }
    protected internal PoseHandler(System.UIntPtr ptr) : base(ptr) { }
    protected internal unsafe PoseHandler(System.UIntPtr ptr, long* args) : this() { }
}
