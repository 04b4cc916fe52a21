using UnityEngine;

/// <summary>
/// New-discovery badges: BFDActivator sets the key of the kind found; DisableOnKey objects with
/// these keys show the badge.
/// </summary>
public class NotificationsAlert : MonoBehaviour
{
    public const string IngredientKey = "NEW_INGREDIENT_ALERT";
    public const string CreationKey = "NEW_CREATION_ALERT";
    public static NotificationsAlert instance;

    void Awake()
    {
        instance = this;
    }

    public bool isIngredientKeyOn
    {
        get { return PlayerPrefs.HasKey(IngredientKey); }
    }

    public bool isCreationKeyOn
    {
        get { return PlayerPrefs.HasKey(CreationKey); }
    }
}
