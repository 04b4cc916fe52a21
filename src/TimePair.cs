/// <summary>
/// Pairs a delay unit from eDelayType with a count of it, e.g. 5 minutes.
/// </summary>
public class TimePair
{
    public eDelayType type;
    public int Count;

    public TimePair(eDelayType iType, int iCount)
    {
        type = iType;
        Count = iCount;
    }
}
