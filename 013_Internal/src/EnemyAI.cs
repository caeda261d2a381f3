/*
 * Steers an Airplane toward a target with a timed state machine. ChooseNextState runs through
 * Invoke and picks Attack or Evade. Each frame, Update turns the current state and offset into a
 * world point for SetTarget. It fires only when a forward raycast hits the target, and re-arms the
 * choice every 2 to 3 seconds. Damage or getting too close switches to evasion, which cancels the
 * pending choice.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour 
{
	internal Airplane controlled;

	public float maxFireDist = 0.4f;
	public float minSafeDist = 0.1f;

	internal AIState state;

	internal Airplane target;

	internal Vector3 evadeOffset;
	internal Vector3 attackOffset;

	void Awake() 
	{
		controlled = GetComponent<Airplane>();
	}

	void Start() 
	{
		Invoke("ChooseNextState", 1f);
	}

	public void OnDamage()
	{
		// Damage interrupts only Attack or FlyForward, so an evade already under way keeps its
		// offset.
		if (state == AIState.Attack || state == AIState.FlyForward)
			 StartEvade();
	}

	void Update() 
	{
	   if (target == null)
	   {
			controlled.SetFiring(false);
			return;
	   }

	   switch (state)
	   {
			case AIState.FlyForward:
				controlled.LoseTarget();
				break;

			case AIState.Attack:
			{
				// Beyond maxFireDist it aims at a random point offset in the target's local space.
				// Within range it aims straight at the target's centre.
				var offset = (target.transform.position - transform.position).magnitude > maxFireDist ? attackOffset : Vector3.zero;
				 var adjustedTarget = target.transform.TransformPoint(offset);
				 controlled.SetTarget(adjustedTarget);
			}
			break;

			case AIState.Evade:
			{
				var adjustedTarget = transform.TransformPoint(evadeOffset);
				controlled.SetTarget(adjustedTarget);
			}
			break;
			case AIState.EvadeCollision:
			{
				var adjustedTarget = transform.TransformPoint(evadeOffset);
				controlled.SetTarget(adjustedTarget);
			}
			break;
					   
	   }

	   RaycastHit hit;
	   bool canFire = false;
	   
	   // Firing needs the first collider along the nose within maxFireDist to be the target's, so
	   // anything in between blocks fire.
	   if (Physics.Raycast(new Ray(transform.position, transform.forward), out hit, maxFireDist))
		   if (hit.collider && hit.collider.gameObject == target.gameObject)
				  canFire = true;

	   controlled.SetFiring(canFire);

	   if ((target.transform.position - transform.position).magnitude < minSafeDist)
		  StartEvadeCollision();

	   // StartEvade cancels the pending invoke, so this re-arms it on the next frame and an evade
	   // lasts 2 to 3 seconds.
	   if (!IsInvoking("ChooseNextState"))
			Invoke("ChooseNextState", Random.Range(2f, 3f));
	}

	void ChooseNextState() 
	{

	   if (target == null || controlled == null)
			return;

	   float distance = (target.transform.position - transform.position).magnitude;

	   if (distance < minSafeDist)
	   {
			StartEvadeCollision();
			return;
	   }

	   // Half the time, when in range with the target level or behind (local z <= 0), it breaks
	   // off instead of attacking.
	   if (Random.Range(0f, 1f) <= 0.5f && distance <= maxFireDist && transform.InverseTransformPoint(target.transform.position).z <= 0f)
	   {
			StartEvade();
			return;
	   }

	   state = AIState.Attack;

	   attackOffset = new Vector3(
			Random.Range(-0.3f, 0.3f),
			Random.Range(-0.3f, 0.3f),
			0);
	}

	void StartEvade()
	{
		// Local-space offset: 1 left or right, 0.5 up or down, and 1 to 1.5 ahead.
		evadeOffset = new Vector3(
			(Random.Range(0f, 1f) < 0.5f ? -1f : 1f),
			(Random.Range(0f, 1f) < 0.5f ? -0.5f : 0.5f),
			(Random.Range(1f, 1.5f)));

		state = AIState.Evade;
		CancelInvoke("ChooseNextState");
	}

	void StartEvadeCollision()
	{
		// Update calls this every frame while too close, so this guard keeps the first escape
		// direction.
		if (state == AIState.EvadeCollision)
		   return;

		evadeOffset = new Vector3(
			(Random.Range(0f, 1f) < 0.5f ? -1f : 1f),
			(Random.Range(0f, 1f) < 0.5f ? -0.5f : 0.5f),
			(0.5f));

		state = AIState.EvadeCollision;
		CancelInvoke("ChooseNextState");
	}

	public EnemyAI() { }
	protected internal EnemyAI(System.UIntPtr ptr) : base(ptr) { }
	protected internal unsafe EnemyAI(System.UIntPtr ptr, long* args) : this() { }
}
