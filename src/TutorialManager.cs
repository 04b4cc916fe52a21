/// <summary>
/// Holds one shared flag, false until some caller sets it.
/// </summary>
public static class TutorialManager
{
    public static bool onTutorial = false;
}
