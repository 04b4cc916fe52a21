/*
 * Main UI controller. On Awake it becomes the shared instance and assigns its handlers to static
 * callbacks of the pot, inventory and recipe book, so those systems update the UI when their state
 * changes. Each physics step it refreshes the cooking countdown and the ad button. Escape closes
 * the first open window in CloseWindows order, or asks to quit when none is open. It also handles
 * the hourglass purchase, rewarded ads and the discovery preview that is filled in when a brew is
 * gathered.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// One entry of the Escape back-stack: closing it hides closeWindow and, if set, shows openWindow
/// in its place.
/// </summary>
[System.Serializable]
public class UIWindow
{
    public GameObject closeWindow;
    public GameObject openWindow;
    public bool CloseApp;

    public void CloseWindow()
    {
        closeWindow.SetActive(false);
        if (openWindow != null) openWindow.SetActive(true);
    }
}

public class CanvasManager : MonoBehaviour
{
    public Button LogButton;
    public Button MenuButton;
    public Button IngredientsButton;
    public Button StoreButton;
    public GameObject ShopNode;
    public GameObject TomesNode;
    public GameObject MenuNode;
    public CallAnimation hourglassAnimation;
    [SerializeField] Button MergeButton;
    [SerializeField] TextMeshPro timerLabel;
    [SerializeField] SpriteRenderer resultRenderer;
    [SerializeField] GameObject bgTimerSprite;
    [SerializeField] TextMeshProUGUI coinLabel;
    [SerializeField] TextMeshProUGUI gemLabel;
    [SerializeField] GameObject Ingredientalogue;
    [SerializeField] GameObject Trophielogue;
    [SerializeField] GameObject collectButton;
    [SerializeField] BioWindow _bioWindow;
    [SerializeField] QuestionBox questionBox;
    [SerializeField] SpriteRenderer generalBlackScreen;
    [SerializeField] Button AdMenuButton;
    [SerializeField] Image AdAlert;
    [SerializeField] UIWindow[] CloseWindows;
    [SerializeField] Image MainBookCover;
	[SerializeField] BookShop BooksManager;
    public static CanvasManager instance;
    public static Color FadedBack = new Color(0f, 0f, 0f, 0.3f);
    public static Color BrownDisable = new Color(116f / 255f, 95f / 255f, 54f / 255f, 1f);
    IEnumerator UpdateCoinNum;
    public Material TextMaterial;
    /// <summary>
    /// Starts at -1, and UpdateCoinRoutine steps it toward the real count. With 3 coins the label
    /// shows 0, 1, 2, 3, one step every 0.2 s.
    /// </summary>
    int MenuCoinCount = -1;
    WaitForSeconds waitTime = new WaitForSeconds(0.2f);

    void Awake()
    {
        // The pot and inventory callbacks are assigned with =, which replaces any earlier handler,
        // while BookLoaded is added with +=. All of them are set before Inventory.LoadSavedData is
        // called, so they are in place for anything that load triggers.
        instance = this;
        BioWindow.instance = _bioWindow;

        PotManager.emptyStateTrigger = SetEmptyUI;
        PotManager.cookingStateTrigger = SetCookingUI;
        PotManager.gatherStateTrigger = SetGatherUI;
        PotManager.gatherDropTrigger = EnableMergeButton;

        PotManager.potReadyToCook = PotReady;

        Inventory.CoinCountChanged = UpdateCoinsUI;
        Inventory.GemCountChanged = UpdateGemsUI;
		RecipesManager.BookLoaded += SetBookCover;

        Inventory.LoadSavedData();
    }

    /// <summary>
    /// Sets the cover one frame after start-up, once every object's Start for the first frame has
    /// run. BookLoaded refreshes it after that.
    /// </summary>
    IEnumerator Start()
    {
        yield return null;
        SetBookCover();
    }

    public void SetBookCover()
    {
		// The current book's enum value is the index into ShopBookData, so that array's order must
		// match the Books enum.
		MainBookCover.sprite = BooksManager.ShopBookData [(int)RecipesManager.currentBook].menuBookSprite;
    }

    public void DisableMenu()
    {
        MenuNode.SetActive(false);
    }

    public void DisableMenuInterections()
    {
        MenuButton.interactable = false;
        LogButton.interactable = false;
        IngredientsButton.interactable = false;
        StoreButton.interactable = false;
    }

    public void EnableMenuInteractions()
    {
        MenuButton.interactable = true;
        LogButton.interactable = true;
        IngredientsButton.interactable = true;
        StoreButton.interactable = true;
    }

    public void EnableShop()
    {
        TomesNode.SetActive(false);
        ShopNode.SetActive(true);
    }

    public void EnableCatalogue()
    {
        // The ingredient catalogue wins when both keys are on. The trophy catalogue opens only
        // when the creation key alone is on, and the ingredient catalogue is the fallback.
        if (NotificationsAlert.instance.isIngredientKeyOn)
        {
            Ingredientalogue.SetActive(true);
        }
        else if (NotificationsAlert.instance.isCreationKeyOn)
        {
            Trophielogue.SetActive(true);
        }
        else
        {
            Ingredientalogue.SetActive(true);
        }
    }

    public void DisableShop()
    {
        ShopNode.SetActive(false);
    }

    void PotReady()
    {

    }

    /// <summary>
    /// Walks CloseWindows in order and closes only the first entry whose closeWindow is active in
    /// the hierarchy, so inner windows must come before outer ones. If the loop reaches the last
    /// entry and no window is open, a native quit dialog is shown and its answer goes to
    /// onDialogClose. An empty array does nothing.
    /// </summary>
    void CloseNextWindow()
    {
        for (int i = 0; i < CloseWindows.Length; i++)
        {
            if (CloseWindows[i].closeWindow.activeInHierarchy)
            {
                CloseWindows[i].CloseWindow();
                break;
            }
            else if (i == CloseWindows.Length - 1)
            {
                //Quit
                AndroidDialog dialog = AndroidDialog.Create("Alchademy", LanguageWizard.GetGameText(Google2u.Game.rowIds.prompt_quit_game));
                dialog.ActionComplete += onDialogClose;
            }
        }
    }

    void FixedUpdate()
    {
        if (PotManager.state == ePotState.cooking)
        {
            UpdateCookingTimer();
        }

        // Readiness is polled every physics step, so the ad button and its alert icon turn on and
        // off together.
        AdMenuButton.interactable = Advertisement.IsReady();
        AdAlert.gameObject.SetActive(AdMenuButton.interactable);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            CloseNextWindow();
        }
    }

    public void AdMenuCall()
    {
        // Readiness is checked again on tap because it can change after the last FixedUpdate. Only
        // a Finished result pays the 100 coins in HandleShowResult.
        if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                PotManager.instance.GiveCoins(100);
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }

    public void HourglassTap()
    {
        SoundManager.instance.PlaySound("SFX_Sand clock");
        // The first tap, while FREEHOUR is absent, plays the animation for free. Later taps play
        // it only if CanUseCoins(500) is true. Nothing is charged here: CashHourglassTap records
        // the free use or spends the coins.
        if (!PlayerPrefs.HasKey("FREEHOUR"))
        {
            hourglassAnimation.RunAnimation();
            return;
        }

        if (Inventory.CanUseCoins(500))
        {
            hourglassAnimation.RunAnimation();
        }
    }

    public void CashHourglassTap()
    {
        // The first call only records the free use. Each later call tries to spend 500 coins.
        if (!PlayerPrefs.HasKey("FREEHOUR"))
        {
            PlayerPrefs.SetInt("FREEHOUR", 1);
        }
        else if (Inventory.PurchaseWithCoins(500))
        {

            Debug.Log("coin");
        }
    }

    public void UpdateCoinsUI(int Ammount)
    {
        coinLabel.text = Ammount.ToString();
    }

    public void CallQuestionBox(string Question, System.Action iYesAction, System.Action iNoAction, string ConfirmText = "yes", string NegateText = "no")
    {
        questionBox.EnableBox(Question, iYesAction, iNoAction, ConfirmText, NegateText);
    }

    public void UpdateGemsUI(int Ammount)
    {
        gemLabel.text = Ammount.ToString();
    }

    /// <summary>
    /// Moves the shown count one coin per 0.2 s toward Inventory.GetCoinCount, reading the count
    /// again at each step so a change during the count is followed. The do-while runs at least
    /// once, so when the counts are already equal it still writes the label and waits once before
    /// it ends.
    /// </summary>
    IEnumerator UpdateCoinRoutine()
    {
        do
        {
            if (MenuCoinCount < Inventory.GetCoinCount())
            {
                MenuCoinCount++;
            }
            else if (MenuCoinCount > Inventory.GetCoinCount())
            {
                MenuCoinCount--;
            }
            coinLabel.text = MenuCoinCount.ToString();
            yield return waitTime;
        }
        while (MenuCoinCount != Inventory.GetCoinCount());
    }

    /// <summary>
    /// Shows the whole seconds left, truncated, so 12.9 s left shows as "12 s". After the end time
    /// has passed, the label keeps its last value.
    /// </summary>
    void UpdateCookingTimer()
    {
        if (UnbiasedTime.Instance.Now() < PotManager.GetPotEndTime())
        {
            var timeSpan = PotManager.GetPotEndTime() - UnbiasedTime.Instance.Now();
            timerLabel.text = ((int)timeSpan.TotalSeconds) + " s";
        }
    }

    void SetEmptyUI()
    {
        collectButton.SetActive(false);
        timerLabel.gameObject.SetActive(false);
        resultRenderer.gameObject.SetActive(false);
    }

    void SetCookingUI()
    {
        collectButton.SetActive(false);
        MergeButton.gameObject.SetActive(false);
        timerLabel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Fills the static BFDActivator fields that describe the gathered result. The result's book is
    /// read from PlayerPrefs at the unlock key plus "_BookType". For the current book, sprites and
    /// recipe come from the live recipe data. For any other book, forced-book sprites are used,
    /// with the parent ids saved as LAST_PARENTINGREDIENT_0 and _1. In both branches an id of 0 or
    /// less is shown as trash, with no recipe sprites and no plus sign.
    /// </summary>
    void SetGatherUI(int iD)
    {
        collectButton.SetActive(true);
        timerLabel.gameObject.SetActive(false);
        MergeButton.gameObject.SetActive(false);

		Books iBook = (Books)PlayerPrefs.GetInt(PotManager.ingredienttounlockkey + "_BookType");

		if (iBook == RecipesManager.currentBook) {
			BFDActivator.BFDIngredientSprite = RoomIngredientsManager.instance.GetIngredientSprite (iD);

			// A positive id is a merge with a two-part recipe: Recipe[0] and Recipe[1] are shown
			// on either side of the "+".
			if (iD > 0) {
				BFDActivator.RecipeOneSprite = RoomIngredientsManager.instance.GetIngredientSprite (RecipesManager.GetMergeDataByID (iD).Recipe [0]);
				BFDActivator.RecipeTwoSprite = RoomIngredientsManager.instance.GetIngredientSprite (RecipesManager.GetMergeDataByID (iD).Recipe [1]);
				BFDActivator.RecipeLabelString = "+";

				// The unlocked state decides whether the preview reads as a new discovery or a
				// repeat.
				if (!RecipesManager.instance.isIDUnlocked (iD)) {
					BFDActivator.type = eDiscoverType.newDiscover;
				} else {
					BFDActivator.type = eDiscoverType.repeated;
				}
			} else {
				BFDActivator.RecipeOneSprite = null;
				BFDActivator.RecipeTwoSprite = null;
				BFDActivator.RecipeLabelString = string.Empty;

				BFDActivator.type = eDiscoverType.trash;
			}
		} else {
			BFDActivator.BFDIngredientSprite = RoomIngredientsManager.instance.GetForcedBookSprite (iBook, iD);

			if (iD > 0) {
				BFDActivator.RecipeOneSprite = RoomIngredientsManager.instance.GetForcedBookSprite (iBook, PlayerPrefs.GetInt ("LAST_PARENTINGREDIENT_0")); 
				BFDActivator.RecipeTwoSprite = RoomIngredientsManager.instance.GetForcedBookSprite (iBook, PlayerPrefs.GetInt ("LAST_PARENTINGREDIENT_1"));
				BFDActivator.RecipeLabelString = "+";

				if (!RecipesManager.instance.isIDUnlocked (iD, iBook)) {
					BFDActivator.type = eDiscoverType.newDiscover;
				} else {
					BFDActivator.type = eDiscoverType.repeated;
				}
			} else {
				BFDActivator.RecipeOneSprite = null;
				BFDActivator.RecipeTwoSprite = null;
				BFDActivator.RecipeLabelString = string.Empty;

				BFDActivator.type = eDiscoverType.trash;
			}
		}
    }

    void EnableMergeButton(int count)
    {
        // A merge needs at least two gathered items: a count of 1 hides the button and 2 shows it.
        if (count >= 2)
        {
            MergeButton.gameObject.SetActive(true);
        }
        else
        {
            MergeButton.gameObject.SetActive(false);
        }
    }
    public void OpenURL(string URL)
    {
        SoundManager.instance.PlayRandomPop();
        Application.OpenURL(URL);
    }

    private void onDialogClose(AndroidDialogResult result)
    {
        switch (result)
        {
            // Pot notifications are scheduled before Application.Quit, while the app is still
            // running. NO leaves the game open.
            case AndroidDialogResult.YES:
                PotManager.instance.SchedulePotNotifications();
                Application.Quit();
                break;
            case AndroidDialogResult.NO:
                break;
        }
    }
}
