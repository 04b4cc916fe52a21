/*
 * Fades an attached Image between transparent and opaque white in steps of 0.05 per physics step,
 * with optional callbacks halfway through and at the end. FadeIN, FadeOUT and FadeINOUT share one
 * routine slot, so starting any of them stops the fade in progress. While a fade runs, the image
 * blocks raycasts; FadeLerp and PingPongFadeLerp turn the blocking off when they finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Fader : MonoBehaviour
{
    Image _fade;
    Image fade { get { if (_fade == null) { _fade = GetComponent<Image>(); } return _fade; } }

    IEnumerator FadeNumerator;

    public bool FadeOutOnEnable;
    public bool FadeInOnEnable;

    Color FadeInColor = Color.white;
    Color FadeOutColor = new Color(1f, 1f, 1f, 0f);

    WaitForFixedUpdate waitTime = new WaitForFixedUpdate();

    IEnumerator Start()
    {
        // Waits 0.1 s before acting on the flags. If both flags are set, FadeIN stops the FadeOUT
        // that has just started, and the fade in wins.
        yield return new WaitForSeconds(0.1f);

        if (FadeOutOnEnable)
        {
            FadeOUT();
        }

        if (FadeInOnEnable)
        {
            FadeIN();
        }
    }

    public void FadeIN(Action startFadeAction = null, Action middleFadeAction = null, Action endFadeAction = null)
    {
        if (FadeNumerator != null)
        {
            StopCoroutine(FadeNumerator);
        }
        FadeNumerator = FadeLerp(FadeInColor, startFadeAction, middleFadeAction, endFadeAction);
        StartCoroutine(FadeNumerator);
    }

    public void FadeOUT(Action startFadeAction = null, Action middleFadeAction = null, Action endFadeAction = null)
    {
        if (FadeNumerator != null)
        {
            StopCoroutine(FadeNumerator);
        }
        FadeNumerator = FadeLerp(FadeOutColor, startFadeAction, middleFadeAction, endFadeAction);
        StartCoroutine(FadeNumerator);
    }

    IEnumerator FadeLerp(Color TargetColor, Action startFadeAction = null, Action middleFadeAction = null, Action endFadeAction = null)
    {
        bool ActionTriggered = false;
        float t = 0;
        // Starts from the image's current colour, so a fade that interrupts another one continues
        // from where it stopped instead of jumping.
        Color originalColor = fade.color;

        fade.enabled = true;
        fade.raycastTarget = true;

        while (t <= 1)
        {
            fade.color = Color.Lerp(originalColor, TargetColor, t);
            t += 0.05f;

            // The middle callback fires once, on the step where t first reaches 0.5, around the
            // tenth step.
            if (!ActionTriggered && t >= 0.5f)
            {
                ActionTriggered = true;
                if (middleFadeAction != null)
                    middleFadeAction();
            }

            yield return waitTime;
        }
        // 0.05f summed twenty times passes 1, so the loop's last colour is at 0.95: end on the target.
        fade.color = TargetColor;
        // Cleared before the end callback, so a fade started from that callback does not stop this
        // routine.
        FadeNumerator = null;
        fade.raycastTarget = false;
        if (endFadeAction != null)
            endFadeAction();
    }

    /// <summary>
    /// Fades from clear to opaque, runs the callback while the image is fully covered between two
    /// 0.1 s holds, then fades back to clear. It has no end callback.
    /// </summary>
    public void FadeINOUT(Action middleFadeAction)
    {
        if (FadeNumerator != null)
        {
            StopCoroutine(FadeNumerator);
        }
        FadeNumerator = PingPongFadeLerp(FadeOutColor, FadeInColor, middleFadeAction);
        StartCoroutine(FadeNumerator);
    }

    IEnumerator PingPongFadeLerp(Color originalColor, Color TargetColor, Action middleFadeAction = null)
    {
        bool ActionTriggered = false;
        float t = 0;


        // It starts from transparent whatever the image showed before, because it lerps from the
        // originalColor argument rather than from the current colour.
        fade.enabled = true;
        fade.raycastTarget = true;

        while (t <= 1)
        {
            fade.color = Color.Lerp(originalColor, TargetColor, t);
            t += 0.05f;
            yield return waitTime;
        }
        fade.color = TargetColor;
        yield return new WaitForSeconds(0.1f);
        if (!ActionTriggered)
        {
            ActionTriggered = true;
            if (middleFadeAction != null)
                middleFadeAction();
        }
        fade.color = TargetColor;
        yield return new WaitForSeconds(0.1f);

        t = 0;
        while (t <= 1)
        {
            fade.color = Color.Lerp(TargetColor, originalColor, t);
            t += 0.05f;
            yield return waitTime;
        }

        fade.color = originalColor;
        FadeNumerator = null;
        fade.raycastTarget = false;
    }
}
