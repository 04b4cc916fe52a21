using System.Collections.Generic;
using UnityEngine;
using Google2u;

/// <summary>
/// Holds the recipes of the current book as ChichenMergeData and the unlock state of every book's
/// ingredients. Must wake before RoomIngredientsManager, which builds from the loaded book.
/// </summary>
public class RecipesManager : MonoBehaviour
{
    const string BookKey = "CURRENT_BOOK";

    public static RecipesManager instance;
    public static Books currentBook;
    public static event System.Action BookLoaded;
    public static List<ChichenMergeData> mergeData = new List<ChichenMergeData>();

    static Dictionary<Books, List<ChichenMergeData>> bookCache = new Dictionary<Books, List<ChichenMergeData>>();

    void Awake()
    {
        instance = this;
        LoadBook((Books)PlayerPrefs.GetInt(BookKey));
    }

    public void LoadBook(Books book)
    {
        currentBook = book;
        PlayerPrefs.SetInt(BookKey, (int)book);
        mergeData = GetBookData(book);
        if (BookLoaded != null)
        {
            BookLoaded();
        }
    }

    /// <summary>
    /// The book's table read into merge data, once per book.
    /// </summary>
    public static List<ChichenMergeData> GetBookData(Books book)
    {
        if (bookCache.ContainsKey(book))
        {
            return bookCache[book];
        }
        List<ChichenMergeData> data = new List<ChichenMergeData>();
        switch (book)
        {
            case Books.book_1:
                foreach (Book_1Row r in Book_1.Instance.Rows) data.Add(new ChichenMergeData(r._ID, r._EN, r._Recipe.ToArray(), r._Level));
                break;
            case Books.book_2:
                foreach (Book_2Row r in Book_2.Instance.Rows) data.Add(new ChichenMergeData(r._ID, r._EN, r._Recipe.ToArray(), r._Level));
                break;
            case Books.book_3:
                foreach (Book_3Row r in Book_3.Instance.Rows) data.Add(new ChichenMergeData(r._ID, r._EN, r._Recipe.ToArray(), r._Level));
                break;
            case Books.book_4:
                foreach (Book_4Row r in Book_4.Instance.Rows) data.Add(new ChichenMergeData(r._ID, r._EN, r._Recipe.ToArray(), r._Level));
                break;
        }
        bookCache[book] = data;
        return data;
    }

    public static ChichenMergeData GetMergeDataByID(int ID)
    {
        return mergeData.Find(d => d.ID == ID);
    }

    /// <summary>
    /// Recipes of the current book that use ID and whose result is still locked.
    /// </summary>
    public static int GetRecipesLeft(int ID)
    {
        int count = 0;
        foreach (ChichenMergeData d in mergeData)
        {
            if (System.Array.IndexOf(d.Recipe, ID) >= 0 && !IsUnlocked(d.ID, currentBook))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// The recipe made of the two IDs in either order, or null when they make nothing.
    /// </summary>
    public ChichenMergeData TryGetPairData(int[] pair)
    {
        if (pair.Length != 2)
        {
            return null;
        }
        foreach (ChichenMergeData d in mergeData)
        {
            if (d.Recipe.Length == 2 && ((d.Recipe[0] == pair[0] && d.Recipe[1] == pair[1]) || (d.Recipe[0] == pair[1] && d.Recipe[1] == pair[0])))
            {
                return d;
            }
        }
        return null;
    }

    public bool isIDUnlocked(int ID)
    {
        return IsUnlocked(ID, currentBook);
    }

    public bool isIDUnlocked(int ID, Books book)
    {
        return IsUnlocked(ID, book);
    }

    /// <summary>
    /// Base ingredients (no recipe) are unlocked from the start; the others once their key is saved.
    /// </summary>
    public static bool IsUnlocked(int ID, Books book)
    {
        ChichenMergeData d = GetBookData(book).Find(x => x.ID == ID);
        return d != null && (d.Recipe.Length == 0 || PlayerPrefs.HasKey(UnlockKey(ID, book)));
    }

    public static string UnlockKey(int ID, Books book)
    {
        return "UNLOCKED_" + book + "_" + ID;
    }
}
