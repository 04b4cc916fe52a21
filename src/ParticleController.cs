/*
 * Pools coin animation objects in a stack behind a static instance. Each spawn call pops one,
 * creating a fresh inactive copy of the prefab when the stack is empty, and starts its flight from
 * a given point toward the coins label. ReturnCoin deactivates it and pushes it back for reuse.
 * Coins and gems share the same pool and differ only in the animation method and sprites passed.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleController : MonoBehaviour
{
    public Sprite coinSprite;
    public Sprite gemSprite;
    public Sprite coinBG;
    public Sprite gemBG;
    public Stack<SingleCoinAnimation> coins = new Stack<SingleCoinAnimation>();
    public SingleCoinAnimation coinPrefab;
    public ScaleTweenV2 CoinsLabel;
    public static ParticleController instance;

    private void Awake()
    {
        instance = this;
    }

    public void CreateCoin()
    {
        SingleCoinAnimation coin = Instantiate(coinPrefab).GetComponent<SingleCoinAnimation>();
        coin.gameObject.SetActive(false);
        coins.Push(coin);
    }

    /// <summary>
    /// Returns silently if no instance has woken yet. The optional originTween is played before the
    /// coin leaves.
    /// </summary>
    public static void SpawnCoinAtPosition(Vector3 OriginalPosition, float AmmountToGive = 1, ScaleTweenV2 originTween = null)
    {
        if (instance == null || instance.coins == null)
        {
            return;
        }

        if (instance.coins.Count == 0)
        {
            instance.CreateCoin();
        }

        if (originTween != null)
        {
            originTween.RunTween();
        }
        instance.coins.Pop().EnableCoinAnimation(OriginalPosition, instance.CoinsLabel.transform.position, instance.coinSprite, instance.coinBG, AmmountToGive);
    }

    public static void SpawnGemAtPosition(Vector3 OriginalPosition, float AmmountToGive, ScaleTweenV2 originTween = null)
    {
        if (instance == null || instance.coins == null)
        {
            return;
        }

        if (instance.coins.Count == 0)
        {
            instance.CreateCoin();
        }

        if (originTween != null)
        {
            originTween.RunTween();
        }
        instance.coins.Pop().EnableGemAnimation(OriginalPosition, instance.CoinsLabel.transform.position, instance.gemSprite, instance.gemBG, AmmountToGive);
    }

    /// <summary>
    /// Deactivating before pushing keeps every pooled object hidden until its next spawn.
    /// </summary>
    public static void ReturnCoin(SingleCoinAnimation iAnimation)
    {
        iAnimation.gameObject.SetActive(false);
        instance.coins.Push(iAnimation);
    }
}
