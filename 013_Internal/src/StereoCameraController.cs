/*
 * Places and aims a pair of eye cameras for stereo viewing, using the separation, inward angle and
 * field of view held in the public fields. Awake stores the most recently awakened instance for
 * static access. Start and Update both push the current field values through the setters, in edit
 * mode as well, so a field changed directly takes effect on the next frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class StereoCameraController : MonoBehaviour
{
    protected static StereoCameraController _instance;

    public static StereoCameraController instance
    {
        get
        {
            // When no instance has awoken, the getter only logs a message and still returns null.
            if (_instance == null)
            {
                Debug.Log("Add CameraController to the Scene!");
            }
            return _instance;
        }
    }

    public float pupillaryDistance = 0.0325f;
    public float fieldOfView = 13.5f;
    public float angleCorrection = 0.75f;

    public Camera LeftEyeCamera;
    public Camera RightEyeCamera;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        SetPupillaryDistance(pupillaryDistance);
        SetAngleCorrection(angleCorrection);
        SetFieldOfView(fieldOfView);
    }

    void Update()
    {
        SetPupillaryDistance(pupillaryDistance);
        SetAngleCorrection(angleCorrection);
        SetFieldOfView(fieldOfView);
    }

    /// <summary>
    /// Each eye moves dist along local x, so the cameras end up twice that apart: 0.0325 gives
    /// 0.065.
    /// </summary>
    public void SetPupillaryDistance(float dist)
    {
        pupillaryDistance = dist;
        LeftEyeCamera.transform.localPosition = new Vector3(-pupillaryDistance, 0, 0);
        RightEyeCamera.transform.localPosition = new Vector3(pupillaryDistance, 0, 0);
    }

    /// <summary>
    /// The eyes turn by opposite yaw angles in degrees, so a positive angle turns the left eye
    /// right and the right eye left, toward each other.
    /// </summary>
    public void SetAngleCorrection(float angle)
    {
        angleCorrection = angle;
        LeftEyeCamera.transform.localRotation = Quaternion.Euler(0, angleCorrection, 0);
        RightEyeCamera.transform.localRotation = Quaternion.Euler(0, -angleCorrection, 0);
    }

    /// <summary>
    /// Unity's Camera.fieldOfView is the vertical angle in degrees, and both eyes get the same
    /// value.
    /// </summary>
    public void SetFieldOfView(float fov)
    {
        fieldOfView = fov;
        LeftEyeCamera.fieldOfView = fieldOfView;
        RightEyeCamera.fieldOfView = fieldOfView;
    }

    public StereoCameraController() { }
    protected internal StereoCameraController(System.UIntPtr ptr) : base(ptr) { }
    protected internal unsafe StereoCameraController(System.UIntPtr ptr, long* args) : this() { }
}
