/// <summary>
/// Lists the four states a pot can be in.
/// </summary>
public enum ePotState
{
    empty,
    cooking,
    gather,
    travel
}
