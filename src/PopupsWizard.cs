/*
 * Schedules popups around the pot's travel cycle through PotManager's StartTravel and EndTravel
 * events, subscribed in Start and removed in OnDestroy. While cooking after more than six travels,
 * it periodically starts a character dialogue and, when an ad is ready, shows a rewarded-ad banner
 * after a random delay; the banner is hidden outside cooking. Each travel start re-rolls the
 * banner's reward type and clears both cooldowns, and the reward for a finished ad depends on that
 * type. Travel counts also trigger a one-time rating prompt and a recurring sale popup.
 */
using System.Collections;
using UnityEngine;

public class PopupsWizard : MonoBehaviour
{
    public GameObject popUpWeeklySale;
    private enum eBannerType
    {
        coins,
        bell
    }

    public CharacterDialogues charDialogues;
    private float lastChatTime;
    public SimpleSpriteSwap adBanner;
    public Sprite[] coinAdSprites;
    public Sprite[] bellAdSprites;
    public GameObject rateUsObject;

    private float LastAdTime;
    private eBannerType lastBannerType;

    private IEnumerator enableNum;

    private void Start()
    {
        RandomizeBannerType();
        PotManager.StartTravel += RandomizeBannerType;
        PotManager.StartTravel += RateUsCall;
        PotManager.EndTravel += TrySpawnPopUpWeekly;
    }

    private void OnDestroy()
    {
        PotManager.StartTravel -= RandomizeBannerType;
        PotManager.StartTravel -= RateUsCall;
        PotManager.EndTravel -= TrySpawnPopUpWeekly;
    }

    private void RateUsCall()
    {
        // Shows only at exactly 20 travels, and only until LockRate has stored the lock key.
        if(TimeManager.TravelCount != 0 && TimeManager.TravelCount == 20 && !PlayerPrefs.HasKey("RATELOCK"))
        {
            rateUsObject.SetActive(true);
        }
    }

    public void OpenLock()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.potiongame");
        LockRate();
    }

    public void LockRate()
    {
        PlayerPrefs.SetInt("RATELOCK", 1);
    }

    private void FixedUpdate()
    {
        if (PotManager.state == ePotState.cooking && TimeManager.TravelCount > 6)
        {
            if (TimeManager.TravelCount > 6 && !charDialogues.gameObject.activeInHierarchy && lastChatTime < Time.timeSinceLevelLoad)
            {
                // Cooldowns are absolute times since level load: the next dialogue waits 300
                // seconds and the next banner 130, or 200 after a banner is used.
                lastChatTime = Time.timeSinceLevelLoad + 300;
                StartCoroutine(EnableDialogue());
            }

            // enableNum blocks a second delayed banner while one is pending, and the coroutine
            // clears it when done.
            if (enableNum == null && !adBanner.gameObject.activeInHierarchy && UnityEngine.Advertisements.Advertisement.IsReady() && LastAdTime < Time.timeSinceLevelLoad)
            {
                LastAdTime = Time.timeSinceLevelLoad + 130;
                enableNum = EnableBannerDelay();
                StartCoroutine(enableNum);
            }
        }
        else
        {
            if(adBanner.gameObject.activeInHierarchy)
            adBanner.gameObject.SetActive(false);
        }
    }

    public void TrySpawnPopUpWeekly()
    {
        // Fires on every 25th travel, for example 25, 50 and 75.
        if (TimeManager.TravelCount != 0 && TimeManager.TravelCount % 25 == 0)
        {
            popUpWeeklySale.SetActive(true);
        }
    }

    public void RandomizeBannerType()
    {
        LastAdTime = 0;
        lastChatTime = 0;
        // Random.Range(0, 20) gives 0 to 19, so 16 of 20 rolls pick coins and 4 pick the bell.
        if (Random.Range(0, 20) > 3)
        {
            lastBannerType = eBannerType.coins;
            adBanner.spritesToSwap = coinAdSprites;
        }
        else
        {
            lastBannerType = eBannerType.bell;
            adBanner.spritesToSwap = bellAdSprites;
        }
    }

    private IEnumerator EnableDialogue()
    {
        yield return new WaitForSeconds(5);
        charDialogues.EnableBubble();
        yield return new WaitForSeconds(8);
        if (!charDialogues.isFading)
        {
            charDialogues.FadeBubble();
        }
    }

    private IEnumerator EnableBannerDelay()
    {
        yield return new WaitForSeconds(Random.Range(5, 10));
        // Cooking is rechecked because the state may have changed during the wait. The int range
        // excludes 10, so the wait is 5 to 9 seconds.
        if (PotManager.state == ePotState.cooking)
        {
            adBanner.gameObject.SetActive(true);
        }
        enableNum = null;
    }

    public void BannerCall()
    {
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            LastAdTime = Time.timeSinceLevelLoad + 200;
            adBanner.gameObject.SetActive(false);
            UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
            options.resultCallback = HandleShowResult;
            UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        switch (result)
        {
            // Only a finished view pays out: 100 coins, or PotManager's ForceReturnTime for the
            // bell type.
            case UnityEngine.Advertisements.ShowResult.Finished:
                if (lastBannerType == eBannerType.coins)
                {
                    PotManager.instance.GiveCoins(100);
                }
                else
                {
                    PotManager.instance.ForceReturnTime();
                }
                break;

            case UnityEngine.Advertisements.ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;

            case UnityEngine.Advertisements.ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }
}
