/*
 * Drives drag and tap feedback for ingredients: a sprite follows the pointer while an ingredient
 * is dragged, or flies into the pot node on a tap. Each physics step it fades a dark overlay and
 * the pot's eyes and glow, depending on whether a drag or tap is active, the pot is travelling, or
 * neither. CallDrag and EnableTapAnimation show the sprite, and DisableDrag clears the ingredient
 * so the fades move to the other branches. PotManager's static onTap and state pick the fade
 * branch, and the tap routine hands the ingredient to PotManager and clears onTap when done.
 */
using System.Collections;
using UnityEngine;

public class PlayerInputManager : MonoBehaviour
{
    public SpriteRenderer dragRender;
    public static PlayerInputManager instance;
    public ScreenIngredient onDragIngredient;
    public SpriteRenderer blackDragScreen;
    public SpriteRenderer PotEyes;
    public SpriteRenderer PotGlow;
    public Transform PotNode;
    public ScaleTweenV2[] ingredientTweens;

    private void Awake()
    {
        // Only the first instance registers, so later copies leave the static reference unchanged.
        if (instance == null)
        {
            instance = this;
        }
    }

    public void RunIngredientTweens()
    {
        for (int i = 0; i < ingredientTweens.Length; i++)
        {
            ingredientTweens[i].RunTween();
        }
    }

    public void CallDrag(ScreenIngredient ingredient)
    {
        onDragIngredient = ingredient;
        dragRender.sprite = ingredient.renderer.sprite;

        // The pointer is turned into world space and z is zeroed so the sprite sits on the 2D
        // plane rather than at the camera's depth.
        Vector3 playerDragDirection = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        playerDragDirection.z = 0;
        dragRender.transform.position = playerDragDirection;
        dragRender.gameObject.SetActive(true);
    }

    private void FixedUpdate()
    {
        if (onDragIngredient != null && dragRender.gameObject.activeInHierarchy)
        {
            Vector3 playerDragDirection = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            playerDragDirection.z = 0;
            dragRender.transform.position = playerDragDirection;

            // Lerp by deltaTime moves alpha a fraction of the remaining gap per step, so it eases
            // toward 0.6. The <= checks keep these blocks running every step while the branch
            // holds.
            if (blackDragScreen.color.a <= 0.6f)
            {
                blackDragScreen.color = new Color(blackDragScreen.color.r,
                     blackDragScreen.color.g, blackDragScreen.color.b, Mathf.Lerp(blackDragScreen.color.a, 0.6f, Time.deltaTime));
            }

            if (PotEyes.color.a <= 1)
            {
                PotEyes.color = new Color(PotEyes.color.r,
                     PotEyes.color.g, PotEyes.color.b, Mathf.Lerp(PotEyes.color.a, 1, Time.deltaTime * 5));
                // Glow alpha copies the eyes' new alpha, so both fade together.
                PotGlow.color = new Color(1, 1, 1, PotEyes.color.a);
            }
        }
        else if (PotManager.onTap)
        {
            if (blackDragScreen.color.a <= 0.6f)
            {
                blackDragScreen.color = new Color(blackDragScreen.color.r,
                     blackDragScreen.color.g, blackDragScreen.color.b, Mathf.Lerp(blackDragScreen.color.a, 0.6f, Time.deltaTime * 4));
            }

            if (PotEyes.color.a <= 1)
            {
                PotEyes.color = new Color(PotEyes.color.r,
                     PotEyes.color.g, PotEyes.color.b, Mathf.Lerp(PotEyes.color.a, 1, Time.deltaTime * 5));
                PotGlow.color = new Color(1, 1, 1, PotEyes.color.a);
            }
        }
        else if (PotManager.state == ePotState.travel)
        {
            if (blackDragScreen.color.a != 0)
            {
                blackDragScreen.color = new Color(blackDragScreen.color.r,
                     blackDragScreen.color.g, blackDragScreen.color.b, Mathf.Lerp(blackDragScreen.color.a, 0, Time.deltaTime * 2));
            }

            if (PotEyes.color.a != 0)
            {
                PotEyes.color = new Color(PotEyes.color.r,
                    PotEyes.color.g, PotEyes.color.b, Mathf.Lerp(PotEyes.color.a, 0, Time.deltaTime * 3));
                PotGlow.color = new Color(1, 1, 1, PotEyes.color.a);
            }
        }
        else
        {
            if (blackDragScreen.color.a != 0)
            {
                blackDragScreen.color = new Color(blackDragScreen.color.r,
                     blackDragScreen.color.g, blackDragScreen.color.b, Mathf.Lerp(blackDragScreen.color.a, 0, Time.deltaTime * 2));
            }

            if (PotEyes.color.a <= 1)
            {
                PotEyes.color = new Color(PotEyes.color.r,
                    PotEyes.color.g, PotEyes.color.b, Mathf.Lerp(PotEyes.color.a, 1, Time.deltaTime * 5));
                PotGlow.color = new Color(1, 1, 1, blackDragScreen.color.a);
            }
        }
    }

    public void EnableTapAnimation(ScreenIngredient Ingredient)
    {
        StartCoroutine(TapAnimationRoutine(Ingredient));
    }

    private IEnumerator TapAnimationRoutine(ScreenIngredient Ingredient)
    {
        Vector3 playerDragDirection = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        float t = 0;

        onDragIngredient = Ingredient;
        dragRender.sprite = Ingredient.renderer.sprite;
        playerDragDirection.z = 0;
        dragRender.transform.position = playerDragDirection;
        dragRender.gameObject.SetActive(true);

        // t climbs 0.05 per physics step up to about 0.65. Each pass lerps from the current
        // position, so the sprite closes in fast but may not land exactly on PotNode before it is
        // hidden.
        while (t <= 0.65f)
        {
            dragRender.transform.position = Vector3.Lerp(dragRender.transform.position, PotNode.position, t);

            t += 0.05f;
            yield return new WaitForFixedUpdate();
        }

        // The ingredient reaches PotManager only after the flight ends. onTap is cleared last so
        // the overlay keeps its tap fade until then.
        PotManager.instance.AddIngredient(Ingredient);

        PotManager.instance.tween.RunTween();

        dragRender.gameObject.SetActive(false);
        PotManager.onTap = false;
    }

    public void DisableDrag()
    {
        onDragIngredient = null;
    }
}
