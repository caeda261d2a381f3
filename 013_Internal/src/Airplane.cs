/*
 * Flies one airplane that both a player and an EnemyAI can steer. Controllers call SetTarget,
 * StartLoseTarget, SetBoost and SetFiring. FixedUpdate then turns the plane toward the last target
 * point, derives speed from pitch and boost, sets the velocity and spaces out shots. Update drains
 * and refills boost. Damage and collisions either land the plane or destroy it, and each outcome
 * is reported to GameLogic. Once hasLanded is set, inputs are refused and the plane only winds
 * down under gravity.
 */
using UnityEngine;

public class Airplane : MonoBehaviour
{
    /// <summary>
    /// Base speed; FixedUpdate multiplies it by speedMultiplier to get the velocity.
    /// </summary>
    public float moveSpeed = 0.1f;
    /// <summary>
    /// Fraction of the remaining turn made per second in the Slerp, capped at 1 per step.
    /// </summary>
    public float turnSpeed = 1.5f;

    public GameObject explosionPrefab;
    public GameObject damageSparksPrefab;
    public GameObject bulletPrefab;
    public Transform bulletSpawnPoint;

    public float enginePitchMod = 1;

    internal bool boosting = false;
    internal bool firing = false;

    public bool canLand = true;

    internal float boost = 100f;
    internal float health = 100f;

    public float maxBoost = 100f;
    public float maxHealth = 100f;

    /// <summary>
    /// At these rates a full 100 boost lasts 4 seconds and refills from empty in 10 seconds.
    /// </summary>
    protected float boostUseRate = 25f;
    protected float boostRechargeRate = 10f;

    /// <summary>
    /// Countdown in seconds to the next shot while firing.
    /// </summary>
    protected float fireAccumulator;
    protected float fireDelay = 0.1f;
    protected float targetLoseTime = 0.33f;
    protected float speedMultiplier = 1f;
    protected float minSpeedMultiplier = 0.75f;
    protected float maxSpeedMultiplier = 1.5f;

    protected Vector3 lastTargetPos;
    protected bool hasTarget;
    protected bool hasLanded;

    public EnemyAI ai;

    protected Rigidbody body;
    protected Plane planeVisual;
    protected AudioSource audio;
    protected AudioSource gunAudio;
    protected AudioSource hitAudio;
    protected UnluckAnimatedMesh flag;
    protected ParticleSystem damageFire;
    protected ParticleSystem boostFireL;
    protected ParticleSystem boostFireR;

    public AudioClip[] hitClips;

    /// <summary>
    /// Health and boost start full, so maxHealth and maxBoost set in the inspector take effect
    /// here.
    /// </summary>
    public void Awake ()
    {
        // Init fields
        health = maxHealth;
        boost = maxBoost;

        // Locally cache components
        ai = GetComponent<EnemyAI>();
        body = GetComponent<Rigidbody>();
        planeVisual = GetComponentInChildren<Plane>();
        audio = GetComponent<AudioSource>();
        flag = GetComponentInChildren<UnluckAnimatedMesh>();

        try
        {
            // Find returns null for a missing child, and ?. then skips GetComponent, leaving the
            // field null.
            gunAudio = transform.Find("GunAudioSource")?.GetComponent<AudioSource>();
            hitAudio = transform.Find("HitAudioSource")?.GetComponent<AudioSource>();
            damageFire = transform.Find("DamageFire")?.GetComponent<ParticleSystem>();
        }
        catch (System.Exception)
        {
        }

        // An AI plane registers itself with its AI and never looks up boost fire effects.
        if(ai)
        {
            // We have AI so we don't need boost fire
            ai.controlled = this;
        }
        else
        {
            try
            {
                // A missing child throws here and the exception is swallowed. UpdateBoost only
                // drives the effects when both fields are set.
                boostFireL = transform.Find("BoostFireLeft").GetComponent<ParticleSystem>();
                boostFireR = transform.Find("BoostFireRight").GetComponent<ParticleSystem>();
            }
            catch (System.Exception)
            {
            }
        }
    }

    // Called from an enemy AI or player
    public void SetTarget (Vector3 p)
    {
        // Cancel any scheduled loss of the target
        CancelInvoke("LoseTarget");

        // Returns after CancelInvoke, so a landed plane still drops any pending target loss but
        // stores no new target.
        if (hasLanded)
            return;

        lastTargetPos = p;
        hasTarget = true;
    }

    public void SetBoost (bool enable)
    {
        // Boost cannot be switched on when empty or after landing.
        if (hasLanded || boost <= 0)
            enable = false;

        boosting = enable;
    }

