/*
 * Destroys the GameObject destroyTime seconds after Start; Invoke looks up DoDelayedDestroy by
 * name, so the strings must match.
 */
using UnityEngine;

public class DelayedDestroy : MonoBehaviour {

	public float destroyTime;

	void Start(){
		Invoke("DoDelayedDestroy", destroyTime);
	}

	void DoDelayedDestroy()
	{
		Destroy(gameObject);
	}

	public DelayedDestroy() { }
	protected internal DelayedDestroy(System.UIntPtr ptr) : base(ptr) { }
	protected internal unsafe DelayedDestroy(System.UIntPtr ptr, long* args) : this() { }
}
