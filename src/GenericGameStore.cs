/*
 * Tracks which indexed store items are unlocked, persisting each one as a PlayerPrefs flag under
 * StoreKey plus the item index. On Awake it unlocks item 0 and sorts every item into a purchased
 * or a locked dictionary. Later purchases move entries from one to the other and write the flag.
 * Random pickers return a key from either dictionary, and sprites load lazily from Resources by
 * path plus index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GenericGameStoreItem
{
    Sprite itemSprite;

    /// <summary>
    /// Loads Path followed by the ID once, so "Skins/" and 3 give "Skins/3"; every later call
    /// returns the cached sprite regardless of its arguments.
    /// </summary>
    public Sprite GetSprite(int ID, string Path)
    {
        if (itemSprite == null)
        {
            itemSprite = Resources.Load<Sprite>(Path + ID);
        }
        return itemSprite;
    }
}
public class GenericGameStore : MonoBehaviour
{
    /// <summary>
    /// The list index is the item ID used throughout, both in PlayerPrefs keys and in dictionary
    /// keys.
    /// </summary>
    [SerializeField] List<GenericGameStoreItem> StoreItems = new List<GenericGameStoreItem>();
    Dictionary<int, GenericGameStoreItem> PurchasedStoreItems = new Dictionary<int, GenericGameStoreItem>();
    Dictionary<int, GenericGameStoreItem> LockedStoreItems = new Dictionary<int, GenericGameStoreItem>();
    /// <summary>
    /// With the default key, item 3 is stored as Market_CustomKey_3.
    /// </summary>
    public string StoreKey = "Market_CustomKey_";
    public string path = string.Empty;
    bool storeLoaded;
    bool isStoreLoaded
    {
        get
        {
            if (!storeLoaded)
            {
                LoadStore();
            }
            return storeLoaded;
        }
    }

    
    private void Awake()
    {
        ForceUnlock(0);
        LoadStore();
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so an item that was never written counts as
    /// locked.
    /// </summary>
    public bool isItemUnlocked(int ID)
    {
        return (PlayerPrefs.GetInt(StoreKey + ID) == 0) ? false : true;
    }

    public void ForceUnlock(int ID)
    {
        PlayerPrefs.SetInt(StoreKey + ID, 1);
    }
    public int GetRandomUnlockedItem()
    {
        if (PurchasedStoreItems.Count > 0)
        {
            // Picks a position in enumeration order and walks the dictionary to it; with three
            // entries the position is 0, 1 or 2.
            int RandomIndex = UnityEngine.Random.Range(0, PurchasedStoreItems.Count);
            int index = 0;
            foreach (KeyValuePair<int, GenericGameStoreItem> entry in PurchasedStoreItems)
            {
                if (index == RandomIndex)
                {
                    return entry.Key;
                }
                index++;
            }
            return 0;
        }
        // Returns item 0 when nothing is in the purchased set.
        return 0;
    }
    /// <summary>
    /// True when no locked items remain, meaning everything is already owned.
    /// </summary>
    public bool isEmpty()
    {
        if (LockedStoreItems.Count > 0)
        {
            return false;
        }
        return true;
    }
    public int GetRandomLockedItem()
    {
        if(LockedStoreItems.Count > 0)
        {
            int RandomIndex = UnityEngine.Random.Range(0, LockedStoreItems.Count);
            int index = 0;
            foreach (KeyValuePair<int, GenericGameStoreItem> entry in LockedStoreItems)
            {
                if (index == RandomIndex)
                {
                    return entry.Key;
                }
                index++;
            }
            // Returns -1 to signal that no locked item exists; callers check for a non-negative
            // result.
            return -1;
        }
        return -1;
    }
    void LoadStore()
    {
        // Guarantees item 0 lands in the purchased set.
        ForceUnlock(0);
        // Dictionary.Add throws on a key that is already present, so both dictionaries must be
        // empty when this fills them.
        for(int i = 0; i < StoreItems.Count; i++)
        {
            if (isItemUnlocked(i))
            {
                PurchasedStoreItems.Add(i, StoreItems[i]);
            }
            else
            {
                LockedStoreItems.Add(i, StoreItems[i]);
            }
        }
        storeLoaded = true;
    }
    public int GetItemsCount()
    {
        return StoreItems.Count;
    }
    /// <summary>
    /// Ignores IDs that are not currently locked, so buying an owned or unknown item does nothing.
    /// </summary>
    public void PurchaseProduct(int ID)
    {
        if (LockedStoreItems.ContainsKey(ID))
        {
            PurchasedStoreItems.Add(ID, LockedStoreItems[ID]);
            LockedStoreItems.Remove(ID);
            PlayerPrefs.SetInt(StoreKey + ID, 1);
        }
    }
    public Sprite GetSprite(int ID)
    {
        return StoreItems[ID].GetSprite(ID,path);
    }
}
