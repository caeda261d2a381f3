using UnityEngine;
using Melreren;

public class PoseData
{
    public uint id;
    public Vector3 position;
    public TargetIndicator indicator;
}

/// <summary>
/// Keeps each enemy plane together with its health bar.
/// </summary>
public class EnemyData
{
    public Airplane airplane;
    public UnityEngine.UI.Image healthBar;
    public GameObject healthBarGo;
}
