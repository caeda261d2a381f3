using UnityEngine;
using Melreren;

/// <summary>
/// Helper to follow pose 
/// 
/// NOTE: for a more generic and powerful solution, please refer to the samples created by Melreren
/// (<see href="https://dev.melreren.com/docs/assets.html"/>).
/// </summary>
public class FollowPoseHandler : PoseTransformer
{
    /// <summary>
    /// When false, the object is shown only while a pose is tracked and hidden again as soon as
    /// that pose is lost.
    /// </summary>
    [Tooltip("Keep object visible/active even when there is no detections")]
    public bool alwaysVisible = true;
    
    // Start is called before the first frame update
    public override void Start()
    {
        // The base setup runs before the visibility change so the object starts hidden when
        // alwaysVisible is false.
        base.Start();
        // Hide object 
        gameObject.SetActive(alwaysVisible);
    }

    /// <summary>
    /// Follows the pose given by the sensor input
    /// </summary>
    /// <param name="e">Pose event</param>
    /// <param name="isNew">If this is a new pose</param>
    /// <param name="p">Pose position</param>
    /// <param name="q">Pose rotation</param>
    public override void OnPose(PoseEvent e, bool isNew, Vector3 p, Quaternion q)
    {
        // Show object 
        gameObject.SetActive(true);
        // Update transforms 
        TransformPose(gameObject, e, p, q);
    }
    
    /// <summary>
    /// Stop following pose
    /// </summary>
    /// <param name="e">Pose event that was lost</param>
    public override void OnPoseLost(PoseEvent e)
    {
        // Hide object 
        gameObject.SetActive(alwaysVisible);
    }

    public FollowPoseHandler() { }
    protected internal FollowPoseHandler(System.UIntPtr ptr) : base(ptr) { }
    protected internal unsafe FollowPoseHandler(System.UIntPtr ptr, long* args) : this() { }
}
