/*
 * Shows a marker that faces the camera and pulses its tint and scale. It can turn on its first
 * child as an outside indicator. After Stop it fades out over fadeTime and destroys itself, and
 * Restart cancels the fade. Awake needs a first child and records the original scale. Update
 * drives both the pulse and the fade.
 */
using UnityEngine;

public class TargetIndicator : MonoBehaviour
{
	protected Renderer rend;
	protected GameObject outsideIndicator;

	/// <summary>
	/// fade scales the tint from 1 down to 0. pulse is a phase in [0, 2).
	/// </summary>
	protected float fade = 1.0f;
    protected float pulse = 2.0f;
	protected const float fadeTime = 1.0f;
	internal bool destroying = false;

	protected Vector3 origScale;

    void Awake()
    {
		rend = GetComponent<Renderer>();
        outsideIndicator = transform.GetChild(0).gameObject;
        SetOutside(false);
        origScale = transform.localScale;
	}

    void Start()
    {
    	UpdateFade();
    }

    public void Stop()
    {
    	destroying = true;
        SetOutside(false);
    }

    public void Restart()
    {
        fade = 1.0f;
        pulse = 2.0f;
        destroying = false;
        SetOutside(false);
    }

    public void SetOutside(bool enable)
    {
        if (outsideIndicator)
        {
            outsideIndicator.SetActive(enable);
        }
    }

    // Update is called once per frame
    public void Update()
    {
        UpdateFade();
        if (destroying)
        {
            // With fadeTime at 1, fading takes one second.
            fade -= Time.deltaTime / fadeTime;
            if (fade < 0.0f)
            {
                fade = 0.0f;
                Destroy(gameObject);
                return;
            }
        }
    }

    public void LateUpdate()
    {
        transform.rotation = Camera.main.transform.rotation;
    }

    private void UpdateFade()
    {
        pulse += Time.deltaTime * 1.5f;
        pulse %= 2.0f;
        // This folds the phase into a triangle wave from 0 to 1 to 0, then maps it to [0.6, 1].
        // For example, pulse 1.5 becomes 0.5, which becomes 0.8.
        float amount = pulse;
        if (amount >= 1)
            amount = -amount + 2;
        amount = amount * 0.4f + 0.6f;

		if (rend)
		{
			rend.material.SetColor("_TintColor", fade * amount * 0.75f * Color.white);
		}
		// Taking the square root softens the size pulse, so 0.8 gives about 0.894 of the original
		// scale.
		transform.localScale = Mathf.Sqrt(amount) * origScale;
    }

    private void Remove()
    {
        Destroy(gameObject);
    }

	public TargetIndicator() { }
	protected internal TargetIndicator(System.UIntPtr ptr) : base(ptr) { }
	protected internal unsafe TargetIndicator(System.UIntPtr ptr, long* args) : this() { }
}
