/*
 * Runs a two-slot cauldron. Dragged ingredients dropped on the pot fill the slots, tint the water
 * and show pearls for the recipes still left. Brewing records the tried pair and its result in
 * PlayerPrefs, sets an end time and moves the pot from empty to cooking and then to gather. The
 * pot state lives in the static state field and is saved under potstatekey. Start restores it,
 * Update handles drops only while empty, and FixedUpdate checks the end time only while cooking.
 * Static actions tell other components about state changes, drop counts and book completion, and
 * pausing the app schedules local notifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SA.Common.Pattern;
using SA.Common.Models;
using Google2u;

public class PotManager : MonoBehaviour {
    public GameObject PotParticle;
    public LayerMask potMask;
    public Sprite EmptySprite;
    public Animation animationController;
    public Animator CharacterAnimator;
    public SpriteRenderer[] WaterSprites;
    public IngredientPair[] OnPotIngredientsData;
    public SpriteRenderer[] OnPotPreviews;
    /// <summary>
    /// Slot that the next drop fills; it wraps back to 0 once it passes the last slot.
    /// </summary>
    private int index = 0;
    public ScaleTweenV2 tween;

    /// <summary>
    /// Static, so every reader sees the last state set through SaveAndSetState.
    /// </summary>
    public static ePotState state;
    public delegate void PotEvent();

    public static event PotEvent StartTravel;
    public static event PotEvent EndTravel;

    public static System.Action emptyStateTrigger;
    public static System.Action cookingStateTrigger;
    public static System.Action<int> gatherStateTrigger;
    public static System.Action<int> gatherDropTrigger;
    public static System.Action<Books> endBook;
    public static System.Action potReadyToCook;
    public static System.Action tutorialFirstTravel;
    public static System.Action tutorialFirstCooked;

    public static string potstatekey = "POT_STATE";

    public static string dateeventkey = "POT_COOKING_VALUE";

    public static string ingredienttounlockkey ="POT_INGREDIENT";

    public Animator characterAnimator;

    public GameObject hourGlass;
    public SpriteRenderer[] redPotPearls;

    public GameObject BFD;

    public static PotManager instance;
    public static bool onTap = false;

    public Color NormalWaterColor;
    public Color CoalWaterColor;
    public Color RepeatedWaterColor;

    private IEnumerator PearlsNumerator;

    public ScaleTweenV2[] screenIngredientsTween;

    /// <summary>
    /// -1 marks an empty slot; otherwise this holds the recipes-left count for that slot's
    /// ingredient. Slot 0 writes RightRecipeSize and slot 1 writes LeftRecipeSize.
    /// </summary>
    private int LeftRecipeSize = -1;
    private int RightRecipeSize = -1;

    void Start () 
    {
        instance = this;
        // Any serialized slot data is replaced by two null slots, so every run starts with an
        // empty pot whatever the saved state.
        OnPotIngredientsData = new IngredientPair[2]; 
        // The saved state is reapplied through SaveAndSetState, so its animator values and state
        // trigger fire again on load; with no saved key the pot starts empty.
        if (PlayerPrefs.HasKey(potstatekey))
        {
            SaveAndSetState((ePotState)PlayerPrefs.GetInt(potstatekey));
        }
        else 
        {
            SaveAndSetState(ePotState.empty);
        }
    }

    public void RunScreenIngredientsTween () 
    {
        for (int i = 0; i < screenIngredientsTween.Length; i++) {
            screenIngredientsTween[i].RunTween();   
        }
    }

    public void AddIngredient(ScreenIngredient ingredient) 
    {
        // Turning the particle object off and on again makes its effect start over on each drop.
        PotParticle.SetActive(false);
        PotParticle.SetActive(true);
        // During the tutorial the dragged ingredient is hidden and the slot search is skipped, so
        // the drop goes to the current index.
        if (TutorialManager.onTutorial)
        {
            ingredient.gameObject.SetActive(false);
        }
        else 
        {
            // If the same ingredient ID already shows in a visible slot, that slot is filled again
            // instead of the next one.
            for (int i = 0; i < OnPotIngredientsData.Length; i++) 
            {
                if (OnPotIngredientsData[i] != null && OnPotIngredientsData[i].ID == ingredient.ID && OnPotPreviews[i].gameObject.activeInHierarchy == true)
                {
                    index = i;
                    break;
                }
            }
        }

        // After two drops index is 2, so a third drop overwrites slot 0.
        if (index >= OnPotIngredientsData.Length) 
        {
            index = 0;
        }

        // The slot data is found by reading the dragged sprite's name as an index into
        // LevelIngredients, so that name must be a number; int.Parse throws otherwise.
        OnPotIngredientsData[index] = RoomIngredientsManager.instance.LevelIngredients[int.Parse(ingredient.renderer.sprite.name)];
        // The getter already loads once when the sprite is null, so this load only runs when the
        // first attempt found nothing.
        if (OnPotIngredientsData[index].ingredientSprite == null)
        { 
            OnPotIngredientsData[index].LoadSprite();
        }
        OnPotPreviews[index].sprite = ingredient.renderer.sprite;
        // Turning the preview parent off and then on makes it appear again even if it was already
        // shown.
        OnPotPreviews[index].transform.parent.gameObject.SetActive(false);
        OnPotPreviews[index].transform.parent.gameObject.SetActive(true);
        if (index == 0)
        {
            SoundManager.instance.PlaySound("SFX_Item Cauldron1");
            RightRecipeSize = RecipesManager.GetRecipesLeft(ingredient.ID);
        }
        else
        {
            SoundManager.instance.PlaySound("SFX_Item Cauldron2");
            LeftRecipeSize = RecipesManager.GetRecipesLeft(ingredient.ID);
        }
        index += 1;
        int dropCount = 0;
        // dropCount 2 means both slots are filled and the pot can brew; 0 means at least one slot
        // is empty.
        if (LeftRecipeSize != -1 && RightRecipeSize != -1)
        {
            dropCount = 2;
        }
        else 
        {
            dropCount = 0;
        }
        if (gatherDropTrigger != null)
        {
            gatherDropTrigger (dropCount);
        }
        // Builds a key such as "_3_8" from slot IDs in slot order, matching the TRY_ keys that
        // TryCombineIngredients writes for both orders.
        string ResultingIngredients = string.Empty;
        for (int i = 0; i < OnPotIngredientsData.Length; i++) 
        {
            if (OnPotIngredientsData[i] != null)
            {
                ResultingIngredients = ResultingIngredients + "_" + OnPotIngredientsData[i].ID;
            }
        }
        // With both slots full, a pair already tried in this book makes a giggle and flashes the
        // water: the repeated colour if the pair forms a recipe, the coal colour if not. A new
        // pair gets the normal colour.
        if (dropCount >= 2)
        {
            if (PlayerPrefs.HasKey("TRY_" + RecipesManager.currentBook.ToString() + "_" + ResultingIngredients))
            {
                SoundManager.instance.PlayRandomGiggle();
                if (GetCurrentIngredientsID() >= 0)
                {
                    StartCoroutine(FlashTipRoutine(RepeatedWaterColor));
                }
                else 
                {
                    StartCoroutine(FlashTipRoutine(CoalWaterColor));   
                }
            }
            else 
            {
                PaintWater(NormalWaterColor);
            }
            // Fires on every drop that leaves both slots full, including drops that replace a
            // slot.
            if (potReadyToCook != null)
            {
                potReadyToCook ();
            }   
        }
       

        DrawRecipeBubbles();
    }

    /// <summary>
    /// Fades the water to iColor and back. Each half adds 0.05 per fixed step, so it takes about 20
    /// physics steps each way.
    /// </summary>
    private IEnumerator FlashTipRoutine (Color iColor) 
    {
        float fixedValue = 0;
        while (fixedValue <= 1) 
        {
            PaintWater(Color.Lerp(NormalWaterColor, iColor, fixedValue));
            fixedValue += 5 * 0.01f;
            yield return new WaitForFixedUpdate();
        }
        fixedValue = 0;
        while (fixedValue <= 1) 
        {
            PaintWater(Color.Lerp(iColor, NormalWaterColor, fixedValue));
            fixedValue += 5 * 0.01f;
            yield return new WaitForFixedUpdate();
        }
        // The summed steps stop short of 1: end on the normal colour.
        PaintWater(NormalWaterColor);
    }

    public void PaintWater(Color iColor) 
    {
        for (int i = 0; i < WaterSprites.Length; i++) 
        {
            WaterSprites[i].color = iColor;
        }
    }

    /// <summary>
    /// Stops any pearl animation that is still running before starting a new one, so two routines
    /// never toggle the same pearls at once.
    /// </summary>
    void DrawRecipeBubbles()
    {
        if (PearlsNumerator != null)
        {
            StopCoroutine(PearlsNumerator);     
        }
        PearlsNumerator = DrawBubblesRoutine();
        StartCoroutine(PearlsNumerator);
    }

    private IEnumerator DrawBubblesRoutine() {
        // Count sums only the filled sides. For example, sizes 3 and -1 give 3 pearls, and both -1
        // give 0.
        int Count = 0;
        if (RightRecipeSize > 0)
        { 
            Count += RightRecipeSize;
        }
        if (LeftRecipeSize > 0)
        {
            Count += LeftRecipeSize;
        }
        // First hides the extra pearls from the end down to Count, one per fixed step, so they
        // disappear from the top.
        for (int i = redPotPearls.Length - 1; i >= Count; i--) 
        {
            if (redPotPearls[i].gameObject.activeInHierarchy)
            {
            redPotPearls[i].gameObject.SetActive(false);
            yield return new WaitForFixedUpdate();
            }
        }
        // Then shows each pearl below Count that is hidden, one per fixed step; a Count larger
        // than the array simply shows every pearl.
        for (int i = 0; i < redPotPearls.Length; i++) 
        {
           if (i < Count && redPotPearls[i].gameObject.activeInHierarchy == false)
            {
                yield return new WaitForFixedUpdate();
                redPotPearls[i].gameObject.SetActive(true);
            }
        }

        // Clearing the handle tells DrawRecipeBubbles that nothing is left to stop.
        PearlsNumerator = null;
    }

    /// <summary>
    /// Empties slot ID when its bubble is dismissed and makes it the next slot to fill. It does
    /// nothing during the tutorial.
    /// </summary>
    public void DisableIngredientBubble(int ID) 
    {
        int dropCount = 0;
        if (TutorialManager.onTutorial) 
        {
            return;
        }
        OnPotPreviews[ID].transform.parent.gameObject.SetActive(false);
        // A fresh IngredientPair rather than null is stored, so loops that read .ID on every slot
        // still find an object.
        OnPotIngredientsData[ID] = new IngredientPair();
        index = ID;
        if (ID == 0)
        {
            RightRecipeSize = -1;
        }
        else 
        {
            LeftRecipeSize = -1;
        }
        // Resets any tint left by the repeated or coal flash.
        PaintWater(NormalWaterColor);
        // One side was just set to -1, so this always reports 0 here.
        if (LeftRecipeSize != -1 && RightRecipeSize != -1)
        {
            dropCount = 2;
        }
        else 
        {
            dropCount = 0;
        }
        if (gatherDropTrigger != null)
        {
            gatherDropTrigger (dropCount);
        }
        DrawRecipeBubbles();
    }

    void Update () {
        if (state == ePotState.empty) 
        {
            EmptyUpdate(); 
        }
    }

    void FixedUpdate()
    {
        if (state == ePotState.cooking)
        {
            CookingUpdate();
        }
    }

    /// <summary>
    /// On release while an ingredient is being dragged, a circle of radius 1 at the pointer's world
    /// position is tested against potMask. A hit drops the ingredient into the pot; a miss cancels
    /// the drag and hides the drag sprite unless onTap is set.
    /// </summary>
    void EmptyUpdate() {
        if (Input.GetMouseButtonUp(0))
        {
            if (PlayerInputManager.instance != null && PlayerInputManager.instance.onDragIngredient != null)
            {
                var hit = Physics2D.OverlapCircleAll(Camera.main.ScreenToWorldPoint(Input.mousePosition), 1, potMask);
                if (hit.Length > 0)
                {
                    PotDrop();
                }
                else 
                {
                    PlayerInputManager.instance.DisableDrag();
                    if (onTap == false)
                    {
                    PlayerInputManager.instance.dragRender.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    void CookingUpdate() {
        // Compares against UnbiasedTime, the same clock used to set the end time in
        // AddTimeToTravel.
        if (PotManager.GetPotEndTime() < UnbiasedTime.Instance.Now()) 
        {
            // The first-cook tutorial hook fires only when the first brew finishes.
            if (tutorialFirstCooked != null && TimeManager.TravelCount == 1)
            {
                tutorialFirstCooked ();
            }
            SaveAndSetState(ePotState.gather); 
        }
    }

    /// <summary>
    /// Returns the pot to empty, stops the background music and shows the BFD object.
    /// </summary>
    public void CallNewIngredientBFD () 
    {
        SaveAndSetState(ePotState.empty);
        SoundManager.instance.DisableBGMusic();
        BFD.SetActive(true);
    }

    /// <summary>
    /// Unlocks the result ID and book that TryCombineIngredients saved. When the current book's
    /// unlocked count equals LevelIngredients.Count and its _ALL flag is not yet set, it sets the
    /// flag and fires endBook, so each book reports completion once.
    /// </summary>
    public static void UnlockCookedIngredient () 
    {
        RoomIngredientsManager.instance.UnlockIngredient(PlayerPrefs.GetInt(ingredienttounlockkey), (Books)PlayerPrefs.GetInt(ingredienttounlockkey + "_BookType"));
        if (RoomIngredientsManager.instance.GetBookCount(RecipesManager.currentBook) == RoomIngredientsManager.instance.LevelIngredients.Count && !PlayerPrefs.HasKey(RecipesManager.currentBook + "_ALL")) 
        {
            PlayerPrefs.SetInt(RecipesManager.currentBook + "_ALL", 1);
            if (endBook != null)
            {
                endBook ((Books)PlayerPrefs.GetInt(ingredienttounlockkey + "_BookType"));
            }
        }
    }

    /// <summary>
    /// Fills a slot from the dragged ingredient, plays the pot tween, and then ends the drag and
    /// hides the drag sprite.
    /// </summary>
    void PotDrop () 
    {
        AddIngredient(PlayerInputManager.instance.onDragIngredient);
        tween.RunTween();
        Debug.Log (PlayerInputManager.instance.onDragIngredient.ID);
        PlayerInputManager.instance.DisableDrag();
        PlayerInputManager.instance.dragRender.gameObject.SetActive(false);
    }

    void AddIngredientNotification (int ID, Books iBook, bool isIngredient) 
    {
        
    }

    public static void CallEndTravel () 
    {
        if (EndTravel != null)
        {
           EndTravel (); 
        }
    }

    /// <summary>
    /// Nothing is paid during the tutorial. Trash takes priority over an ingredient reward, which
    /// takes priority over a creation reward. Random.Range with ints excludes the upper bound, so
    /// the amounts are 8–11, 10–24 and 35–49. The coroutine runs on the static instance.
    /// </summary>
    public void CallGoldReward (bool isIngredientReward, bool isCreationReward, bool isTrash) 
    {
        if (TutorialManager.onTutorial)
        {
            return;
        }
        if (isTrash)
        {
            PotManager.instance.StartCoroutine(PotManager.instance.CallGoldGift(UnityEngine.Random.Range(8, 12)));   
        }
        else if (isIngredientReward)
        {
            PotManager.instance.StartCoroutine(PotManager.instance.CallGoldGift(UnityEngine.Random.Range(10, 25)));
        }
        else if (isCreationReward)
        {
            PotManager.instance.StartCoroutine(PotManager.instance.CallGoldGift(UnityEngine.Random.Range(35, 50)));
        }
    }

    /// <summary>
    /// Spawns up to 15 single coins 0.1 s apart, then one batch with the rest of an amount above 15.
    /// For example, 40 gives 15 singles and a batch of 25, and 9 gives 9 singles.
    /// </summary>
    private IEnumerator CallGoldGift (int Ammount = 10) 
    {
        float fixedReward = 0;
        bool ExtraGive = false;
        if (Ammount > 15)
        {
            ExtraGive = true;
            fixedReward = Ammount - 15;
        }
        for (int i = 0; i < Mathf.Min(Ammount, 15); i++) 
        {
            ParticleController.SpawnCoinAtPosition(WaterSprites[0].transform.position, 1, tween);
            yield return new WaitForSeconds(0.1f);
        }
        if (ExtraGive)
        {
            ParticleController.SpawnCoinAtPosition(WaterSprites[0].transform.position, fixedReward, tween);
        }
        yield return null;
    }

    public void GiveCoins (int Ammount) 
    {
        StartCoroutine(GiveCoinsRoutine(Ammount));
    }

    /// <summary>
    /// Same split as CallGoldGift, but with no tween target: 20 gives 15 single coins 0.1 s apart
    /// and then a batch of 5.
    /// </summary>
    IEnumerator GiveCoinsRoutine (int Ammount = 0) 
    {
        int FixedAmmount = Ammount > 15 ? Ammount - 15 : 0;
        int Steps = Ammount > 15 ? 15 : Ammount;
        for (int i = 0; i < Steps; i++) 
        {
            ParticleController.SpawnCoinAtPosition(WaterSprites[0].transform.position, 1, null);
            yield return new WaitForSeconds(0.1f);
        }
        if (FixedAmmount > 0) 
        {
            ParticleController.SpawnCoinAtPosition(WaterSprites[0].transform.position, FixedAmmount, null);
        }
        yield return null;
    }

    /// <summary>
    /// Passes the slot IDs in slot order to TryGetPairData and returns the result ID, or -1 when
    /// the pair forms no recipe. Every slot must be non-null, since each one's ID is read.
    /// </summary>
    public int GetCurrentIngredientsID () 
    {
        List<int> OrderedIngredients = new List<int>();
        for (int i = 0; i < OnPotIngredientsData.Length; i++) 
        {
            OrderedIngredients.Add(OnPotIngredientsData[i].ID);
        }
        ChichenMergeData Pair = RecipesManager.instance.TryGetPairData(OrderedIngredients.ToArray());
        if (Pair != null)
        {
            return Pair.ID;
        }
        return -1;
    }

    /// <summary>
    /// One of these three texts is picked at random for the notification sent when the brew ends.
    /// </summary>
    public Google2u.Game.rowIds[] firstNotifRows = new Google2u.Game.rowIds[] 
    {
        Google2u.Game.rowIds.notification_1,
        Google2u.Game.rowIds.notification_2,
        Google2u.Game.rowIds.notification_3
    };

    /// <summary>
    /// Runs only while a brew is still pending and notifications are on. It first cancels every
    /// scheduled notification so that rescheduling on each pause never stacks duplicates.
    /// </summary>
    public void SchedulePotNotifications () 
    {
        if (UnbiasedTime.Instance.Now() < GetPotEndTime() && NotificationsManager.notificationsEnabled)
        {
            TimeSpan NewSpan = GetPotEndTime() - UnbiasedTime.Instance.Now();
            Debug.Log (NewSpan.TotalSeconds);
            Singleton<UM_NotificationController>.Instance.CancelAllLocalNotifications();
            // The delay is the whole seconds left until the end time; the cast drops any fraction.
            Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification("Alchademy!!", LanguageWizard.GetGameText(firstNotifRows[UnityEngine.Random.Range(0, firstNotifRows.Length)]), (int)NewSpan.TotalSeconds);
            
            // Each reminder comes that long after the brew ends: end time plus an offset, minus now.
            TimeSpan Span = PotManager.GetPotEndTime().AddHours(6) - UnbiasedTime.Instance.Now();
            Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification("Alchademy!!", LanguageWizard.GetGameText(Google2u.Game.rowIds.notification_6h), (int)Span.TotalSeconds);
            
            // Reminders follow at 6 hours, 2 days and 7 days after the end time.
            Span = PotManager.GetPotEndTime().AddDays(2) - UnbiasedTime.Instance.Now();
            Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification("Alchademy!!", LanguageWizard.GetGameText(Google2u.Game.rowIds.notification_48h), (int)Span.TotalSeconds);
            
            Span = PotManager.GetPotEndTime().AddDays(7) - UnbiasedTime.Instance.Now();
            Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification("Alchademy!!", LanguageWizard.GetGameText(Google2u.Game.rowIds.notification_76h), (int)Span.TotalSeconds);
        }
    }

    /// <summary>
    /// Starts a brew from the two slots, which must both be non-null. It fires the travel and
    /// first-travel tutorial events, records the pair and its outcome in PlayerPrefs, sets the end
    /// time, empties the slots and switches to cooking.
    /// </summary>
    public void TryCombineIngredients() 
    {
        List<int> OrderedIngredients = new List<int>();
        string key = string.Empty;
        if (StartTravel != null) 
        {
            StartTravel();
        }
        if (TimeManager.TravelCount == 0 && tutorialFirstTravel != null)
        {
            tutorialFirstTravel();
        }
        for (int i = 0; i < OnPotIngredientsData.Length; i++) 
        {
            // A locked ingredient is only logged; the brew goes on with it.
            if (!RoomIngredientsManager.instance.isIngredientUnlocked(OnPotIngredientsData[i].ID))
            {
                Debug.Log ("FAKE INGREDIENT CALL 【・ヘ・?】");
            }
            OrderedIngredients.Add(OnPotIngredientsData[i].ID);
			key = key + "_" + OnPotIngredientsData[i].ID;
        }
        // Marks the pair tried in slot order, for example "TRY_book_3_8" for slots 3 and 8.
        PlayerPrefs.SetInt("TRY_" + RecipesManager.currentBook.ToString() + "_" + key, 1);
        OrderedIngredients.Clear();
        key = string.Empty;
        // The reverse pass marks "_8_3" too, so either order counts as tried. It also saves each
        // parent ID under its slot index and builds the reversed ID list used for the recipe
        // lookup.
        for (int i = OnPotIngredientsData.Length - 1; i >= 0; i--) 
        {
            OrderedIngredients.Add(OnPotIngredientsData[i].ID);
			key = key + "_" + OnPotIngredientsData[i].ID;
            PlayerPrefs.SetInt("LAST_PARENTINGREDIENT_" + i, OnPotIngredientsData[i].ID);  
        }
        PlayerPrefs.SetInt("TRY_" + RecipesManager.currentBook.ToString() + "_" + key, 1);
        ChichenMergeData Pair = RecipesManager.instance.TryGetPairData(OrderedIngredients.ToArray());
        if (Pair != null)
        {
            // Each parent's use count grows only while the result is still locked.
            if (!RoomIngredientsManager.instance.isIngredientUnlocked(Pair.ID)) 
            {
                for (int i = 0; i < OnPotIngredientsData.Length; i++) 
                {
                    PlayerPrefs.SetInt("COUNT_INGREDIENT_" + RecipesManager.currentBook + "_" + OnPotIngredientsData[i].ID, PlayerPrefs.GetInt("COUNT_INGREDIENT_" + RecipesManager.currentBook + "_" + OnPotIngredientsData[i].ID) + 1);
                } 
            }
            // LAST_INGREDIENT_TYPE is 1 when the result is a trophy ingredient and 0 otherwise.
            if (RoomIngredientsManager.instance.TrophyIngredients.ContainsKey(Pair.ID))
            {
                PlayerPrefs.SetInt("LAST_INGREDIENT_TYPE", 1);
            }
            else 
            {
                PlayerPrefs.SetInt("LAST_INGREDIENT_TYPE", 0);
            }
            // UnlockCookedIngredient and the gather trigger read back this result ID and book
            // type.
            PlayerPrefs.SetInt(ingredienttounlockkey, Pair.ID);
            PlayerPrefs.SetString("LAST_INGREDIENT_NAME", Pair.ResultName);
            PlayerPrefs.SetInt(ingredienttounlockkey + "_BookType", (int)RecipesManager.currentBook);
            Debug.Log (key + " : " + Pair.ID);
        }
        else 
        {
            // A failed brew saves the localized failed text as the name and -1 as the result ID.
            PlayerPrefs.SetString("LAST_INGREDIENT_NAME", LanguageWizard.GetGameText(Google2u.Game.rowIds.str_failed));
            PlayerPrefs.SetInt(ingredienttounlockkey, -1);
        }
        
        // Runs before the slots are cleared, because AddTimeToTravel reads the slot ingredient
        // types.
        AddTimeToTravel();
        // Loops over OnPotPreviews.Length and clears the data slot with the same index, so both
        // arrays are expected to be the same length.
        for (int i = 0; i < OnPotPreviews.Length; i++) 
        {
            OnPotPreviews[i].sprite = EmptySprite;
            OnPotIngredientsData[i] = null;
            OnPotPreviews[i].transform.parent.gameObject.SetActive(false);
        }
        // With both sides at -1 the pearl count becomes 0, so the redraw hides every pearl.
        LeftRecipeSize = -1;
        RightRecipeSize = -1;
        DrawRecipeBubbles();
        SaveAndSetState(ePotState.cooking);
    }

    /// <summary>
    /// Saves the brew end time under dateeventkey, where GetPotEndTime reads it, and then counts
    /// the travel. A minute delay gets 10–14 extra minutes once if any slot holds a third-type
    /// ingredient; for example, 5 minutes becomes 15–19. Any other delay type leaves the saved date
    /// unchanged.
    /// </summary>
    void AddTimeToTravel () {
        TimePair Pair = TimeManager.GetNewTravelDelay();
        switch(Pair.type) 
        {
            case eDelayType.seconds : 
                DateEvents.UpdateDatePair(dateeventkey, UnbiasedTime.Instance.Now().AddSeconds(Pair.Count));
            break;
            case eDelayType.minutes : 
            DateTime TimerFixer = UnbiasedTime.Instance.Now().AddMinutes(Pair.Count);
                for (int i = 0; i < OnPotIngredientsData.Length; i++) 
                {
                    if (OnPotIngredientsData[i].type == eIngredientType.third)
                    {
                        TimerFixer = TimerFixer.AddMinutes(UnityEngine.Random.Range(10, 15));
                        break;
                    }
                }
                DateEvents.UpdateDatePair(dateeventkey, TimerFixer);
            break;
            case eDelayType.hours : 
                DateEvents.UpdateDatePair(dateeventkey, UnbiasedTime.Instance.Now().AddHours(Pair.Count));
            break;
        }
        TimeManager.AddTravel();
    }

    public static DateTime GetPotEndTime () 
    {
        return DateEvents.GetDate(PotManager.dateeventkey);
    }

    /// <summary>
    /// Sets the static state, saves it, and passes it to the character animator before running the
    /// per-state effects and firing that state's trigger.
    /// </summary>
    void SaveAndSetState (ePotState iState) 
    {
        state = iState;
        PlayerPrefs.SetInt(potstatekey, (int)iState);
        characterAnimator.SetInteger("PotState", (int)state);
        characterAnimator.SetBool("isDataInitialized", true);
        switch (state) 
        {
            case ePotState.empty : 
            animationController.Stop();
            hourGlass.SetActive(false);
            if (emptyStateTrigger != null)
            {
                emptyStateTrigger();
            }
            break;
            case ePotState.cooking : 
            animationController.Play();
            // TravelCount has already been raised by AddTimeToTravel, so the hourglass shows from
            // the sixth brew on, with its scale and rotation reset.
            if (TimeManager.TravelCount >= 6)
            {
                hourGlass.SetActive(true);
                hourGlass.transform.localScale = Vector3.one;
                hourGlass.transform.eulerAngles = Vector3.zero;
            }
            if (cookingStateTrigger != null)
            {
                cookingStateTrigger();
            }
            
            break;
            case ePotState.gather: 
            animationController.Stop();
            hourGlass.SetActive(false);
            if (gatherStateTrigger != null)
            {
                // The gather trigger gets the saved result ID, which is -1 after a failed brew.
                gatherStateTrigger(PlayerPrefs.GetInt(ingredienttounlockkey));
            }
            break;
        }
    }

    /// <summary>
    /// Passes through gather so its trigger fires, then goes straight to empty with the BFD object
    /// shown.
    /// </summary>
    public void ForceReturnTime () 
    {
        SaveAndSetState(ePotState.gather);
        CallNewIngredientBFD();
    }

    void OnApplicationFocus(bool focusStatus)
    {
    }

    void OnApplicationPause(bool pauseStatus) 
    {
        // Pausing schedules notifications for the pending brew; resuming hides Android
        // notifications and cancels every scheduled one.
        if (pauseStatus)
        {
            SchedulePotNotifications();
        }
        else 
        {
            Singleton<AndroidNotificationManager>.Instance.HideAllNotifications();
            Singleton<UM_NotificationController>.Instance.CancelAllLocalNotifications();
        }
    }
    
    void OnDestroy () 
    {
        
    }
}
