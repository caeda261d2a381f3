/*
 * Applies a detected pose to a Unity object, with position and rotation each gated by its own
 * flag; in screen mode the position comes from the event's normalized image center and camera
 * depth instead of p.
 */
using Melreren;
using UnityEngine;

// Handles a detection event
public class PoseTransformer : PoseHandler {
    [Tooltip("Update object rotation from detection event")]
    public bool enableRotation = true;

    [Tooltip("Update object position from detection event")]
    public bool enableTranslation = true;

    [Tooltip("Use screen space to position the object from event")]
    public bool relativeToScreen = false;

    protected void TransformPose(GameObject obj, PoseEvent e, Vector3 p, Quaternion q) {
        // Set position of 3D Object
        if (enableTranslation) {
            if (relativeToScreen) {
                float x = e.relativeImage.centerX * Camera.main.pixelWidth;
                // Unity screen space starts at the bottom-left, so centerY is flipped: 0.25 on a
                // 1080-pixel screen gives y 810.
                float y = (1.0f - e.relativeImage.centerY) * Camera.main.pixelHeight;
                // ScreenToWorldPoint reads z as distance from the camera; centerZ 1500 gives 1.5.
                float z = e.absoluteCamera.centerZ / 1000.0f;

                obj.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(x, y, z));
            }
            else {
                obj.transform.position = p;
            }
        }

        // Set rotation of 3D Object
        if (enableRotation) {
            obj.transform.rotation = q;
        }
    }

    public PoseTransformer() { }
    protected internal PoseTransformer(System.UIntPtr ptr) : base(ptr) { }
    protected internal unsafe PoseTransformer(System.UIntPtr ptr, long* args) : this() { }
}
