using UnityEngine;
using Melreren;

/// <summary>
/// Helper class to hover over an object and check if an object is affected on hover
/// </summary>
public class HoverPoseHandler : PoseHandler
{
    [Tooltip("Length of the hand reach")]
    public float lengthHandReach = 2f;

    // Members
    protected bool isHovered;        // Hover status
    
    // Keep track of the pose that did the hover to isolate from the others and simulate physical constraints
    // of one hand hovering
    protected uint hoverEventId;

    // Properties
    /// <summary>
    /// Is the handler affected by a hover
    /// </summary>
    public bool hoverred
    {
        get => isHovered;
        private set => isHovered = value;
    }

    // Start is called before the first frame update
    public override void Start()
    {
        // Call parent class's implementation (very important)
        base.Start();

        hoverred = false;
    }

    /// <summary>
    /// Called when we track a pose
    /// </summary>
    /// <param name="e">The pose event</param>
    /// <param name="isNew">Is the pose new or updated</param>
    /// <param name="pos">Position</param>
    /// <param name="rot">Rotation</param>
    public override void OnPose(PoseEvent e, bool isNew, Vector3 pos, Quaternion rot)
    {
        // Only accept hover from one hand (first hand to check)
        if(hoverEventId != 0 && hoverEventId != e.id)
        {
            // Poses from any other id are ignored until the holding pose leaves or is lost; an id
            // of 0 means no pose holds the hover.
            return;
        }
        
        // Check if camera pose overlap the object
        if (CheckIfPoseHitsObject(pos))
        {
            // If not already hoverred, notify the onHoverEnterevent to do something
            if (!hoverred)
            {
                hoverred = true;
                // The first pose that enters claims the hover, and further hits from it raise no
                // new enter.
                hoverEventId = e.id;
                OnHoverEnter();
            }
        } 
        else if(hoverred)
        {
            // Hoverring ended 
            hoverred = false;
            // Clearing the id frees the hover so another pose can claim it.
            hoverEventId = 0;
            OnHoverLeave();
        }
    }

    /// <summary>
    /// Called when we stop tracking pose because it's either gone or expired
    /// </summary>
    /// <param name="e">The pose event</param>
    public override void OnPoseLost(PoseEvent e)
    {
        // Losing a pose other than the one holding the hover leaves the hover state untouched.
        if (hoverred && hoverEventId == e.id)
        {
            // Hoverring ended because the pose is gone or expired 
            OnHoverLeave();
            // Leave is raised before the state is cleared, so an override still sees hoverred as
            // true and the id of the leaving pose.
            hoverred = false; 
            hoverEventId = 0;
        }
    }

    /// <summary>
    /// Public virtual function to call before an implementation.
    /// Only logs by default.
    /// </summary>
    public virtual void OnHoverEnter()
    {
        Debug.Log("OnHoverEnter");
    }

    /// <summary>
    /// Public virtual function to call after an implementation.
    /// Only logs by default.
    /// </summary>
    public virtual void OnHoverLeave()
    {
        Debug.Log("OnHoverLeave");
    }

    /// <summary>
    /// Raycast tp check if the object is hit by a given pose
    /// </summary>
    /// <param name="pose">Position to check the raycast from</param>
    /// <returns>Returns true if the object is hit by the pose</returns>
    private bool CheckIfPoseHitsObject(Vector3 pose)
    {
        // Raycast
        Debug.DrawRay(referential.transform.position, pose - referential.transform.position, Color.green);
        RaycastHit hit;
        // The ray starts at the referential and points at the pose, but it stops at
        // lengthHandReach, so a farther object is never reached.
        if (Physics.Raycast(
                origin: referential.transform.position,
                direction: pose - referential.transform.position,
                hitInfo: out hit,
                maxDistance: lengthHandReach,
                layerMask: Physics.DefaultRaycastLayers,
                queryTriggerInteraction: QueryTriggerInteraction.UseGlobal))
        {
            // A hit counts only when this object is the nearest collider along the ray; a closer
            // collider blocks it.
            if(gameObject == hit.transform.gameObject)
            {
                Debug.Log("Raycast hit!");
                return true;
            }
        }
        return false;
    }

    public HoverPoseHandler() { }
    protected internal HoverPoseHandler(System.UIntPtr ptr) : base(ptr) { }
    protected internal unsafe HoverPoseHandler(System.UIntPtr ptr, long* args) : this() { }
}
