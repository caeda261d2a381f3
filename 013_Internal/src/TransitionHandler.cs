/*
 * Connects a Unity component to pose transitions reported by UnityAgapi. The inspector fields give
 * a start pose and an end pose, each with an orientation and an angle range; these are registered
 * with the shared instance and paired with a subscription to its transition event. Registration
 * follows OnEnable and OnDisable, or Awake and OnDestroy when registerAlways is set. Update
 * re-registers whenever an inspector value differs from the copy taken at the last registration.
 * Matching events are converted from head-relative to world coordinates, using a head object or
 * the main camera, and passed to the overridable OnTransition.
 */
using UnityEngine;
using Melreren;

public class TransitionHandler : MonoBehaviour
{
    /// <summary>
    /// Every handler takes the same UnityAgapi.Instance, so registrations and event subscriptions
    /// from all handlers go to one object.
    /// </summary>
    protected UnityAgapi agapi = UnityAgapi.Instance;

    [Tooltip("Transition start pose")]
    public Pose fromPose = Pose.RightHandPushLeftHandNeutral;
    [Tooltip("Transition start pose orientation")]
    public Orientation fromOrientation = Orientation.LandscapeLeft;
    [Tooltip("The origin for the detection when using absolute coordinates as GameObject, when needed")]
    public GameObject headReferential;

    [Tooltip("Transition start pose angle range start")]
    public float fromStartAngle;
    [Tooltip("Transition start pose angle range end")]
    public float fromEndAngle;

    [Tooltip("Transition end pose")]
    public Pose toPose = Pose.RightHandNeutralLeftHandNeutral;
    [Tooltip("Transition end pose orientation")]
    public Orientation toOrientation = Orientation.LandscapeLeft;

    [Tooltip("Transition end pose angle range start")]
    public float toStartAngle;
    [Tooltip("Transition end pose angle range end")]
    public float toEndAngle;

    [Tooltip("Register pose even if the object is disabled")]
    public bool registerAlways = false;
    [Tooltip("Attach pose listeners only, don't register for poses")]
    public bool listenersOnly = false;

    /// <summary>
    /// The two flags track what unregisterTransition must undo. They are separate because
    /// listenersOnly subscribes without registering, and a failed registration returns before
    /// subscribing.
    /// </summary>
    protected bool registered = false;
    protected bool listening = false;
    /// <summary>
    /// These copies hold the values used at the last registration. Update compares against them to
    /// detect edits, and unregisterTransition passes them so the removal matches what was
    /// registered, even after the public fields changed.
    /// </summary>
    protected Pose _fromPose;
    protected Orientation _fromOrientation;
    protected float _fromStartAngle;
    protected float _fromEndAngle;
    protected Pose _toPose;
    protected Orientation _toOrientation;
    protected float _toStartAngle;
    protected float _toEndAngle;

    protected GameObject referential = null;

    public virtual void Awake()
    {
        // With registerAlways, registration happens once here and stays while the object is
        // disabled; only OnDestroy removes it.
        if (registerAlways)
        {
            registerTransition();
        }
    }

    // Start is called before the first frame update
    public virtual void Start()
    {
    }

    public virtual void OnDestroy()
    {
        // This runs in both modes; the flags turn it into a no-op if OnDisable already
        // unregistered.
        unregisterTransition();
    }

    public virtual void OnEnable()
    {
        if (!registerAlways)
        {
            registerTransition();
        }
    }

    public virtual void OnDisable()
    {
        if (!registerAlways)
        {
            unregisterTransition();
        }
    }

    public virtual void Update()
    {
        // Re-register transition if from or to poses have changed
        if (fromPose != _fromPose ||
            fromOrientation != _fromOrientation ||
            fromStartAngle != _fromStartAngle ||
            fromEndAngle != _fromEndAngle ||
            toPose != _toPose ||
            toOrientation != _toOrientation ||
            toStartAngle != _toStartAngle ||
            toEndAngle != _toEndAngle)
        {
            // The order matters: unregister uses the old copies, then register refreshes them.
            // Example: changing toEndAngle from 30 to 45 removes the range ending at 30 before
            // adding the one ending at 45.
            unregisterTransition();
            registerTransition();
        }
    }

