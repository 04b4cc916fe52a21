using UnityEngine;

[System.Serializable]
public class ShopBook
{
    public Sprite bookSprite;
    public Sprite menuBookSprite;
}

/// <summary>
/// The tomes page: art per book, indexed by (int)Books, and the book choice.
/// </summary>
public class BookShop : MonoBehaviour
{
    public static BookShop instance;
    public ShopBook[] ShopBookData;

    void Awake()
    {
        instance = this;
    }

    // Loading raises RecipesManager.BookLoaded: the room ingredients and the menu cover follow.
    public void SelectBook(int book)
    {
        RecipesManager.instance.LoadBook((Books)book);
    }
}