    public void SetFiring (bool enable)
    {
        if (hasLanded)
            enable = false;

        if (enable != firing)
        {
            // A tiny positive value makes the first FixedUpdate after a change drop it to zero or
            // below, so the first shot fires at once. It is only reset on a change, so repeated
            // calls keep the rhythm.
            fireAccumulator = 0.00001f;
            firing = enable;
        }
    }

    public void Fire()
    {
        if (bulletPrefab && bulletSpawnPoint)
        {
            // Instantiate the bullet and make sure it's pointing the right way
            GameObject go = Instantiate(bulletPrefab);

            go.transform.position = bulletSpawnPoint.position;
            go.transform.rotation = bulletSpawnPoint.rotation;

            go.GetComponent<Bullet>().origin = this;

            if (gunAudio)
            {
                gunAudio.volume = 0.75f;
                gunAudio.pitch = Random.Range(0.95f, 1.05f);
                gunAudio.Play();
            }
        }
    }

    /// <summary>
    /// Example: at 100 health a 30 hit leaves 70 and grows the damage fire. At 0 or below the plane
    /// explodes with dueToGunfire true.
    /// </summary>
    public void TakeDamage (float amount, Vector3 position)
    {
        if (hitAudio != null && hitClips != null && hitClips.Length > 0)
        {
            hitAudio.volume = 0.5f;
            hitAudio.pitch = Random.Range(0.9f, 1.1f);
            hitAudio.clip = hitClips[Random.Range(0, hitClips.Length)];
            hitAudio.Play();
        }

        if (ai)
            ai.OnDamage();

        // Instantiate effect
        if (damageSparksPrefab)
            Instantiate(damageSparksPrefab, position, Quaternion.identity);

        // Take damage
        health -= amount;

        // Explode if health is 0 or below
        if (health <= 0)
            Explode(true);
        else
            UpdateDamageFire();
    }

    public void RestoreHealth(float amount)
    {
        health += amount;
        // Clamped at the top only; health is never raised above maxHealth.
        if (health > maxHealth)
            health = maxHealth;

        UpdateDamageFire();
    }

    /// <summary>
    /// Example at 50 of 100 health: scale 0.1 + 0.5 * 0.15 = 0.175 and rate 3 + 0.5 * 15 = 10.5. At
    /// full health the fire stops at scale 0.1 and rate 3.
    /// </summary>
    private void UpdateDamageFire()
    {
        if (damageFire)
        {
            damageFire.gameObject.SetActive(true);
            if (health < maxHealth && !damageFire.isEmitting)
                damageFire.Play();
            else if (health >= maxHealth && damageFire.isEmitting)
                damageFire.Stop();

            // Update damage fire
            damageFire.transform.localScale = (0.1f + (1f - (health / maxHealth)) * 0.15f) * Vector3.one;

            var em = damageFire.emission;
            em.rateOverTime = 3f + (1f - (health / maxHealth)) * 15f;
        }
    }

    public void LoseTarget ()
    {
        // Remove any scheduled invokes for loosing target
        CancelInvoke("LoseTarget");

        // Change behaviour
        hasTarget = false;
    }

    /// <summary>
    /// A second call while the timer is pending does not restart it, so the target is lost 0.33 s
    /// after the first call unless SetTarget cancels it.
    /// </summary>
    public void StartLoseTarget ()
    {
        // Already started looing target
        if (IsInvoking("LoseTarget"))
            return;

        // Lose a target with a delay
        Invoke ("LoseTarget", targetLoseTime);
    }

    private void Update ()
    {
        UpdateBoost();
    }

