using System.Collections;
using UnityEngine;

/// <summary>
/// A short scale pulse: grows to pulseScale times its first scale and back, ending exactly at the
/// first scale.
/// </summary>
public class ScaleTweenV2 : MonoBehaviour
{
    public float pulseScale = 1.2f;
    public int halfSteps = 5;   // fixed steps each way
    Vector3 firstScale;
    bool hasFirstScale;
    IEnumerator tween;

    public void RunTween()
    {
        if (!hasFirstScale)
        {
            firstScale = transform.localScale;
            hasFirstScale = true;
        }
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        if (tween != null)
        {
            StopCoroutine(tween);
        }
        tween = Pulse();
        StartCoroutine(tween);
    }

    IEnumerator Pulse()
    {
        for (int i = 1; i <= halfSteps * 2; i++)
        {
            float t = i <= halfSteps ? (float)i / halfSteps : (float)(halfSteps * 2 - i) / halfSteps;
            transform.localScale = Vector3.Lerp(firstScale, firstScale * pulseScale, t);
            yield return new WaitForFixedUpdate();
        }
        transform.localScale = firstScale;
        tween = null;
    }

    // A pulse cut short by deactivation must not leave the object enlarged.
    void OnDisable()
    {
        if (tween != null)
        {
            transform.localScale = firstScale;
            tween = null;
        }
    }
}
