/*
 * Keeps named dates in PlayerPrefs and uses one of them to run a once-a-day reward. DateEvents
 * holds a dictionary in memory and mirrors it as numbered slot keys, each naming a key that stores
 * the date as text. It loads on first use and saves every date after each update. DailyReward
 * stores the next local midnight as the due time and shows the reward menu once the unbiased clock
 * passes it. When the reward is claimed, it rolls coins and a chance of gems, plays them out as
 * particles, then fades the panel away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class DateEvents
{
    public static bool DataLoaded;
    /// <summary>
    /// Null until loaded. GetDate checks DataLoaded and UpdateDatePair checks for null, and either
    /// one calls LoadDateData.
    /// </summary>
    public static Dictionary<string, System.DateTime> dates = null;

    /// <summary>
    /// The format is the invariant culture's, and StringToDate parses with the same culture, so a
    /// saved date reads the same whatever the device's language or region.
    /// </summary>
    public static string DateToString(System.DateTime iDate)
    {
        return iDate.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public static System.DateTime StringToDate(string iDate)
    {
        return System.DateTime.Parse(iDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal);
    }

    /// <summary>
    /// Adds the entry or overwrites it, then rewrites every stored date.
    /// </summary>
    public static void UpdateDatePair(string Key, System.DateTime dateString)
    {
        if (dates == null)
            LoadDateData();

        if (!dates.ContainsKey(Key))
            dates.Add(Key, dateString);
        else dates[Key] = dateString;
        SaveDates();
    }

    /// <summary>
    /// The first slot naming a key wins, so a key listed twice loads once.
    /// </summary>
    private static void AddDatePair(string Key, string dateString)
    {
        if (!dates.ContainsKey(Key))
            dates.Add(Key, StringToDate(dateString));
    }

    /// <summary>
    /// An unknown key returns DateTime.MinValue, which DailyReward reads as "never set".
    /// </summary>
    public static System.DateTime GetDate(string Key)
    {
        if (!DataLoaded)
        {
            LoadDateData();
        }

        if (dates.ContainsKey(Key))
            return dates[Key];

        return System.DateTime.MinValue;
    }

    static void SaveDates()
    {
        int i = 0;

        // Slot i stores the key name, and that key stores the date text. Slot numbers follow the
        // dictionary's enumeration order, so a key's slot can change between saves.
        foreach (KeyValuePair<string, System.DateTime> tPair in dates)
        {
            PlayerPrefs.SetString("SavedTime_Key_" + i, tPair.Key);
            PlayerPrefs.SetString(tPair.Key, DateToString(tPair.Value));

            i++;
        }
        // Removes at most one stale index slot, the one right after those just written.
        if (PlayerPrefs.HasKey("SavedTime_Key_" + i))
        {
            // Its date key may have moved to a lower slot: delete that key only if no date holds it.
            if (!dates.ContainsKey(PlayerPrefs.GetString("SavedTime_Key_" + i)))
                PlayerPrefs.DeleteKey(PlayerPrefs.GetString("SavedTime_Key_" + i));
            PlayerPrefs.DeleteKey("SavedTime_Key_" + i);
        }
    }

    /// <summary>
    /// Reads slots 0, 1, 2 and so on up to the first missing slot, so a gap ends the load. A slot
    /// whose named key is missing is skipped and the scan goes on. Any dictionary already in memory
    /// is replaced.
    /// </summary>
    public static void LoadDateData()
    {
        bool End = false;
        int i = 0;
        dates = new Dictionary<string, System.DateTime>();

        while (!End)
        {
            if (PlayerPrefs.HasKey("SavedTime_Key_" + i))
            {
                if (PlayerPrefs.HasKey(PlayerPrefs.GetString("SavedTime_Key_" + i)))
                {
                    AddDatePair(PlayerPrefs.GetString("SavedTime_Key_" + i), PlayerPrefs.GetString(PlayerPrefs.GetString("SavedTime_Key_" + i)));
                }
            }
            else
            {
                break;
            }

            i++;
        }

        DataLoaded = true;
    }
}

public class DailyReward : MonoBehaviour
{
    const string DailyRewardKey = "PRESENT_DAY_";
    public GameObject DailyRewardMenu;
    public CanvasGroup DailyRewardBFD;
    public ScaleTweenV2 RewardPrism;
    public Vector3 OriginalPrismPosition = new Vector3(0, 81, 0);

    void Start()
    {
        CheckDailyReward();
    }

    void CheckDailyReward()
    {
        // No saved date means first launch: it only schedules tomorrow's reward and offers nothing
        // now.
        if (DateEvents.GetDate(DailyRewardKey) == System.DateTime.MinValue)
        {
            FirstInit();
        }
        else
        {
            NormalInit();
        }
    }

    void FirstInit()
    {
        SetNextDayReward();
    }

    void NormalInit()
    {
        if (DateEvents.GetDate(DailyRewardKey) < UnbiasedTime.Instance.Now())
        {
            DailyRewardMenu.SetActive(true);
        }
        else
        {
            DailyRewardMenu.SetActive(false);
        }
    }

    void SetNextDayReward()
    {
        // The due time is the next calendar midnight. Claiming at 23:50 makes the next reward due
        // ten minutes later.
        System.DateTime tom = UnbiasedTime.Instance.Now().AddDays(1);
        DateEvents.UpdateDatePair(DailyRewardKey, new System.DateTime(tom.Year, tom.Month, tom.Day, 0, 0, 0));
    }

    public void EnableDailyRewardBFD()
    {
        if (!DailyRewardBFD.gameObject.activeInHierarchy)
        {
            SoundManager.instance.PlaySound("SFX_Item Cauldron1");
            RewardPrism.transform.localPosition = OriginalPrismPosition;
            RewardPrism.transform.localScale = Vector3.one;
            StartCoroutine(FadeInBFD());
        }
    }

    public void GiveDailyReward()
    {
        // Checked again so a second call does nothing: SetNextDayReward has already moved the date
        // forward.
        if (DateEvents.GetDate(DailyRewardKey) < UnbiasedTime.Instance.Now())
        {
            SetNextDayReward();
            DailyRewardMenu.SetActive(false);
            // The integer Random.Range excludes its maximum, so the coins run from 100 to 549.
            int Coins = Random.Range(100, 550);

            int Gems = 0;
            // RandomNum takes 101 values, 0 to 100. 0 gives 3 gems, 1–2 give 2, 3–9 give 1, and
            // the other 91 values give none.
            int RandomNum = Random.Range(0, 101);
            if (RandomNum < 1)
            {
                Gems = 3;
            }
            else if (RandomNum < 3)
            {
                Gems = 2;
            }
            else if (RandomNum < 10)
            {
                Gems = 1;
            }
            else
            {
                Gems = 0;
            }
            StartCoroutine(GiveRewardsRoutine(Coins, Gems));
        }
    }

    /// <summary>
    /// Fades the panel in by 0.1 per physics step, then after 0.5 s claims the reward itself, so
    /// opening the panel is the claim.
    /// </summary>
    IEnumerator FadeInBFD()
    {
        DailyRewardBFD.gameObject.SetActive(true);

        while (DailyRewardBFD.alpha < 1)
        {
            DailyRewardBFD.alpha += 0.1f;
            yield return new WaitForFixedUpdate();
        }

        yield return new WaitForSeconds(0.5f);

        GiveDailyReward();
    }

    IEnumerator FadeOutBFD()
    {
        // The prism is scaled up to 1.1 for 0.05 s, then shrinks toward zero while the panel
        // fades.
        RewardPrism.transform.localScale = Vector3.one * 1.1f;
        yield return new WaitForSeconds(0.05f);

        while (DailyRewardBFD.alpha > 0)
        {
            DailyRewardBFD.alpha -= 0.1f;
            RewardPrism.transform.localScale = Vector3.Lerp(RewardPrism.transform.localScale, Vector3.zero, Time.deltaTime * 3);
            yield return new WaitForFixedUpdate();
        }

        DailyRewardBFD.gameObject.SetActive(false);
    }

    IEnumerator GiveRewardsRoutine(int Coins, int Gems)
    {
        // Spawns at most 15 single coins and puts the rest in one batch. 300 coins gives 15
        // singles, then one spawn of 285; 10 coins gives 10 singles and no batch.
        int FixedAmmount = Coins >= 15 ? Coins - 15 : 0;
        int Loops = Coins >= 15 ? 15 : Coins; 

        WaitForSeconds waitTime = new WaitForSeconds(0.1f);

        for (int i = 0; i < Loops; i++)
        {
            ParticleController.SpawnCoinAtPosition(RewardPrism.transform.position, 1, RewardPrism);
            yield return waitTime;
        }
        if (FixedAmmount > 0)
        {
            ParticleController.SpawnCoinAtPosition(RewardPrism.transform.position, FixedAmmount, RewardPrism);
            yield return waitTime;
        }
        yield return waitTime;

        for (int i = 0; i < Gems; i++)
        {
            ParticleController.SpawnGemAtPosition(RewardPrism.transform.position, 1, RewardPrism);
            yield return waitTime;
        }
        yield return waitTime;
        yield return waitTime;
        StartCoroutine(FadeOutBFD());
    }
}
