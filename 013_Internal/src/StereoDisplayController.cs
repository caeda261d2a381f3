/*
 * Keeps one scene-wide controller for an extended stereo display. The enableStereo setter,
 * OnEnable and OnDisable all go through SetExtendDisplay, which here only logs and returns false.
 */
using UnityEngine;

public class StereoDisplayController : MonoBehaviour
{
    protected AndroidJavaClass unityPlayer;
    protected AndroidJavaObject currentActivity;

    protected bool _enableStereo = true;
    public bool enableStereo
    {
        get
        {
            return _enableStereo;
        }
        set
        {
            _enableStereo = value;
            // Applies every assignment at once, even when the value has not changed.
            SetExtendDisplay(_enableStereo);
        }
    }

    protected static StereoDisplayController _instance = null;
    public static StereoDisplayController Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.Log("Add StereoDisplayController to the Scene!");
            }
            return (_instance);
        }
    }

    void Awake()
    {
        // The last instance to wake becomes the one Instance returns. Any earlier instance is
        // replaced there, not destroyed.
        _instance = this;
    }

    void OnEnable()
    {
        InitJavaClass();
        SetExtendDisplay(enableStereo);
    }
    void OnDisable()
    {
        // Requests false without changing _enableStereo, so OnEnable restores the stored choice.
        SetExtendDisplay(false);
    }

    void InitJavaClass()
    {
    }

    public bool SetExtendDisplay(bool enabled)
    {
        Debug.Log("SetExtendDisplay not supported on this device!");
        return (false);
    }

    public StereoDisplayController() { }
    protected internal StereoDisplayController(System.UIntPtr ptr) : base(ptr) { }
    protected internal unsafe StereoDisplayController(System.UIntPtr ptr, long* args) : this() { }
}
