/*
 * Moves a projectile forward each frame and destroys it after 0.5 seconds. Each frame a ray twice
 * the frame's travel length looks ahead; an Airplane other than origin takes damage at the hit
 * point, and any non-plane collider just destroys the bullet.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	public float damage;
	public float velocity;
	public Airplane origin;

	void Start(){
		Invoke("DelayedDestroy", 0.5f);
	}
	
	void DelayedDestroy(){
		Destroy(gameObject);
	}

	void Update () {

		RaycastHit hit;

		//Check for bullet hitting
		if(Physics.Raycast(new Ray(transform.position, transform.forward), out hit, velocity * 2 * Time.deltaTime))
		{
			//Check hit object
			if(hit.collider)
			{
				Airplane plane = hit.collider.gameObject.GetComponent<Airplane>();

				//Check if we hit the main collider or the selectable collider
				if(plane == null && hit.collider.transform.parent)
				{
					plane = hit.collider.transform.parent.GetComponent<Airplane>();
				}

				if(plane)
				{
					// Hits on the shooting plane are skipped, so the bullet keeps flying through
					// it.
					if(plane != origin)
					{
						plane.TakeDamage(damage, hit.point);
						Destroy(gameObject);
						return;
					}
				}
				else
				{
					Destroy(gameObject);
					return;
				}
			}

		}

		transform.Translate(velocity * Vector3.forward * Time.deltaTime);
	}

	public Bullet() { }
	protected internal Bullet(System.UIntPtr ptr) : base(ptr) { }
	protected internal unsafe Bullet(System.UIntPtr ptr, long* args) : this() { }
}