    private void FixedUpdate()
    {
        if (!hasLanded)
        {
            // Aim at target if there is one
            if (hasTarget && !hasLanded)
                transform.rotation = 
                    Quaternion.Slerp (
                        transform.rotation,
                        Quaternion.LookRotation(lastTargetPos - transform.position, new Vector3(0,1,0)),
                        Mathf.Min(1, Time.fixedDeltaTime * turnSpeed));

            // Physics
            float dif = 1f;
            // Climbing slows the plane and diving speeds it up. Straight up gives 0.75, straight
            // down gives 1.5 and level flight gives 1.
            if (transform.forward.y > 0)
                dif = Mathf.Lerp(1, minSpeedMultiplier, transform.forward.y);
            else
                dif = Mathf.Lerp(1, maxSpeedMultiplier, -transform.forward.y);

            // Boost doubles the goal only while more than 1 unit remains.
            if (boosting && boost > 1)
                dif *= 2f;

            // Moves 7.5% of the way toward the goal each physics step, so speed changes smoothly.
            speedMultiplier = Mathf.Lerp(speedMultiplier, dif, 0.075f);

            // Pitch follows half the speed change; a multiplier of 1.5 gives 1.25 times
            // enginePitchMod.
            audio.pitch = enginePitchMod * (1f + (speedMultiplier - 1f) * 0.5f);

            body.velocity = transform.forward * moveSpeed * speedMultiplier;

            if (firing)
            {
                fireAccumulator -= Time.fixedDeltaTime;

                if (fireAccumulator <= 0)
                {
                    // Adding the delay instead of setting it carries any overshoot forward, which
                    // keeps the average at one shot per 0.1 s. At most one shot fires per step.
                    fireAccumulator += fireDelay;
                    Fire();
                }
            }
        }
        else
        {
            // Landed: engine RPM falls by 500 per second to zero and gravity takes over.
            planeVisual.engineRPM = Mathf.Max(planeVisual.engineRPM - 500f * Time.fixedDeltaTime, 0f);

            body.useGravity = true;
            if (audio.isPlaying)
            {
                audio.pitch -= Time.fixedDeltaTime * 0.33f;
                audio.volume -= Time.fixedDeltaTime * 0.25f;

                if (flag)
                {
                    flag.playSpeed -= Time.fixedDeltaTime * 15f;
                    if (flag.playSpeed < 0f)
                        flag.playSpeed = 0f;
                }

                // Sound and flag wind down until pitch drops below 0.25. Then audio stops,
                // isPlaying goes false and this branch ends.
                if (audio.pitch < 0.25f)
                {
                    audio.Stop();

                    // Disable flag waving
                    if (flag)
                        flag.enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Runs per frame with deltaTime, while movement runs per physics step.
    /// </summary>
    private void UpdateBoost ()
    {
        if (boosting)
        {
            boost -= Time.deltaTime * boostUseRate;
            if (boost <= 0)
            {
                boost = 0;
                boosting = false;
            }
        }
        else
        {
            boost += Time.deltaTime * boostRechargeRate;
            if (boost > maxBoost)
                boost = maxBoost;
        }

        if (boostFireL && boostFireR)
        {
            boostFireL.gameObject.SetActive(true);
            boostFireR.gameObject.SetActive(true);
            // Only the left emitter's state is checked; both emitters are started and stopped
            // together.
            if (boosting && !boostFireL.isEmitting)
            {
                boostFireL.Play();
                boostFireR.Play();
            }
            else if (!boosting && boostFireL.isEmitting)
            {
                boostFireL.Stop();
                boostFireR.Stop();
            }
        }
    }

    public void OnCollisionEnter (Collision collision)
    {
        // We're landed, ignore further collisions
        if (hasLanded)
            return;

        bool exploded = false;

        if (canLand)
        {
            // Landing needs a contact whose normal points mostly up (y > 0.5) while the nose is
            // near level. The first such contact lands the plane. If none qualifies, the plane
            // explodes, and with no contacts at all nothing happens.
            foreach (ContactPoint cp in collision.contacts)
            {
                if ((cp.normal.y > 0.5f) && (Mathf.Abs(transform.forward.y) < 0.5f))
                {
                    exploded = false;
                    Land();
                    break;
                }
                else
                    exploded = true;
            }
        }
        else
            exploded = true;

        if (exploded)
        {
            LoseTarget();
            Explode(false);
        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so transform.position is still valid for the
    /// explosion below.
    /// </summary>
    private void Explode (bool dueToGunfire)
    {
        // Remove the gameobject
        Destroy(this.gameObject);

        // CLeap up
        GameLogic.instance.OnAirplaneExploded(this, dueToGunfire);

        // Instantiate explosion prefab
        Instantiate(explosionPrefab, transform.position, Quaternion.identity);
    }

    public void Land ()
    {
        // The guard makes GameLogic hear of a landing only once. After hasLanded is set,
        // SetTarget, SetBoost and SetFiring cannot turn their states back on.
        if (!hasLanded && canLand)
        {
            LoseTarget();
            SetBoost(false);
            SetFiring(false);

            GameLogic.instance.OnAirplaneLanded();

            hasLanded = true;
        }
    }

    public void DelayedDestroy()
    {
        Destroy(gameObject);
    }

    public Airplane() { }
    protected internal Airplane(System.UIntPtr ptr) : base(ptr) { }
    protected internal unsafe Airplane(System.UIntPtr ptr, long* args) : this() { }
}
