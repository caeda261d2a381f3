/*
 * Moves a debris piece along its velocity under gravity, shrinking and reddening it, and destroys
 * it after two seconds.
 */
using UnityEngine;

public class ExplosionPiece : MonoBehaviour 
{
	public Vector3 velocity;

	protected float time;

	protected Renderer renderer;
	
	void Start () 
	{
		renderer = GetComponent<Renderer>();
	}
	
	void Update () 
	{
		transform.position += velocity * Time.deltaTime;
		// Scale starts at 0.015 and drops 0.01 per second, reaching 0 at 1.5 s.
		transform.localScale = Vector3.one * Mathf.Max(0f, 0.015f - time * 0.01f);
		velocity.y -= 1 * Time.deltaTime;

		// Lerp clamps, so the piece stays fully red from time 1 onward.
		renderer.material.color = Color.Lerp(Color.yellow, Color.red, time);
		time += Time.deltaTime;

		if (time >= 2)
			Destroy(gameObject);
	}

	public ExplosionPiece() { }
	protected internal ExplosionPiece(System.UIntPtr ptr) : base(ptr) { }
	protected internal unsafe ExplosionPiece(System.UIntPtr ptr, long* args) : this() { }
}
