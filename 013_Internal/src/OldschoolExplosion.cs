/*
 * Spawns 30 pieces from the prefab at this object's position, each with a random velocity biased
 * upward. It then destroys itself, so the burst happens once.
 */
using UnityEngine;

public class OldschoolExplosion : MonoBehaviour
{
	public GameObject explosionPiecePrefab;

	// Start is called before the first frame update
	void Start()
    {
        for (int i = 0; i < 30; ++i)
        {
			ExplosionPiece piece = Instantiate(explosionPiecePrefab).GetComponent<ExplosionPiece>();
			// A unit sphere scaled by 0.25 plus 0.2 upward gives a vertical speed from -0.05 to
			// 0.45.
			piece.velocity = Random.onUnitSphere * 0.25f + Vector3.up * 0.2f;
			piece.transform.position = transform.position;
		}
		Destroy(gameObject);
	}

	public OldschoolExplosion() { }
	protected internal OldschoolExplosion(System.UIntPtr ptr) : base(ptr) { }
	protected internal unsafe OldschoolExplosion(System.UIntPtr ptr, long* args) : this() { }
}
