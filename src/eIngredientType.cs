/// <summary>
/// trophie: an end node (a creation, used in no recipe); third: a Level 3 ingredient (longer
/// brews); normal: every other ingredient.
/// </summary>
public enum eIngredientType
{
    normal,
    third,
    trophie
}