    protected void registerTransition()
    {
        // The copies are refreshed before the registration attempt, so a failed registration is
        // not retried every frame; the next retry waits for another field change.
        _fromPose = fromPose;
        _fromOrientation = fromOrientation;
        _fromStartAngle = fromStartAngle;
        _fromEndAngle = fromEndAngle;
        _toPose = toPose;
        _toOrientation = toOrientation;
        _toStartAngle = toStartAngle;
        _toEndAngle = toEndAngle;

        if (!listenersOnly)
        {
            registered = agapi.RegisterTransition(fromPose, fromOrientation, fromStartAngle, fromEndAngle, toPose, toOrientation, toStartAngle, toEndAngle);
            if (!registered)
            {
                Debug.LogWarning("Failed to register transition: " + fromPose + "(" + fromOrientation + ") -> " + toPose + "(" + toOrientation + ")");
                return;
            }
        }

        // This guard prevents a second subscription, which would deliver each event twice.
        if (!listening)
        {
            agapi.onTransitionEvent += OnTransitionListener;
            listening = true;
        }
    }

    protected void unregisterTransition()
    {
        if (listening)
        {
            agapi.onTransitionEvent -= OnTransitionListener;
            listening = false;
        }

        if (registered)
        {
            agapi.UnregisterTransition(_fromPose, _fromOrientation, _fromStartAngle, _fromEndAngle, _toPose, _toOrientation, _toStartAngle, _toEndAngle);
            registered = false;
        }
    } 

    // Override to control which events are forwarded to the OnTransition() function
    protected virtual bool IsEventWanted(TransitionEvent e)
    {
        // This compares against the current public fields, not the copies; after an edit, the two
        // agree again once Update has re-registered.
        return e.Equals(fromPose, fromOrientation, fromStartAngle, fromEndAngle, toPose, toOrientation, toStartAngle, toEndAngle);
    }

    private void OnTransitionListener(TransitionEvent e)
    {
        if (IsEventWanted(e))
        {
            // These are the fallbacks when no referential is found: the forward vector as position
            // and the identity rotation.
            Vector3 position = transform.forward;
            Quaternion rotation = new Quaternion(0, 0, 0, 1);

            // headReferential takes priority over Camera.main, and referential records which
            // object was used.
            if (headReferential != null)
            {
                position = headReferential.transform.position;
                rotation = headReferential.transform.rotation;
                referential = headReferential;
                Debug.Log("headReferential!=null: \n"+position+rotation);
            }
                
            else if (Camera.main != null){
                position = Camera.main.transform.position;
                rotation = Camera.main.transform.rotation;
                referential = Camera.main.gameObject;
                Debug.Log("Camera.main != null: \n"+position+rotation);
            }
            else
            {
                Debug.LogWarning("headReferential is missing and there is no Camera.main!");
            }
            // Head-relative to world: the start pose's offset is rotated by the referential's
            // rotation and added to its position.
            Vector3 startPosition = position + rotation * e.poseIn.GetPosition();
            Quaternion startRotation = rotation * e.poseIn.GetRotation();

            // With the referential at (0,1.6,0), identity rotation and a poseIn offset of
            // (0,0,0.5), OnTransition receives the position (0,1.6,0.5).
            OnTransition(e, startPosition, startRotation);
        }
    }

    // Override for your own use case
    public virtual void OnTransition(TransitionEvent e, Vector3 position, Quaternion rotation)
    {
        // The default only logs; subclasses receive the world-space position and rotation of the
        // transition's start pose.
        Debug.Log("OnTransition: " + e);
    }

    public TransitionHandler() { }
    protected internal TransitionHandler(System.UIntPtr ptr) : base(ptr) { }
    protected internal unsafe TransitionHandler(System.UIntPtr ptr, long* args) : this() { }
}
