/// <summary>
/// One row of a recipe book: the ingredient ID, its shown name, the two IDs that make it (empty for
/// a base ingredient) and its level.
/// </summary>
public class ChichenMergeData
{
    public int ID;
    public string ResultName;
    public int[] Recipe;
    public int Level;

    public ChichenMergeData(int iID, string iName, int[] iRecipe, int iLevel)
    {
        ID = iID;
        ResultName = iName;
        Recipe = iRecipe;
        Level = iLevel;
    }
}
