/*
 * Keeps a Rigidbody-driven push button on its local Z axis, pulls it back toward its rest
 * position, and raises pressed once each time it crosses a depth threshold. Awake records the rest
 * position, OnEnable restores it, and FixedUpdate does the clamping, spring force and press
 * detection.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class WorldButtonPressedEvent : UnityEvent<GameObject>
{
	public WorldButtonPressedEvent() { }
	internal WorldButtonPressedEvent(System.UIntPtr ptr) { }
	internal unsafe WorldButtonPressedEvent(System.UIntPtr ptr, long* args) : this() { }
}

public class InWorldButton : MonoBehaviour
{
	/// <summary>
	/// Local Z travel past the rest position that counts as a press.
	/// </summary>
	protected float pressDistance = 0.045f;
	protected bool isPressed = false;
	public WorldButtonPressedEvent pressed = new WorldButtonPressedEvent();

	protected Vector3 originalPosition;
	protected Rigidbody body;

	void Awake()
	{
		body = GetComponent<Rigidbody>();
		originalPosition = transform.localPosition;
	}

    private void OnEnable()
    {
		transform.localPosition = originalPosition;
		body.velocity = Vector3.zero;
		isPressed = false;
	}

    void FixedUpdate()
	{
		Vector3 pos = transform.localPosition;
		pos.x = originalPosition.x;
		pos.y = originalPosition.y;
		if (pos.z > originalPosition.z)
		{
			body.AddRelativeForce(new Vector3(0, 0, -(pos.z - originalPosition.z) * 20));
		}
		else
		{
			pos.z = originalPosition.z;
			body.velocity = Vector3.zero;
		}
		transform.localPosition = pos;

		bool prevPressed = isPressed;
		// Fires only on the unpressed-to-pressed edge, so a held button doesn't repeat. With a
		// travel of 0.05, the button is pressed because 0.05 > 0.045, and the spring force is -1.
		isPressed = (transform.localPosition - originalPosition).z > pressDistance;
		if (isPressed && !prevPressed)
		{
			pressed.Invoke(gameObject);
		}
	}

	public InWorldButton() { }
	protected internal InWorldButton(System.UIntPtr ptr) : base(ptr) { }
	protected internal unsafe InWorldButton(System.UIntPtr ptr, long* args) : this() { }
}
