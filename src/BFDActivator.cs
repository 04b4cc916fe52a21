using UnityEngine;
using TMPro;

/// <summary>
/// The discovery screen shown when a brew is collected. CanvasManager fills the statics when the
/// brew ends; enabling the screen shows them and settles the brew: unlock, gold, golem, badges.
/// </summary>
public class BFDActivator : MonoBehaviour
{
    public static Sprite BFDIngredientSprite;
    public static Sprite RecipeOneSprite;
    public static Sprite RecipeTwoSprite;
    public static string RecipeLabelString;
    public static eDiscoverType type;
    public static bool wasIngredient;

    public SpriteRenderer ingredientRenderer;
    public SpriteRenderer recipeOneRenderer;
    public SpriteRenderer recipeTwoRenderer;
    public TextMeshPro recipeLabel;
    public TextMeshPro nameLabel;
    public Sprite failedSprite;
    public GameObject shareButton;

    void OnEnable()
    {
        ingredientRenderer.sprite = type == eDiscoverType.trash ? failedSprite : BFDIngredientSprite;
        recipeOneRenderer.sprite = RecipeOneSprite;
        recipeTwoRenderer.sprite = RecipeTwoSprite;
        recipeLabel.text = RecipeLabelString;
        // GameShare hides it after a share; each discovery can be shared once.
        shareButton.SetActive(true);
        nameLabel.text = PlayerPrefs.GetString("LAST_INGREDIENT_NAME");
        // 0 is an ingredient, 1 a creation (an end node); see PotManager.TryCombineIngredients.
        wasIngredient = PlayerPrefs.GetInt("LAST_INGREDIENT_TYPE") == 0;

        bool isNew = type == eDiscoverType.newDiscover;
        bool isTrash = type == eDiscoverType.trash;
        if (!isTrash)
        {
            PotManager.UnlockCookedIngredient();
        }
        PotManager.instance.CallGoldReward(isNew && wasIngredient, isNew && !wasIngredient, isTrash);
        if (isTrash)
        {
            PoopGolem.instance.AddToGolem(10);
        }
        if (isNew)
        {
            PlayerPrefs.SetInt(wasIngredient ? NotificationsAlert.IngredientKey : NotificationsAlert.CreationKey, 1);
        }
        PotManager.CallEndTravel();
    }

    public void Close()
    {
        gameObject.SetActive(false);
        SoundManager.instance.EnableBGMusic();
        PoopGolem.instance.CheckDelay();
    }
}
