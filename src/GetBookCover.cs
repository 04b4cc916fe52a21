/*
 * When enabled, shows the current recipe book's cover sprite, looked up in the book shop data by
 * the book's enum value; does nothing if no BookShop instance exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetBookCover : MonoBehaviour {

    public Image coverRenderer;

    void OnEnable ()
    {
		if(coverRenderer == null)
        {
            coverRenderer = GetComponent<Image>();
        }
        if(BookShop.instance != null)
            coverRenderer.sprite = BookShop.instance.ShopBookData[(int)RecipesManager.currentBook].bookSprite;
	}
	
	
}
