/*
 * Animates a SpriteRenderer with a coroutine, started in OnEnable, that steps through the array
 * once per delay.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Cycles its renderer's sprite through spritesToSwap while enabled.
/// </summary>
public class SimpleSpriteSwap : MonoBehaviour
{
    public SpriteRenderer renderer;
    public Sprite[] spritesToSwap;
    public float swapDelay = 0.5f;
    int index;

    void OnEnable()
    {
        StartCoroutine(SwapRoutine());
    }

    IEnumerator SwapRoutine()
    {
        while (true)
        {
            if (spritesToSwap != null && spritesToSwap.Length > 0)
            {
                // The first step already moves off the stored index, so three sprites show as 1,
                // 2, 0, 1 and so on; the check above keeps an empty or null array out of the
                // modulo.
                index = (index + 1) % spritesToSwap.Length;
                renderer.sprite = spritesToSwap[index];
            }
            yield return new WaitForSeconds(swapDelay);
        }
    }
}
