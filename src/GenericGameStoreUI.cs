/*
 * Drives a paged grid of store slots for one GenericGameStore and its GenericSkinManager. Each
 * page shows as many items as there are mirror slots. Tapping an unlocked slot equips that skin.
 * The random-purchase flow asks for confirmation, spends gems, unlocks a random locked item,
 * equips it and redraws. Every change ends in DrawMirrorsAtPage, which shows the unlocked, locked
 * and equipped states.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericGameStoreUI : MonoBehaviour {

    public Image CurrentSelected;
    public GenericGameStoreUIMirror[] mirrors;
    public GenericGameStore store;
    public GenericSkinManager skinManager;
    public Color selectedColor;

    /// <summary>
    /// Zero-based page index kept between enables, so reopening the panel shows the last page
    /// viewed.
    /// </summary>
    int CurrentPage;
    public GameObject[] BFDObjects;
    /// <summary>
    /// Gem cost of one random unlock.
    /// </summary>
    public int ItemPrice = 5;

    private void OnEnable()
    {
        DrawMirrorsAtPage(CurrentPage);
    }

    int GetPageLimit()
    {
        // Number of pages needed to show every item: 10 items with 4 mirrors gives ceil(2.5) = 3
        // pages.
        return Mathf.CeilToInt((float)store.GetItemsCount() / mirrors.Length);
    }

    public void PurchaseRandomItem()
    {
        // Does nothing when every item is already unlocked.
        if (!store.isEmpty())
        {
            if (!Inventory.CanUseGems(ItemPrice))
            {
                // When there are not enough gems, this panel closes and the gem shop opens
                // instead.
                gameObject.SetActive(false);
                CanvasManager.instance.EnableShop();
            }
            else
            {
                // Opens a confirmation dialog; CallPurchaseRandomItem runs only if the player
                // accepts.
                CanvasManager.instance.CallQuestionBox(string.Empty, CallPurchaseRandomItem, null, "yes", "no");
            }
        }
    }
    public int GetRandomUnlockedItem()
    {
        return store.GetRandomUnlockedItem();
    }
    public bool isItemUnlocked(int ID)
    {
        return store.isItemUnlocked(ID);
    }
    public void CallPurchaseRandomItem()
    {
        // The store returns -1 when nothing is locked, which skips the purchase.
        int index = store.GetRandomLockedItem();
        if (index >= 0)
        {
            // Gems are charged first, and the item is unlocked only if the charge succeeded.
            if (Inventory.PurchaseWithGems(ItemPrice))
            {
                store.PurchaseProduct(index);
                skinManager.SetSkin(index);
                RefreshPage();
                foreach (GameObject go in BFDObjects)
                {
                    // Toggling each object off and on re-runs OnEnable on it and its components.
                    go.SetActive(false);
                    go.SetActive(true);
                }

                SoundManager.instance.PlaySound("SFX_New alchemist");
            }
        }
    }

    public void PreviousPage()
    {
        CurrentPage--;
        if (CurrentPage < 0)
        {
            // Wraps from the first page to the last.
            CurrentPage = GetPageLimit() - 1;
        }
        DrawMirrorsAtPage(CurrentPage);
    }
    public void NextPage()
    {
        CurrentPage++;
        if (CurrentPage >= GetPageLimit())
        {
            // Wraps from the last page back to the first.
            CurrentPage = 0;
        }
        DrawMirrorsAtPage(CurrentPage);
    }

    public void SetRandomSkin()
    {
        skinManager.SetSkin(store.GetRandomUnlockedItem());
        DrawMirrorsAtPage(CurrentPage);
    }

    public void MirrorTapped(GenericGameStoreUIMirror selection)
    {
        // Taps on locked slots are ignored.
        if (isItemUnlocked(selection.currentID))
        {
            skinManager.SetSkin(selection.currentID);
            DrawMirrorsAtPage(CurrentPage);
        }
    }
    public void RefreshPage()
    {
        DrawMirrorsAtPage(CurrentPage);

    }
    void DrawMirrorsAtPage(int currentPage)
    {
        CurrentSelected.sprite = skinManager.GetCurrentSelected();
        
        // First item ID shown on this page: page 2 with 4 mirrors starts at item 8, so in a
        // 10-item store mirrors 0 and 1 show items 8 and 9 and the rest are hidden.
        int offset = currentPage * mirrors.Length;
        for (int i = 0; i < mirrors.Length; i++)
        {
            if (offset + i < store.GetItemsCount())
            {
                // Toggled so the slot's OnEnable runs again on each redraw.
                mirrors[i].gameObject.SetActive(false);
                mirrors[i].gameObject.SetActive(true);
                mirrors[i].SetSprite(store.GetSprite(offset + i), offset + i);
                // Reset first so a locked slot does not keep a previous highlight tint.
                mirrors[i].mRenderer.color = Color.white;
                if (store.isItemUnlocked(offset + i))
                {
                    if (offset + i == skinManager.currentID)
                    {
                        mirrors[i].mRenderer.material = null;
                        mirrors[i].mRenderer.color = selectedColor;
                    }
                    else
                    {
                        mirrors[i].mRenderer.material = null;
                        mirrors[i].mRenderer.color = Color.white;
                    }
                }
                else
                {
                    // Locked items keep the white tint and use the canvas manager's TextMaterial
                    // instead of the default material.
                    mirrors[i].mRenderer.material = CanvasManager.instance.TextMaterial;
                }
            }
            else
            {
                mirrors[i].gameObject.SetActive(false);
            }
        }
    }
}
