// Stand-in for the engine's networking enums that the parts use (UnityEngine.Networking).
namespace UnityEngine.Networking
{
    /// <summary>A channel's quality of service.</summary>
    public enum QosType
    {
        Unreliable = 0,
    }
}
