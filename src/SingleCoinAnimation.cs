using System.Collections;
using UnityEngine;

/// <summary>
/// One pooled flying coin or gem: flies to the coins label, then pays its amount into the
/// inventory and goes back to ParticleController's pool.
/// </summary>
public class SingleCoinAnimation : MonoBehaviour
{
    public SpriteRenderer iconRenderer;
    public SpriteRenderer bgRenderer;
    public int flySteps = 25;   // fixed steps of 0.02 s, about 0.5 s

    public void EnableCoinAnimation(Vector3 from, Vector3 to, Sprite sprite, Sprite bg, float Ammount)
    {
        Fly(from, to, sprite, bg, Ammount, false);
    }

    public void EnableGemAnimation(Vector3 from, Vector3 to, Sprite sprite, Sprite bg, float Ammount)
    {
        Fly(from, to, sprite, bg, Ammount, true);
    }

    void Fly(Vector3 from, Vector3 to, Sprite sprite, Sprite bg, float Ammount, bool isGem)
    {
        gameObject.SetActive(true);
        iconRenderer.sprite = sprite;
        bgRenderer.sprite = bg;
        transform.position = from;
        StartCoroutine(FlyRoutine(from, to, (int)Ammount, isGem));
    }

    IEnumerator FlyRoutine(Vector3 from, Vector3 to, int Ammount, bool isGem)
    {
        for (int i = 1; i <= flySteps; i++)
        {
            transform.position = Vector3.Lerp(from, to, (float)i / flySteps);
            yield return new WaitForFixedUpdate();
        }
        if (isGem)
        {
            Inventory.AddGems(Ammount);
        }
        else
        {
            Inventory.AddCoins(Ammount);
        }
        ParticleController.instance.CoinsLabel.RunTween();
        // Deactivates this object, so it must come last.
        ParticleController.ReturnCoin(this);
    }
}
