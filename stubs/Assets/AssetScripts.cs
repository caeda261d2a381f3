// Stand-ins for the third-party asset scripts the game uses but does not hold (Unluck's animated
// mesh, FPS counter and flag GUI, and a smooth camera orbit): the members the game calls only.
using System;
using UnityEngine;

/// <summary>Plays a mesh animation; Airplane slows it by playSpeed and stops it by enabled.</summary>
public class UnluckAnimatedMesh : MonoBehaviour
{
    public float playSpeed = 1f;

    public UnluckAnimatedMesh() { }
    protected internal UnluckAnimatedMesh(UIntPtr ptr) : base(ptr) { }
    protected internal unsafe UnluckAnimatedMesh(UIntPtr ptr, long* args) : this() { }
}

public class UnluckFPS : MonoBehaviour
{
    public UnluckFPS() { }
    protected internal UnluckFPS(UIntPtr ptr) : base(ptr) { }
    protected internal unsafe UnluckFPS(UIntPtr ptr, long* args) : this() { }
}

public class UnluckFlagGUI : MonoBehaviour
{
    public UnluckFlagGUI() { }
    protected internal UnluckFlagGUI(UIntPtr ptr) : base(ptr) { }
    protected internal unsafe UnluckFlagGUI(UIntPtr ptr, long* args) : this() { }
}

public class SmoothCameraOrbit : MonoBehaviour
{
    public SmoothCameraOrbit() { }
    protected internal SmoothCameraOrbit(UIntPtr ptr) : base(ptr) { }
    protected internal unsafe SmoothCameraOrbit(UIntPtr ptr, long* args) : this() { }
}
