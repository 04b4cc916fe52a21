/// <summary>
/// Holds one mood level shared by all callers, starting at zero.
/// </summary>
public static class AlchemistMood
{
    public static int moodLevel = 0;
}
