using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The current book's ingredients (index == ID) and the room's slots that show the unlocked ones
/// the player can brew with.
/// </summary>
public class RoomIngredientsManager : MonoBehaviour
{
    public static RoomIngredientsManager instance;
    public ScreenIngredient[] slots;
    public List<IngredientPair> LevelIngredients = new List<IngredientPair>();
    public Dictionary<int, IngredientPair> TrophyIngredients = new Dictionary<int, IngredientPair>();

    void Awake()
    {
        instance = this;
        RecipesManager.BookLoaded += BuildBook;
        BuildBook();
    }

    void BuildBook()
    {
        LevelIngredients.Clear();
        TrophyIngredients.Clear();
        List<ChichenMergeData> data = RecipesManager.GetBookData(RecipesManager.currentBook);
        foreach (ChichenMergeData d in data)
        {
            IngredientPair pair = new IngredientPair();
            pair.ID = d.ID;
            pair.endNode = !data.Exists(r => System.Array.IndexOf(r.Recipe, d.ID) >= 0);
            pair.type = pair.endNode ? eIngredientType.trophie : (d.Level == 3 ? eIngredientType.third : eIngredientType.normal);
            LevelIngredients.Add(pair);
            if (pair.endNode)
            {
                TrophyIngredients.Add(d.ID, pair);
            }
        }
        RefreshSlots();
    }

    /// <summary>
    /// Fills the slots in ID order with the unlocked ingredients that are not end nodes; spare
    /// slots are hidden.
    /// </summary>
    public void RefreshSlots()
    {
        int slot = 0;
        foreach (IngredientPair pair in LevelIngredients)
        {
            if (slot >= slots.Length) break;
            if (pair.endNode || !isIngredientUnlocked(pair.ID)) continue;
            slots[slot].ID = pair.ID;
            slots[slot].renderer.sprite = pair.ingredientSprite;
            slots[slot].gameObject.SetActive(true);
            slot++;
        }
        for (; slot < slots.Length; slot++)
        {
            slots[slot].gameObject.SetActive(false);
        }
    }

    public bool isIngredientUnlocked(int ID)
    {
        return RecipesManager.IsUnlocked(ID, RecipesManager.currentBook);
    }

    public void UnlockIngredient(int ID, Books book)
    {
        PlayerPrefs.SetInt(RecipesManager.UnlockKey(ID, book), 1);
        if (book == RecipesManager.currentBook)
        {
            RefreshSlots();
        }
    }

    public int GetBookCount(Books book)
    {
        return RecipesManager.GetBookData(book).FindAll(d => RecipesManager.IsUnlocked(d.ID, book)).Count;
    }

    /// <summary>
    /// The sprite's name is the ID; an ID outside the book (a failed mix is -1) has none.
    /// </summary>
    public Sprite GetIngredientSprite(int ID)
    {
        if (ID < 0 || ID >= LevelIngredients.Count)
        {
            return null;
        }
        return LevelIngredients[ID].ingredientSprite;
    }

    public Sprite GetForcedBookSprite(Books book, int ID)
    {
        return Resources.Load<Sprite>(book.ToString() + IngredientPair.LoadPath + ID);
    }
}
