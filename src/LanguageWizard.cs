using UnityEngine;
using Google2u;

/// <summary>
/// Texts from the Google2u tables, English column.
/// </summary>
public static class LanguageWizard
{
    // The alchemist GenericSkinManager uses this as its ManagerName, so it saves the chosen id here.
    public const string AlchemistKey = "ALCHEMIST";

    public static string GetGameText(Game.rowIds row)
    {
        return Game.Instance.GetRow(row)._ENG;
    }

    /// <summary>
    /// Alchemist k owns bubble rows 3k to 3k+2; an id without rows falls back to the first alchemist.
    /// </summary>
    public static string GetRandomSpeechBubble()
    {
        var rows = Alchemists_Bubbles.Instance.Rows;
        int alchemist = PlayerPrefs.GetInt(AlchemistKey);
        if (alchemist < 0 || alchemist * 3 + 2 >= rows.Count)
        {
            alchemist = 0;
        }
        return rows[alchemist * 3 + Random.Range(0, 3)]._ENG;
    }
}
