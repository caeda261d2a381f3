/*
 * Eases the object toward the target given to SetTarget by covering a share of the remaining
 * distance each frame. Near the target it snaps there and stops.
 */
using UnityEngine;

public class PositionLerp : MonoBehaviour
{
	protected bool moving = false;
	protected Vector3 targetPos;

	public void SetTarget(Vector3 newTarget)
	{
		moving = true;
		targetPos = newTarget;
	}

    // Update is called once per frame
    void Update()
    {
		if (moving)
		{
			// At 60 fps the share is about 0.167 per frame. When deltaTime is 0.1 or more, it
			// reaches the target at once.
			transform.position = Vector3.Lerp(transform.position, targetPos, Mathf.Min(1, 10 * Time.deltaTime));
			// A plain lerp only approaches the target, so within 1 mm it snaps there and ends the
			// move.
			if ((transform.position - targetPos).magnitude < 0.001f)
			{
				transform.position = targetPos;
				moving = false;
			}
		}
	}

	public PositionLerp() { }
	protected internal PositionLerp(System.UIntPtr ptr) : base(ptr) { }
	protected internal unsafe PositionLerp(System.UIntPtr ptr, long* args) : this() { }
}
