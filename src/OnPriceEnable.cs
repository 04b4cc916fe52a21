/*
 * Each physics step, this keeps a button's interactable flag and its canvas group's alpha matched
 * to whether the inventory can cover CoinPrice. With EnabledOnKey set, the check only runs once
 * PlayerPrefs holds Key.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnPriceEnable : MonoBehaviour
{
    public Button button;
    public int CoinPrice;
    public CanvasGroup alphaGroup;
    public bool EnabledOnKey;
    public string Key;

    private void Start()
    {
    }

    private void FixedUpdate()
    {
        if (!EnabledOnKey)
        {
            // Changes happen only on a mismatch, so a button that already matches affordability is
            // left alone. Unaffordable buttons sit at half alpha.
            if (!button.interactable && Inventory.CanUseCoins(CoinPrice))
            {
                alphaGroup.alpha = 1;
                button.interactable = true;
            }
            else if (button.interactable && !Inventory.CanUseCoins(CoinPrice))
            {
                alphaGroup.alpha = 0.5f;
                button.interactable = false;
            }
        }
        else if (PlayerPrefs.HasKey(Key))
        {
            if (!button.interactable && Inventory.CanUseCoins(CoinPrice))
            {
                alphaGroup.alpha = 1;
                button.interactable = true;
            }
            else if (button.interactable && !Inventory.CanUseCoins(CoinPrice))
            {
                alphaGroup.alpha = 0.5f;
                button.interactable = false;
            }
        }
    }
}
