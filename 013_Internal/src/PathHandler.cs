using UnityEngine;
using Melreren;

/// <summary>
/// Handles the registration and unregistration of pose events (paths), based on the GameObject's enabled status.
/// </summary>
public class PathHandler : MonoBehaviour {

	/// <summary>
	/// The agapi instance.
	/// </summary>
	protected UnityAgapi agapi = UnityAgapi.Instance;

    /// <summary>
    /// Direction of the path event.
    /// </summary>
    public enum PathDirection
    {
        BOTH,
        POSITIVE,
        NEGATIVE
    }

    /// <summary>
    /// The pose to register.
    /// </summary>
    [Tooltip("Pose to register")]
    public Pose pose = Pose.FLAT_HAND;

	/// <summary>
	/// The pose orientation.
	/// </summary>
	[Tooltip("Pose orientation")]
	public Orientation orientation = Orientation.FORWARD | Orientation.PALM;

	/// <summary>
	/// Pose angle range start.
	/// </summary>
	[Tooltip("Pose angle range start")]
	public float startAngle;

	/// <summary>
	/// Pose angle range end.
	/// </summary>
	[Tooltip("Pose angle range end")]
	public float endAngle;

    /// <summary>
    /// Type of the path event.
    /// </summary>
    [Tooltip("Path type to register")]
    public Path path = Path.HORIZONTAL;

    /// <summary>
    /// Direction of the path event.
    /// </summary>
    [Tooltip("Path direction to filter events")]
    public PathDirection pathDirection = PathDirection.BOTH;

    /// <summary>
    /// Register pose even if the object is disabled
    /// </summary>
    [Tooltip("Register pose even if the object is disabled")]
    public bool registerAlways = false;

    /// <summary>
    /// Attach listeners only
    /// </summary>
    [Tooltip("Attach pose listeners only, don't register for poses")]
    public bool listenersOnly = false;

    /// <summary>
    /// Determines if the path event are registered.
    /// </summary>
    protected bool registered = false;

    /// <summary>
    /// Determines if the path event listener is attached.
    /// </summary>
    protected bool listening = false;

    /// <summary>
    /// Caching parameters to see if registering again is needed.
    /// </summary>
    protected Pose _pose;
    protected Orientation _orientation;
    protected float _startAngle;
    protected float _endAngle;
    protected Path _path;

    /// <summary>
    /// Unity Awake method
    /// </summary>
    public virtual void Awake()
    {
        // With registerAlways, registration happens once here and OnEnable/OnDisable do nothing,
        // so events still arrive while the object is disabled.
        if (registerAlways)
        {
            registerPath();
        }
    }

    /// <summary>
    /// Unity Start method.
    /// </summary>
    public virtual void Start () 
	{
	}

    /// <summary>
    /// Unity OnDestroy method.
    /// </summary>
    public virtual void OnDestroy()
    {
        unregisterPath();
    }
	
	/// <summary>
	/// Unity Update method
	/// </summary>
	public virtual void Update ()
    {
        // Comparing against the cached copies lets Inspector or script edits take effect at
        // runtime; any change unregisters the old values and registers the new ones.
        if (pose != _pose ||
            orientation != _orientation ||
            startAngle != _startAngle ||
            endAngle != _endAngle ||
            path != _path)
        {
            unregisterPath();
            registerPath();
        }
    }

    /// <summary>
    /// Unity OnEnable method.
    /// </summary>
    public virtual void OnEnable ()
	{
        if (!registerAlways)
        {
            registerPath();
        }
    }
	
	/// <summary>
	/// Unity OnDisable method.
	/// </summary>

	public virtual void OnDisable ()
	{
        if (!registerAlways)
        {
            unregisterPath();
        }
    }

    /// <summary>
    /// Registers path event if it is not registered
    /// </summary>
    protected void registerPath()
    {
        // Caches the values before registering, so Update stops retrying every frame even when
        // registration fails.
        _pose = pose;
        _orientation = orientation;
        _startAngle = startAngle;
        _endAngle = endAngle;
        _path = path;

        // With listenersOnly the SDK registration is skipped and registered stays false, so
        // unregisterPath only detaches the listener.
        if (!listenersOnly)
        {
            // Register the path event
            registered = agapi.RegisterPath(pose, orientation, startAngle, endAngle, path);
            if (!registered)
            {
                Debug.LogWarning("Failed to register path " + pose + ", " + orientation + ", " + path);
                // On failure the listener is not attached, so no events reach OnPath until a
                // parameter changes and Update registers again.
                return;
            }
        }

        // Listen for event if not listening yet (prevents multiple listeners)
        if (!listening)
        {
            agapi.onPathEvent += OnPathListener;
            listening = true;
        }
    }

    /// <summary>
    /// Unregisters path event if it is registered
    /// </summary>
    protected void unregisterPath()
    {
		if (listening)
		{
            agapi.onPathEvent -= OnPathListener;
			listening = false;
		}

        if (registered)
		{
            // Unregister 
            agapi.UnregisterPath(_pose, _orientation, _startAngle, _endAngle, _path);
            registered = false;
		}
	}

    /// <summary>
    /// Check if a PathEvent is the one GameObject wants.
    /// 
    /// Virtual so it can be overridden to put more conditions.
    /// </summary>
    protected virtual bool IsEventWanted(PathEvent e)
    {
        // Several handlers may share the one onPathEvent, so each keeps only events that match its
        // own parameters.
        return e.Equals(pose, orientation, startAngle, endAngle, path);
    }

    /// <summary>
    /// OnPathEvent is in UnityAgapi context at this stage, so it's better to forward references ASAP
    /// </summary>
    private void OnPathListener(PathEvent e)
    {
        // Make sure this listener is only called for our own events
        if (!IsEventWanted(e))
        {
            return;
        }

        // Get the components to filter by direction
        float pathComponent = 0;
        // Index 0, 1 and 2 of pathMotion are read for horizontal, vertical and rotational paths;
        // any other path leaves the component at 0, which passes every direction filter.
        switch (path)
        {
            case Path.HORIZONTAL:
                pathComponent = e.pathMotion[0];
                break;
            case Path.VERTICAL:
                pathComponent = e.pathMotion[1];
                break;
            case Path.ROTATIONAL:
                pathComponent = e.pathMotion[2];
                break;
        }

        // Filter based on direction
        if (this.pathDirection == PathDirection.BOTH || 
            (this.pathDirection == PathDirection.POSITIVE && pathComponent >= 0.0f) ||
            (this.pathDirection == PathDirection.NEGATIVE && pathComponent <= 0.0f))
        {
            OnPath(e);
        }
    }

    /// <summary>
    /// Override point for derived components; it is called only for events that pass the parameter
    /// and direction filters.
    /// </summary>
    public virtual void OnPath(PathEvent e)
    {
        Debug.Log("OnPath: " + e);
    }

	public PathHandler() { }
	protected internal PathHandler(System.UIntPtr ptr) : base(ptr) { }
	protected internal unsafe PathHandler(System.UIntPtr ptr, long* args) : this() { }
}
