using System;
using UnityEngine;
using Melreren;
using UnityEngine.UI;

public class WebCamHandler : MonoBehaviour
{

    protected UnityAgapi agapi;
    protected WebCamTexture webcam;

    public RawImage webcam_image;

    [Header("Requested resolution")]
    [Tooltip("Preferred WebCam frame width in pixels")]
    public int webcamWidth = 640;
    [Tooltip("Preferred WebCam frame height in pixels")]
    public int webcamHeight = 480;

    [Header("Known FOV")]
    [Tooltip("Horizontal field of view in degrees")]
    public float webcamFovHorizontal = 0;
    [Tooltip("Vertical field of view in degrees")]
    public float webcamFovVertical = 0;

    protected double[] webcamLICC = new double[4];

    [Header("Advanced options")]
    [Tooltip("Camera preview calibration")]
    public bool autoCam2Display = true;
    [Tooltip("Webcam start index")]
    public int webcamStartIdx = 0;
    [Tooltip("Debug camera heading")]
    public bool debugHeading = false; // for debug purpose
    [Tooltip("Prevent screen to go dim")]
    public bool preventScreenToSleep = true;

    protected Color32[] imageData;
    protected Camera mCamera;
    void Reset()
    {

    }

    void Start()
    {
        agapi = UnityAgapi.Instance;

        mCamera = Camera.main;
        if (mCamera == null)
        {
            Debug.LogError("Camera.main is null. Check in Editor that is properly tageed.");
        }

        if (preventScreenToSleep)
        {
            Debug.Log("Screen set to never sleep");
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        // Check how many cameras we have
        WebCamDevice[] devices = WebCamTexture.devices;

        if (devices.Length == 0)
        {
            Debug.LogError("Found no WebCams!");
            return;
        }

        int startIdx = 0;
        // An index past the end selects the last device. Zero or a negative index selects the
        // first one.
        if (webcamStartIdx >= devices.Length)
        {
            startIdx = devices.Length - 1;
        }
        else if (webcamStartIdx > 0)
        {
            startIdx = webcamStartIdx;
        }

        // Devices from startIdx on are tried in turn; the first one that plays is kept, and one
        // that fails passes on to the next.
        for (int idx = startIdx; idx < devices.Length; idx++)
        {
            try
            {
                Debug.Log("Opening camera [" + idx + "]: " + devices[idx].name);
                webcam = new WebCamTexture(devices[idx].name, webcamWidth, webcamHeight);
                if (webcam_image)
                {
                    webcam_image.texture = webcam;
                }
                webcam.Play();
                break;
            }
            catch (Exception e)
            {
                Debug.Log("WebCam error: " + e.Message);
            }
        }

        // Sized from the webcam that the loop kept, and again in Update when its frames differ
        // (a size read before the first frame is only a placeholder). If no device opened, this
        // throws, and the buffer stays null, so detection is skipped.
        imageData = new Color32[webcam.width * webcam.height];
    }

    void Update()
    {

        if (autoCam2Display && webcam)
        {

            // calibration of the camera, canvas and webcam display
            if (mCamera != null && mCamera.fieldOfView != webcamFovVertical)
            {
                Debug.LogWarning("Camera FOV (=" + webcamFovVertical + ") is not equal with the Main Camera FOV (" + Camera.main.fieldOfView + ")!");
                mCamera.fieldOfView = webcamFovVertical;
            }

            // units of height of button and distance use the same "units".
            float distanceToArea = (webcam.height * .5f) / Mathf.Tan(Camera.main.fieldOfView * .5f * Mathf.Deg2Rad);

            if (mCamera != null && mCamera.farClipPlane < distanceToArea)
            {
                Debug.LogWarning("Make sure your Main Camera far clipping plane is bigger than " + distanceToArea);
                // Adding one unit keeps the canvas, which is placed at distanceToArea, inside the
                // far clip plane.
                mCamera.farClipPlane = distanceToArea + 1;
            }

            // setup "this" canvas for webcam display object
            Canvas c = this.gameObject.GetComponent<Canvas>();
            c.renderMode = RenderMode.WorldSpace;
            RectTransform rt = GetComponent<RectTransform>();
            // Set size of Raw Image to size of Webcam Image
            rt.sizeDelta = new Vector2(webcam.width, webcam.height);
            // Set pivot to centre of raw image
            rt.pivot = new Vector2(0.5f, 0.5f);
            // Set position of Raw Image to directly in front of centre of camera, at set distance
            rt.localPosition = new Vector3(0f, 0f, distanceToArea);
        }

        if (agapi.Update())
        {

            // Detection only receives frames that are new, and only after the pixel buffer has
            // been allocated.
            if (webcam && webcam.didUpdateThisFrame && (imageData != null))
            {

                if (imageData.Length != webcam.width * webcam.height)
                {
                    imageData = new Color32[webcam.width * webcam.height];
                }

                // GetPixels32 writes into the preallocated buffer, so no new array is created for
                // each frame of the same size.
                webcam.GetPixels32(imageData);

                Agapi.Frame frame = new Agapi.Frame(UnityAgapi.Color32ToY(imageData), webcam.width, webcam.height);

                // Marks the frame as flipped.
                frame.flipped = true;

                // The detector takes FOV in radians, while the inspector fields are in degrees.
                frame.FOV[0] = webcamFovHorizontal * Mathf.Deg2Rad; // FOV is expected in radians;
                frame.FOV[1] = webcamFovVertical * Mathf.Deg2Rad;

                frame.LICC = webcamLICC;

                agapi.Detect(frame);
            }
        }

        if (debugHeading)
        {
            Debug.DrawRay(transform.position, transform.forward, Color.blue);
        }
    }

    void OnDestroy()
    {

        if (webcam != null)
        {
            Debug.Log("Stopping WebCam");
            webcam.Stop();
        }

        if (agapi != null)
        {
            agapi.Abort();
            agapi = null;
        }

        imageData = null;
    }

    public WebCamHandler() { }
    protected internal WebCamHandler(System.UIntPtr ptr) : base(ptr) { }
    protected internal unsafe WebCamHandler(System.UIntPtr ptr, long* args) : this() { }
}
