/*
 * On each enable, shows the current book's symbol, using the book's enum value as the index into
 * ShopBookData.
 */
using UnityEngine;
using UnityEngine.UI;

public class DrawCurrentBookSymbol : MonoBehaviour
{
	public BookShop bookData;
	Image _imgRenderer;

	public Image imgRenderer{ get { if (_imgRenderer == null) { _imgRenderer = GetComponent<Image> (); } return _imgRenderer; } }


	void OnEnable(){
		imgRenderer.sprite = bookData.ShopBookData [(int)RecipesManager.currentBook].bookSprite;
	}
}
