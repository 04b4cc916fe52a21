/*
 * A speech bubble that shows a random line each time it is enabled. It can be shown again only
 * while the pot cooks, and it fades out before it deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class CharacterDialogues : MonoBehaviour
{
    public TextMeshPro label;
    public SpriteRenderer sRenderer;
    public bool isFading = false;

    void Awake()
    {
    }

    void OnEnable()
    {
        label.text = LanguageWizard.GetRandomSpeechBubble();
    }

    public void FadeBubble()
    {
        // isFading stops a second call from restarting a fade in progress. The flag is cleared
        // when the fade ends or when EnableBubble resets the bubble.
        if (gameObject.activeInHierarchy && !isFading)
        {
            isFading = true;
            StopAllCoroutines();
            StartCoroutine(FadeOut());
        }
    }

    public void EnableBubble()
    {
        if (PotManager.state == ePotState.cooking)
        {
            StopAllCoroutines();
            isFading = false;
            sRenderer.color = Color.white;
            label.color = Color.white;
            gameObject.SetActive(true);
        }
    }

    IEnumerator FadeOut()
    {
        // Alpha drops by 0.01 per frame, so an opaque bubble takes about 100 frames to fade. The
        // label copies the sprite's whole colour at each step, not just its alpha.
        while (sRenderer.color.a > 0)
        {
            sRenderer.color = new Color(sRenderer.color.r, sRenderer.color.g, sRenderer.color.b, sRenderer.color.a - 0.01f);
            label.color = sRenderer.color;
            yield return null;
        }
        // Sets alpha to exactly 0, because the last step can go below zero.
        sRenderer.color = new Color(sRenderer.color.r, sRenderer.color.g, sRenderer.color.b, 0f);
        label.color = sRenderer.color;

        gameObject.SetActive(false);
        isFading = false;
    }
}
