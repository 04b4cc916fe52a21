/*
 * Represents one store slot: it remembers which item ID it shows and puts that item's sprite on
 * its Image, using the attached Image when none is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericGameStoreUIMirror : MonoBehaviour {

    public Image mRenderer;
    public int currentID;

    public void SetSprite(Sprite iSprite, int ID)
    {
        currentID = ID;
        if (mRenderer == null)
        {
            mRenderer = GetComponent<Image>();
        }
        mRenderer.sprite = iSprite;
    }
}
