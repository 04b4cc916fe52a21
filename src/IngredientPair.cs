/*
 * Describes one ingredient by ID, type and end-node flag, loads its sprite from Resources on first
 * use, and reports it as locked whenever the room ingredient manager says its ID is not unlocked.
 */
using UnityEngine;

[System.Serializable]
public class IngredientPair  
{
    public Sprite ingredientSprite
    {
        get 
        {
            if (_ingredientSprite == null)
            {
                // With LoadPath "/" and ID 7, the Resources path is the current book's name
                // followed by "/7".
                _ingredientSprite = Resources.Load<Sprite>(RecipesManager.currentBook.ToString() + LoadPath + ID.ToString());
            }
            return _ingredientSprite;
        }
        
    }

    public Sprite _ingredientSprite;

    public static string LoadPath = "/";
    
    public int ID;

    public eIngredientType type = eIngredientType.trophie;

    public bool endNode = false;

    public bool isLocked
    {
        get {

            return !RoomIngredientsManager.instance.isIngredientUnlocked(ID);
        }
    }

    public void LoadSprite () 
    {
        _ingredientSprite = Resources.Load<Sprite>(RecipesManager.currentBook.ToString() + LoadPath + ID.ToString());
    }

}
