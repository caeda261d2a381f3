using UnityEngine;
using Melreren;

//───────────────────────────────────────────────────────────────────────────────
/*  

	This component can be used for testing and debugging. Just attach it to any 
	game object in your scene, and it will log to console whenever a pose event
	of an enabled kind is received.
	
*/
//───────────────────────────────────────────────────────────────────────────────

public class AgapiDebugListener : MonoBehaviour
{
    /// <summary>
    /// Off by default, since a field left unset in the inspector stays false.
    /// </summary>
    public bool logPoseDetectedEvents;
    public bool logPoseMotionEvents = false;
    public bool logPoseLostEvents;
    public bool logTransitionEvents = false;
    public bool logPathEvents = false;

    void OnEnable()
    {
		Agapi e= UnityAgapi.Instance;
        // Handlers are subscribed in OnEnable and removed in OnDisable, so a disabled component
        // logs nothing and adds no duplicate handlers when enabled again.
        e.onPoseEvent += this.OnPose;
        e.onPoseLostEvent += this.OnPoseLost;
        e.onPathEvent += this.OnPath;
        e.onTransitionEvent += this.OnTransition;
	}

    void OnDisable()
    {
		Agapi e= UnityAgapi.Instance;
        e.onPoseEvent -= this.OnPose;
        e.onPoseLostEvent -= this.OnPoseLost;
        e.onPathEvent -= this.OnPath;
        e.onTransitionEvent -= this.OnTransition;
    }

    /// <summary>
    /// isNew separates the first report of a pose from later motion reports of the same pose.
    /// </summary>
    void OnPose(PoseEvent e, bool isNew)
    {
        if (isNew && logPoseDetectedEvents)
            Debug.Log("Pose detected: " + e);
        if (!isNew && logPoseMotionEvents)
            Debug.Log("Pose motion: " + e);
    }

    void OnPoseLost(PoseEvent e)
    {
        if (logPoseLostEvents)
            Debug.Log("Pose lost: " + e);
    }

    void OnTransition(TransitionEvent e)
    {
        if (logTransitionEvents)
            Debug.Log("Transition: " + e);
    }

    void OnPath(PathEvent e)
    {
        if (logPathEvents)
            Debug.Log("Path: " + e);
    }

    public AgapiDebugListener() { }
    protected internal AgapiDebugListener(System.UIntPtr ptr) : base(ptr) { }
    protected internal unsafe AgapiDebugListener(System.UIntPtr ptr, long* args) : this() { }
}
