/*
 * Holds an id, a position and a TargetIndicator; the pointer-taking constructors set no field.
 */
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
