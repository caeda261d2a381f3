/*
 * Pairs an enemy Airplane with its health bar image and that bar's GameObject.
 */
using UnityEngine;

public class EnemyData
{
    public Airplane airplane;
    public UnityEngine.UI.Image healthBar;
    public GameObject healthBarGo;

    public EnemyData() { }
    internal EnemyData(System.UIntPtr ptr) { }
    internal unsafe EnemyData(System.UIntPtr ptr, long* args) : this() { }
}
