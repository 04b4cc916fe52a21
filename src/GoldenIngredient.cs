/*
 * Shows a tappable golden ingredient on a timer kept in DateEvents under GoldenDateKey and
 * measured with UnbiasedTime. CheckActive runs at Start, on every FixedUpdate and on resume. It
 * either seeds the timer, hides the item, or reveals it and pushes the next date six hours out. A
 * tap spawns a coin, plays a scale tween and starts a single fade that hides the item ten seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
public class GoldenIngredient : MonoBehaviour {
    public const string GoldenDateKey = "GOLDEN_CAT";
    public Sprite[] GoldenSprites;
    public ScaleTweenV2 tween;
    public SpriteRenderer _renderer;
    public SpriteRenderer shineRenderer;
    public SpriteRenderer bgShineRenderer;
    public Animator mAnimator;
    public BoxCollider2D iCollider;
    /// <summary>
    /// Holds the running fade coroutine so repeated taps do not start a second one; cleared when
    /// the fade finishes.
    /// </summary>
    IEnumerator closeRoutine;
    public SpriteRenderer mRenderer
    {
        get
        {
            if (_renderer == null)
            {
                _renderer = GetComponent<SpriteRenderer>();
            }
            return _renderer;
        }
    }
	// Use this for initialization
	void Start () {
        tween = GetComponent<ScaleTweenV2>();
        CheckActive();
	}
    void OnEnable()
    {
        // Picks one of GoldenSprites at random each time the object is enabled.
        _renderer.sprite = GoldenSprites[UnityEngine.Random.Range(0, GoldenSprites.Length)];
    }
    void FixedUpdate()
    {
        if (mRenderer.enabled == true)
        {
            // While the item is visible, the shine loses 0.03 alpha per physics step until it
            // reaches 0.3; a tap resets it to full.
            if (shineRenderer.color.a > 0.3f)
            {
                shineRenderer.color = new Color(1, 1, 1, shineRenderer.color.a - 0.03f);
            }
        }
        CheckActive();
    }

    void CheckActive()
    {
        // A MinValue date means no timer exists yet: it is set six hours ahead and the item stays
        // hidden.
        if(DateEvents.GetDate(GoldenDateKey) == DateTime.MinValue)
        {
            DateEvents.UpdateDatePair(GoldenDateKey, UnbiasedTime.Instance.Now().AddHours(6));
            bgShineRenderer.enabled = false;
            shineRenderer.enabled = false;
            mAnimator.enabled = false;
            mRenderer.enabled = false;
            iCollider.enabled = false;
        }
        else if (UnbiasedTime.Instance.Now() > DateEvents.GetDate(GoldenDateKey))
        {
            TimeSpan TimeIn = UnbiasedTime.Instance.Now() - DateEvents.GetDate(GoldenDateKey);
            // Whole hours past the stored date, plus 0 or 1, must reach 6. Example: a date set at
            // hour 0 points to hour 6; from hour 6 to 11 the item is hidden, at hour 11 (5 whole
            // hours past) each check has an even chance, and from hour 12 it always appears.
            if ((int)TimeIn.TotalHours != 0 && ((int)TimeIn.TotalHours + UnityEngine.Random.Range(0,2)) >= 6)
            {
                DateEvents.UpdateDatePair(GoldenDateKey, UnbiasedTime.Instance.Now().AddHours(6));
                mRenderer.enabled = true;
                iCollider.enabled = true;
                mAnimator.enabled = true;
                mRenderer.color = Color.white;

                bgShineRenderer.color = Color.white;
                bgShineRenderer.enabled = true;

                // The shine starts at the 0.3 floor that FixedUpdate fades toward.
                shineRenderer.color = new Color(1, 1, 1, 0.3f);
                shineRenderer.enabled = true;
            }
            else
            {
                bgShineRenderer.enabled = false;
                shineRenderer.enabled = false;
                mAnimator.enabled = false;
                mRenderer.enabled = false;
                iCollider.enabled = false;
            }
        }
    }
    public void OnTap()
    {
        if (mRenderer.enabled == true)
        {
            // Only the first tap while visible starts the fade; later taps still spawn a coin and
            // replay the tween.
            if (closeRoutine == null)
            {
                closeRoutine = DisableAfterTime();
                StartCoroutine(closeRoutine);
            }
            shineRenderer.color = Color.white;
            tween.RunTween();
            ParticleController.SpawnCoinAtPosition(transform.position);
        }
    }
    IEnumerator DisableAfterTime()
    {
        // The item stays visible for ten seconds after the first tap.
        yield return new WaitForSeconds(10);
        float t = 0;
        Color Alpha = new Color(1, 1, 1, 0);
        // t grows by 0.1 per physics step and each lerp starts from the current colour, so alpha
        // drops quickly over about eleven steps before being set to zero below.
        while (t <= 1)
        {
            bgShineRenderer.color = Color.Lerp(bgShineRenderer.color, Alpha, t);
            mRenderer.color = bgShineRenderer.color;
            shineRenderer.color = Color.Lerp(shineRenderer.color, Alpha, t);
            t += 0.1f;
            yield return new WaitForFixedUpdate();
        }
        bgShineRenderer.color = Alpha;
        mRenderer.color = Alpha;
        shineRenderer.color = Alpha;
        // Collider and animator are turned off, but the renderer stays enabled and transparent
        // until a later CheckActive hides it.
        iCollider.enabled = false;
        closeRoutine = null;
        mAnimator.enabled = false;
    }
    void OnApplicationPause(bool pauseStatus)
    {
        // Re-checks the timer when the app returns from the background.
        if(!pauseStatus)
            CheckActive();
    }
}
