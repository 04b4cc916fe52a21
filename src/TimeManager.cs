using UnityEngine;

/// <summary>
/// Counts brews and picks the next brew's length: seconds for the first three, then minutes, then
/// hours, growing with the count.
/// </summary>
public static class TimeManager
{
    const string TravelKey = "TRAVEL_COUNT";

    public static int TravelCount
    {
        get { return PlayerPrefs.GetInt(TravelKey); }
    }

    public static void AddTravel()
    {
        PlayerPrefs.SetInt(TravelKey, TravelCount + 1);
    }

    public static TimePair GetNewTravelDelay()
    {
        int count = TravelCount;
        if (count < 3)
        {
            return new TimePair(eDelayType.seconds, 10 * (count + 1));   // 10, 20, 30 s
        }
        if (count < 10)
        {
            return new TimePair(eDelayType.minutes, count - 1);          // 2 to 8 min
        }
        return new TimePair(eDelayType.hours, Mathf.Min(1 + (count - 10) / 5, 4));   // 1 to 4 h
    }
}
