using UnityEngine;
using Melreren;

public class PoseData
{
    public uint id;
    public Vector3 position;
    public TargetIndicator indicator;

    public PoseData() { }
    internal PoseData(System.UIntPtr ptr) { }
    internal unsafe PoseData(System.UIntPtr ptr, long* args) : this() { }
}

/// <summary>
/// Keeps each enemy plane together with its health bar.
/// </summary>
public class EnemyData
{
    public Airplane airplane;
    public UnityEngine.UI.Image healthBar;
    public GameObject healthBarGo;

    public EnemyData() { }
    internal EnemyData(System.UIntPtr ptr) { }
    internal unsafe EnemyData(System.UIntPtr ptr, long* args) : this() { }
}
