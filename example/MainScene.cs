// The main scene, built in code as the engine's scene file would build it (scenes are not in the repo):
// GameObjects with the game's own components (src/), their serialized fields set and the UI events wired to
// the methods the buttons call; then a player's commands run on it. Host side only: all behaviour is src/'s.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using SA.Common.Models;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The background's EventTrigger (PointerDown -> RecipeScroll.OnDragBG) of the scene.
public class BackgroundDrag : MonoBehaviour
{
    /// <summary>
    /// Assigned right after this component is added to the background, so a press that arrives
    /// before then would find it null.
    /// </summary>
    public RecipeScroll scroll;
    /// <summary>
    /// The engine calls OnMouseDown only when the press lands on this object's collider. Here that
    /// is the 10.8 by 19.2 BoxCollider2D given to the background, so any press on the background
    /// forwards to RecipeScroll.OnDragBG.
    /// </summary>
    void OnMouseDown() { scroll.OnDragBG(); }
}

public class MainScene
{
    /// <summary>
    /// Run returns this text for any command word it does not know, including an empty line.
    /// </summary>
    public const string Help = "commands: click NAME | drag N | tap N | scroll DX | key Escape|Space | type TEXT | answer yes|no | wait SECONDS | sleep HOURS | restart [HOURS] | show | quit";
    /// <summary>
    /// PotLayer is both the pot's layer and the single bit in PotManager.potMask, so the two must
    /// change together. AlchemistCount sizes the skin chunks and the store items alike.
    /// </summary>
    public const int PotLayer = 8, AlchemistCount = 7;
    /// <summary>
    /// Scrolled starts its drag at ScrollPoint, turned into screen coordinates through the main
    /// camera.
    /// </summary>
    public static readonly Vector3 PotPosition = new Vector3(0, -3, 0), ScrollPoint = new Vector3(0, 7, 0);

    /// <summary>
    /// Canvas is assigned only at the end of Build. The button lambdas created earlier read the
    /// field when clicked, not when created, so they see the finished CanvasManager.
    /// </summary>
    public CanvasManager Canvas;
    public PotManager Pot;
    public PlayerInputManager PlayerInput;
    public RecipesManager Recipes;
    public BookShop Bookshop;
    public RoomIngredientsManager Room;
    public QuestionBox Question;
    public BFDActivator Discovery;
    public ParticleController Particles;
    public DailyReward Daily;
    public PopupsWizard Popups;
    public CharacterDialogues Chat;
    public GoldenIngredient Golden;
    public PoopGolem Golem;
    public GenericGameStore Store;
    public GenericGameStoreUI StoreUI;
    public GenericSkinManager Skin;
    public HyperNetPromo Promo;
    public GameShare Share;
    public BubblesGame Bubbles;
    public RecipeScroll Scroll;
    public GetRandomFromTables RandomName;
    public CallAnimation HourglassAnimation;
    public Fader Fade;
    public TextMeshProUGUI CoinLabel, GemLabel;
    public TextMeshPro TimerLabel;
    public TMP_InputField PromoField;
    public Image BookCover, BookSymbol, TomeCover;
    // Every button by its object's name, and the windows and pop-ups Show lists, in creation order.
    public readonly Dictionary<string, Button> Buttons = new Dictionary<string, Button>();
    /// <summary>
    /// Keys are GameObject names and are written with the indexer, so a second object with the same
    /// name replaces the first entry.
    /// </summary>
    public readonly Dictionary<string, GameObject> Windows = new Dictionary<string, GameObject>();

    /// <summary>
    /// Each call makes a new MainScene and launches it; restart instead relaunches the same
    /// instance.
    /// </summary>
    public static MainScene Load(DateTime? launchTime = null) => new MainScene().Launch(launchTime);

    // A launch of the app: a new scene on the saved PlayerPrefs, the device clock starting at launchTime.
    MainScene Launch(DateTime? launchTime)
    {
        // Runs before Engine.Reset and Build, so the game's static fields are back to their first
        // values before any component wakes.
        FreshStatics();
        Engine.Reset(launchTime);
        // Launch also serves restart on this instance. Clearing first means no entry from the
        // previous scene survives into the new one.
        Buttons.Clear();
        Windows.Clear();
        Build();
        Engine.Play();
        // Two steps after Play let the components' start-up run before the first command or Show.
        Engine.Step(2);
        return this;
    }

    void Build()
    {
        // The camera sits 10 units in front of the scene so the sprites at z 0 are in view. Its
        // WorldToScreenPoint turns world positions into the pointer positions used by drag, tap
        // and scroll.
        Make<Camera>("Main Camera").transform.position = new Vector3(0, 0, -10);
        var bg = Go("Background");
        Box(bg, 10.8f, 19.2f);
        Scroll = bg.AddComponent<RecipeScroll>();
        // Scrolled and Show read this material's _MainTex offset to report the background offset.
        Scroll.backGroundMaterial = new Material { name = "background" };
        bg.AddComponent<BackgroundDrag>().scroll = Scroll;

        var sound = Go("SoundManager").AddComponent<SoundManager>();
        sound.sfxSource = sound.gameObject.AddComponent<AudioSource>();
        sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
        sound.musicSource.clip = Resources.Load<AudioClip>("Sounds/BG_Music");
        sound.musicSource.loop = true;
        sound.musicSource.Play();

        // Managers first: books, then the room that shows the current book's ingredients.
        Recipes = Go("RecipesManager").AddComponent<RecipesManager>();
        Bookshop = Go("BookShop").AddComponent<BookShop>();
        // One ShopBook per Books value, in the enum's declaration order. Each takes its sprites
        // from "Books/tome_" and "Books/cover_" followed by the value's name; Resources.Load
        // returns null for a missing sprite.
        Bookshop.ShopBookData = Enum.GetValues<Books>().Select(b => new ShopBook { bookSprite = Art("Books/tome_" + b), menuBookSprite = Art("Books/cover_" + b) }).ToArray();
        // Eight slots in a row at y 2, their x from -4.2 for i 0 to 4.2 for i 7, in 1.2 steps.
        var slots = Enumerable.Range(0, 8).Select(i => Make<ScreenIngredient>("Ingredient" + i, null, -4.2f + 1.2f * i, 2)).ToArray();
        foreach (var s in slots) { s.renderer = s.gameObject.AddComponent<SpriteRenderer>(); Box(s.gameObject, 1, 1); s.gameObject.AddComponent<ScaleTweenV2>(); }
        // The slots' tweens are shared by PotManager and PlayerInputManager, in slot order.
        var slotTweens = slots.Select(s => s.GetComponent<ScaleTweenV2>()).ToArray();
        Room = Go("RoomIngredientsManager").AddComponent<RoomIngredientsManager>();
        Room.slots = slots;
        Go("NotificationsAlert").AddComponent<NotificationsAlert>();

        // The alchemist in the room: its animator follows the pot, its skin is the store's choice.
        var alchemist = Go("Alchemist", null, -3, 5);
        var alchemistAnimator = alchemist.AddComponent<Animator>();
        var body = Sr("AlchemistBody", alchemist);
        var head = Sr("AlchemistHead", alchemist, 0, 1);
        Skin = alchemist.AddComponent<GenericSkinManager>();
        Skin.ManagerName = LanguageWizard.AlchemistKey;
        // Targets builds the internal SpriteTarget array: the body and head renderers with the
        // name prefixes "body_" and "head_".
        Set(Skin, "targets", Targets((body, "body_"), (head, "head_")));
        // Seven chunks, one per alchemist, each holding two SpriteData entries, the same number as
        // the targets above.
        Set(Skin, "chunks", Enumerable.Range(0, AlchemistCount).Select(_ => new SpriteChunks { spriteChunks = new[] { new SpriteData(), new SpriteData() } }).ToArray());
        Store = Go("AlchemistStore").AddComponent<GenericGameStore>();
        Store.path = "Alchemists/alchemist_";
        // Seven empty store items, one per alchemist, matching the skin chunks.
        Set(Store, "StoreItems", Enumerable.Range(0, AlchemistCount).Select(_ => new GenericGameStoreItem()).ToList());
        // The lambda refers to Chat before this assignment finishes, which works because it reads
        // the field only on click. The bubble starts inactive at (1.5, 2) inside the alchemist.
        Chat = Btn("Chat", alchemist, () => Chat.FadeBubble(), false, 1.5f, 2).gameObject.AddComponent<CharacterDialogues>();
        Chat.sRenderer = Chat.gameObject.AddComponent<SpriteRenderer>();
        Chat.label = Make<TextMeshPro>("ChatText", Chat.gameObject);
        Windows["ChatBubble"] = Chat.gameObject;

        // The pot, its slot bubbles, pearls, timer and the buttons over it.
        var pot = Go("Pot", null, PotPosition.x, PotPosition.y);
        pot.layer = PotLayer;
        Box(pot, 3, 2);
        Pot = pot.AddComponent<PotManager>();
        // 1 << 8 is 256, the mask that selects exactly the pot's layer.
        Pot.potMask = 1 << PotLayer;
        Pot.tween = pot.AddComponent<ScaleTweenV2>();
        Pot.animationController = pot.AddComponent<Animation>();
        // The alchemist's single Animator is given to both PotManager fields.
        Pot.characterAnimator = Pot.CharacterAnimator = alchemistAnimator;
        Pot.PotParticle = Go("PotParticle", pot);
        Pot.WaterSprites = new[] { Sr("Water", pot, 0, 0.5f), Sr("WaterShine", pot, 0, 0.6f) };
        Pot.EmptySprite = Art("UI/empty");
        Pot.NormalWaterColor = new Color(0.3f, 0.8f, 0.4f);
        Pot.CoalWaterColor = new Color(0.2f, 0.2f, 0.2f);
        Pot.RepeatedWaterColor = new Color(0.9f, 0.6f, 0.1f);
        // The water starts in the normal color, so Show's water line reads "normal" after a
        // launch.
        Pot.PaintWater(Pot.NormalWaterColor);
        Pot.OnPotPreviews = new SpriteRenderer[2];
        for (int i = 0; i < 2; i++)
        {
            // A copy per pass: a lambda capturing i would read the loop's shared variable and see
            // 2 for both slots after the loop.
            int slot = i;
            // The two slot bubbles sit at x -1.2 and 1.2 above the pot, inactive until PotManager
            // shows them.
            var bubble = Btn("Slot" + i, pot, () => Pot.DisableIngredientBubble(slot), false, -1.2f + 2.4f * i, 2);
            // The preview is a child of its bubble; Show reports a slot from the bubble's active
            // state and the preview's sprite name.
            Pot.OnPotPreviews[i] = Sr("Preview" + i, bubble.gameObject, 0, 0, true, Pot.EmptySprite);
        }
        // Five inactive pearls from x -1 to 1 in 0.5 steps. Show counts the active ones.
        Pot.redPotPearls = Enumerable.Range(0, 5).Select(i => Sr("Pearl" + i, pot, -1 + 0.5f * i, -1.2f, false)).ToArray();
        Pot.screenIngredientsTween = slotTweens;
        // Starts inactive at (2.5, 1); a tap goes to CanvasManager.HourglassTap.
        var hourglass = Btn("Hourglass", pot, () => Canvas.HourglassTap(), false, 2.5f, 1);
        Pot.hourGlass = hourglass.gameObject;
        var price = hourglass.gameObject.AddComponent<OnPriceEnable>();
        price.button = hourglass;
        price.alphaGroup = hourglass.gameObject.AddComponent<CanvasGroup>();
        // OnPriceEnable is given the hourglass button, a CanvasGroup, a coin price of 500 and the
        // key "FREEHOUR" with EnabledOnKey set.
        price.CoinPrice = 500;
        price.EnabledOnKey = true;
        price.Key = "FREEHOUR";
        // Merge and Collect share one position below the pot and both start active.
        var merge = Btn("Merge", pot, () => Pot.TryCombineIngredients(), false, 0, -1.8f);
        var collect = Btn("Collect", pot, () => Pot.CallNewIngredientBFD(), false, 0, -1.8f);
        // Starts inactive; while it is inactive, Show prints "-" for the timer.
        TimerLabel = Make<TextMeshPro>("Timer", pot, 0, 1.5f, false);
        var timerBG = Sr("TimerBG", pot, 0, 1.5f);
        var result = Sr("Result", pot, 0, 1, false);
        Bubbles = Make<BubblesGame>("BubblesGame", pot);
        Bubbles.bubblesParent = pot.transform;
        // Six inactive bubbles from x -1 to 1 in 0.4 steps, each linked back to the game and
        // listed in its bubbles.
        for (int i = 0; i < 6; i++)
        {
            var b = Make<Bubble>("Bubble" + i, pot, -1 + 0.4f * i, 0.5f, false);
            b.game = Bubbles;
            b.gameObject.AddComponent<SpriteRenderer>();
            Bubbles.bubbles.Add(b);
        }

        PlayerInput = Go("PlayerInputManager").AddComponent<PlayerInputManager>();
        PlayerInput.dragRender = Sr("DragSprite", null, 0, 0, false);
        PlayerInput.blackDragScreen = Sr("DragShade");
        PlayerInput.PotEyes = Sr("PotEyes", pot, 0, 0.2f);
        PlayerInput.PotGlow = Sr("PotGlow", pot);
        // All three start fully transparent, alpha 0.
        PlayerInput.blackDragScreen.color = PlayerInput.PotEyes.color = PlayerInput.PotGlow.color = new Color(0, 0, 0, 0);
        PlayerInput.PotNode = pot.transform;
        PlayerInput.ingredientTweens = slotTweens;

        // Golden ingredient and poop golem in the room.
        var gold = Go("GoldenIngredient", null, 3.8f, -7);
        Golden = gold.AddComponent<GoldenIngredient>();
        Golden._renderer = gold.AddComponent<SpriteRenderer>();
        Golden.tween = gold.AddComponent<ScaleTweenV2>();
        // The collider is kept in iCollider. Once it is disabled, the click command refuses this
        // button, as its Collider2D check requires.
        Golden.iCollider = Box(gold, 1, 1);
        Golden.mAnimator = gold.AddComponent<Animator>();
        Golden.shineRenderer = Sr("GoldenShine", gold);
        Golden.bgShineRenderer = Sr("GoldenBGShine", gold);
        Golden.GoldenSprites = new[] { Art("Golden/golden_0"), Art("Golden/golden_1") };
        // Hidden until it is due (GoldenIngredient only changes it when its date passes).
        Golden._renderer.enabled = Golden.shineRenderer.enabled = Golden.bgShineRenderer.enabled = Golden.iCollider.enabled = Golden.mAnimator.enabled = false;
        // The button takes the golden object's own name, so "click GoldenIngredient" taps it.
        Btn(gold, () => Golden.OnTap());
        var golem = Go("Golem", null, -7, -6);
        Golem = golem.AddComponent<PoopGolem>();
        // Show compares the golem's local position with these two to print shown, hidden or
        // moving. It starts at the hidden one.
        Golem.hiddenPosition = new Vector3(-7, -6, 0);
        Golem.shownPosition = new Vector3(-4, -6, 0);
        Golem.label = Make<TextMeshProUGUI>("GolemLabel", golem);
        Golem.tween = golem.AddComponent<ScaleTweenV2>();
        Btn(golem, () => Golem.ClaimReward());

        // The canvas: the HUD (GameShare's GameUI), then windows and pop-ups over it.
        var canvas = Go("Canvas");
        var hud = Go("GameUI", canvas);
        CoinLabel = Make<TextMeshProUGUI>("CoinsLabel", hud, -4, 9);
        // This tween is handed to ParticleController as CoinsLabel.
        var coinTween = CoinLabel.gameObject.AddComponent<ScaleTweenV2>();
        GemLabel = Make<TextMeshProUGUI>("GemsLabel", hud, -2, 9);
        BookCover = Make<Image>("BookCover", hud, 4, 9);
        RandomName = Make<GetRandomFromTables>("RandomName", hud, 0, 8);
        RandomName.text = RandomName.gameObject.AddComponent<TextMeshProUGUI>();
        // The menu button opens MenuWindow directly through the Windows map rather than through
        // CanvasManager.
        var menuButton = Btn("Menu", hud, () => Windows["MenuWindow"].SetActive(true));
        var adMenu = Btn("AdMenu", hud, () => Canvas.AdMenuCall());
        var adAlert = Make<Image>("AdAlert", adMenu.gameObject);
        // The daily reward button starts inactive; DailyReward receives it as DailyRewardMenu.
        var dailyButton = Btn("DailyReward", hud, () => Daily.EnableDailyRewardBFD(), false);

        var menu = Win("MenuWindow", canvas);
        // TomesPage is the only page created active, so it shows whenever MenuWindow opens.
        var tomes = Win("TomesPage", menu, true);
        var shop = Win("ShopPage", menu);
        var alchemists = Win("AlchemistsWindow", canvas);
        // The Tomes tab switches pages here itself, while the Shop tab goes through
        // CanvasManager.EnableShop.
        var tomesTab = Btn("Tomes", menu, () => { tomes.SetActive(true); shop.SetActive(false); });
        var shopTab = Btn("Shop", menu, () => Canvas.EnableShop());
        Btn("Alchemists", menu, () => alchemists.SetActive(true));
        var catalogue = Btn("Catalogue", menu, () => Canvas.EnableCatalogue());
        // Each badge is a child of the Catalogue button and is registered in Windows, so Show
        // lists it when active. Its DisableOnKey component sits on the menu with the given
        // notification key.
        Badge(menu, NotificationsAlert.IngredientKey, Go("NewIngredientBadge", catalogue.gameObject));
        Badge(menu, NotificationsAlert.CreationKey, Go("NewCreationBadge", catalogue.gameObject));
        Btn("Website", menu, () => Canvas.OpenURL("https://www.example.com/potiongame"));
        Btn("CloseMenu", menu, () => Canvas.DisableMenu());
        var symbol = Make<DrawCurrentBookSymbol>("BookSymbol", menu);
        BookSymbol = symbol.gameObject.AddComponent<Image>();
        symbol.bookData = Bookshop;
        PromoField = Make<TMP_InputField>("PromoField", menu);
        Promo = Go("HyperNetPromo").AddComponent<HyperNetPromo>();
        // HyperNetPromo's field is set by name, so the promo command reads the same input field
        // that "type" writes.
        Set(Promo, "field", PromoField);
        // The promo server stand-in on this machine (README), never the address written in HyperNetPromo.
        var promoUrl = Environment.GetEnvironmentVariable("POTIONGAME_PROMO_URL");
        // An unset or empty environment variable falls back to a fixed local URL.
        Promo.url = string.IsNullOrEmpty(promoUrl) ? "http://127.0.0.1:8085/api/claim/" : promoUrl;
        Btn("Promo", menu, () => Promo.CallPromoCode());
        var cover = Make<GetBookCover>("TomeCover", tomes);
        TomeCover = cover.coverRenderer = cover.gameObject.AddComponent<Image>();
        // Four buttons, Book1 to Book4, select books 0 to 3.
        for (int i = 0; i < 4; i++)
        {
            int book = i;
            Btn("Book" + (i + 1), tomes, () => Bookshop.SelectBook(book));
        }
        Btn("CloseShop", shop, () => Canvas.DisableShop());

        var ingredients = Win("Ingredientalogue", canvas);
        var creations = Win("Trophielogue", canvas);
        Btn("ShowCreations", ingredients, () => { creations.SetActive(true); ingredients.SetActive(false); });
        Btn("ShowIngredients", creations, () => { ingredients.SetActive(true); creations.SetActive(false); });
        // Close adds a button named "Close" plus the window's name, which hides that window.
        Close(ingredients);
        Close(creations);

        // Alchemist store page: portrait, mirrors, paging, random pick, purchase, share, bio.
        StoreUI = alchemists.AddComponent<GenericGameStoreUI>();
        StoreUI.store = Store;
        StoreUI.skinManager = Skin;
        StoreUI.selectedColor = new Color(1, 0.85f, 0.3f);
        // The portrait gets a RectTransform added just after, which is what lets the cast in
        // Share.PushAlchemistShare succeed.
        StoreUI.CurrentSelected = Make<Image>("AlchemistPortrait", alchemists);
        StoreUI.CurrentSelected.gameObject.AddComponent<RectTransform>();
        StoreUI.mirrors = Enumerable.Range(0, 3).Select(i => Make<GenericGameStoreUIMirror>("Mirror" + i, alchemists)).ToArray();
        // A foreach variable is new on each pass, so each mirror's lambda passes its own mirror.
        foreach (var m in StoreUI.mirrors) { m.mRenderer = m.gameObject.AddComponent<Image>(); Btn(m.gameObject, () => StoreUI.MirrorTapped(m)); }
        // The same buttons are given to GameShare.DisableAlchemistObjects.
        var storeButtons = new[]
        {
            Btn("PreviousPage", alchemists, () => StoreUI.PreviousPage()), Btn("NextPage", alchemists, () => StoreUI.NextPage()),
            Btn("RandomAlchemist", alchemists, () => StoreUI.SetRandomSkin()), Btn("BuyAlchemist", alchemists, () => StoreUI.PurchaseRandomItem()),
            Btn("ShareAlchemist", alchemists, () => Share.AlchemistShare()),
        };
        var bio = Win("BioWindow", canvas).AddComponent<BioWindow>();
        Btn("Bio", alchemists, () => bio.gameObject.SetActive(true));
        var newAlchemist = Make<Image>("NewAlchemist", alchemists, 0, 0, false);
        // Created inactive and transparent; it is registered in Windows and handed to the store UI
        // as its only BFD object.
        newAlchemist.color = new Color(1, 1, 1, 0);
        newAlchemist.gameObject.AddComponent<DisableAfterTime>();
        Windows["NewAlchemist"] = newAlchemist.gameObject;
        StoreUI.BFDObjects = new[] { newAlchemist.gameObject };
        Close(alchemists);

        Question = Win("QuestionBox", canvas).AddComponent<QuestionBox>();
        Question.questionLabel = Make<TextMeshProUGUI>("QuestionText", Question.gameObject);
        Question.confirmLabel = Make<TextMeshProUGUI>("YesText", Btn("Yes", Question.gameObject, () => Question.Confirm()).gameObject);
        Question.negateLabel = Make<TextMeshProUGUI>("NoText", Btn("No", Question.gameObject, () => Question.Negate()).gameObject);

        // The discovery screen (PotManager.BFD).
        var bfd = Win("Discovery", canvas);
        Discovery = bfd.AddComponent<BFDActivator>();
        Discovery.ingredientRenderer = Sr("DiscoveryResult", bfd);
        Discovery.recipeOneRenderer = Sr("DiscoveryRecipe1", bfd, -1, -1);
        Discovery.recipeTwoRenderer = Sr("DiscoveryRecipe2", bfd, 1, -1);
        Discovery.recipeLabel = Make<TextMeshPro>("DiscoveryPlus", bfd, 0, -1);
        Discovery.nameLabel = Make<TextMeshPro>("DiscoveryName", bfd, 0, 2);
        Discovery.failedSprite = Art("UI/failed");
        var closeDiscovery = Btn("CloseDiscovery", bfd, () => Discovery.Close());
        var shareButton = Btn("Share", bfd, () => Share.IngredientShare());
        Discovery.shareButton = shareButton.gameObject;
        // PotManager receives the discovery window as BFD.
        Pot.BFD = bfd;

        // Created after the Share lambdas above; like Canvas, the field is read when a button is
        // clicked.
        Share = Go("GameShare").AddComponent<GameShare>();
        Share.GameUI = hud;
        Share.PurpleBG = Win("PurpleBG", canvas);
        Share.ShareBG = Win("ShareBG", canvas);
        Share.ShareButton = shareButton.gameObject;
        Share.DisableObjects = new[] { closeDiscovery.gameObject };
        // The alchemist store's paging, random, buy and share buttons.
        Share.DisableAlchemistObjects = storeButtons.Select(b => b.gameObject).ToArray();
        Share.PushAlchemistShare = new[] { (RectTransform)StoreUI.CurrentSelected.transform };

        var dailyScreen = Win("DailyRewardScreen", canvas);
        Daily = Go("DailyRewardManager").AddComponent<DailyReward>();
        Daily.DailyRewardMenu = dailyButton.gameObject;
        Daily.DailyRewardBFD = dailyScreen.AddComponent<CanvasGroup>();
        // The daily reward screen starts at alpha 0 and inactive.
        Daily.DailyRewardBFD.alpha = 0;
        Daily.RewardPrism = Make<ScaleTweenV2>("RewardPrism", dailyScreen, 0, 0.81f);

        Particles = Go("ParticleController").AddComponent<ParticleController>();
        Particles.coinSprite = Art("UI/coin");
        Particles.gemSprite = Art("UI/gem");
        Particles.coinBG = Art("UI/coin_bg");
        Particles.gemBG = Art("UI/gem_bg");
        // The coin template is inactive and is used as ParticleController.coinPrefab.
        var coin = Make<SingleCoinAnimation>("SingleCoin", null, 0, 0, false);
        coin.iconRenderer = coin.gameObject.AddComponent<SpriteRenderer>();
        coin.bgRenderer = Sr("SingleCoinBG", coin.gameObject);
        Particles.coinPrefab = coin;
        Particles.CoinsLabel = coinTween;

        // Pop-ups: ad banner while brewing, rate prompt, weekly sale, chat bubble (above).
        Popups = Go("PopupsWizard").AddComponent<PopupsWizard>();
        Popups.charDialogues = Chat;
        // The banner button starts inactive and is registered in Windows so Show lists it when
        // active.
        var banner = Btn("Banner", canvas, () => Popups.BannerCall(), false);
        Windows["Banner"] = banner.gameObject;
        Popups.adBanner = banner.gameObject.AddComponent<SimpleSpriteSwap>();
        Popups.adBanner.renderer = banner.gameObject.AddComponent<SpriteRenderer>();
        Popups.coinAdSprites = new[] { Art("Banners/coins_0"), Art("Banners/coins_1") };
        Popups.bellAdSprites = new[] { Art("Banners/bell_0"), Art("Banners/bell_1") };
        var rate = Win("RateUsWindow", canvas);
        // Each answer to the rate prompt calls PopupsWizard and then hides the window here.
        Btn("RateUs", rate, () => { Popups.OpenLock(); rate.SetActive(false); });
        Btn("RateLater", rate, () => { Popups.LockRate(); rate.SetActive(false); });
        Popups.rateUsObject = rate;
        Popups.popUpWeeklySale = Win("WeeklySale", canvas);
        Close(Popups.popUpWeeklySale);

        // A timed hint, the opening fade, and the hourglass animation whose clip events end the brew.
        var hint = Make<Image>("Hint", canvas);
        hint.color = new Color(1, 1, 1, 0);
        // Created inactive and transparent; its DisableAfterTime delay is 3.
        hint.gameObject.AddComponent<DisableAfterTime>().delay = 3;
        Windows["Hint"] = hint.gameObject;
        Fade = Make<Fader>("Fade", canvas);
        Fade.gameObject.AddComponent<Image>();
        Fade.FadeOutOnEnable = true;
        var sand = Go("HourglassSand", canvas);
        var sandAnimator = sand.AddComponent<Animator>();
        // The sand animator starts disabled. Its clip events fall at 1 and 1.2: CallLinkedEvents
        // first, then DisableAnimation.
        sandAnimator.enabled = false;
        sandAnimator.AddClipEvent(1f, "CallLinkedEvents");
        sandAnimator.AddClipEvent(1.2f, "DisableAnimation");
        HourglassAnimation = sand.AddComponent<CallAnimation>();
        HourglassAnimation.mAnimator = sandAnimator;
        var caller = sand.AddComponent<GenericEventCaller>();
        caller.callEvents = new UnityEvent();
        // The listeners run in the order they are added: CashHourglassTap, then ForceReturnTime.
        caller.callEvents.AddListener(() => Canvas.CashHourglassTap());
        caller.callEvents.AddListener(() => Pot.ForceReturnTime());

        Canvas = canvas.AddComponent<CanvasManager>();
        Canvas.MenuButton = menuButton;
        Canvas.LogButton = tomesTab;
        Canvas.IngredientsButton = catalogue;
        Canvas.StoreButton = shopTab;
        Canvas.MenuNode = menu;
        Canvas.TomesNode = tomes;
        Canvas.ShopNode = shop;
        Canvas.hourglassAnimation = HourglassAnimation;
        // Show compares a mirror's material with this one to mark the mirror "(locked)".
        Canvas.TextMaterial = new Material { name = "locked" };
        // Back key order: the first open one closes.
        var closeOrder = new[] { "QuestionBox", "Discovery", "DailyRewardScreen", "RateUsWindow", "WeeklySale", "BioWindow", "AlchemistsWindow", "ShopPage", "TomesPage", "Trophielogue", "Ingredientalogue", "MenuWindow" };
        // Private serialized fields of CanvasManager are set by name in (name, value) pairs. The
        // black screen is created here, in the same call.
        Set(Canvas, "MergeButton", merge, "timerLabel", TimerLabel, "resultRenderer", result, "bgTimerSprite", timerBG.gameObject,
            "coinLabel", CoinLabel, "gemLabel", GemLabel, "Ingredientalogue", ingredients, "Trophielogue", creations,
            "collectButton", collect.gameObject, "_bioWindow", bio, "questionBox", Question, "generalBlackScreen", Sr("BlackScreen", canvas),
            "AdMenuButton", adMenu, "AdAlert", adAlert, "MainBookCover", BookCover, "BooksManager", Bookshop,
            "CloseWindows", closeOrder.Select(w => new UIWindow { closeWindow = Windows[w] }).ToArray());
    }

    // ---- builders ----
    static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        // Creates the object and parents it without keeping its world position, so x and y are
        // local to the parent; the object becomes active or inactive last.
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Make is Go followed by adding one component, whose instance it returns.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true) where T : Component =>
        Go(name, parent, x, y, active).AddComponent<T>();

    /// <summary>
    /// Sprite defaults to null, which Name prints as "-".
    /// </summary>
    static SpriteRenderer Sr(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, Sprite sprite = null)
    {
        var r = Make<SpriteRenderer>(name, parent, x, y, active);
        r.sprite = sprite;
        return r;
    }

    /// <summary>
    /// The collider size is in world units, for example 3 by 2 for the pot.
    /// </summary>
    static BoxCollider2D Box(GameObject go, float w, float h)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        return box;
    }

    /// <summary>
    /// Returns null when no sprite is at the path.
    /// </summary>
    static Sprite Art(string path) => Resources.Load<Sprite>(path);

    /// <summary>
    /// Windows start inactive unless told otherwise, and are listed in Windows under their name.
    /// </summary>
    GameObject Win(string name, GameObject parent, bool active = false) => Windows[name] = Go(name, parent, 0, 0, active);

    Button Btn(string name, GameObject parent, UnityAction click, bool active = true, float x = 0, float y = 0) =>
        Btn(Go(name, parent, x, y, active), click);

    /// <summary>
    /// Registers the button under its GameObject's name, which is the name the click command takes.
    /// A repeated name replaces the earlier entry.
    /// </summary>
    Button Btn(GameObject on, UnityAction click)
    {
        var b = on.AddComponent<Button>();
        b.onClick.AddListener(click);
        return Buttons[on.name] = b;
    }

    /// <summary>
    /// For example, the Ingredientalogue window gets the button "CloseIngredientalogue".
    /// </summary>
    Button Close(GameObject window) => Btn("Close" + window.name, window, () => window.SetActive(false));

    /// <summary>
    /// Adds a DisableOnKey component to the given object with the key, linked to the badge, and
    /// lists the badge in Windows.
    /// </summary>
    void Badge(GameObject on, string key, GameObject badge)
    {
        Windows[badge.name] = badge;
        var d = on.AddComponent<DisableOnKey>();
        d.Key = key;
        d.linkedObjects = new[] { badge };
    }

    // GenericSkinManager's targets are of a type internal to the game's assembly.
    static Array Targets(params (SpriteRenderer renderer, string first)[] items)
    {
        // GetType returns null if no such type exists, and Array.CreateInstance then throws
        // ArgumentNullException.
        var type = typeof(GenericSkinManager).Assembly.GetType("SpriteTarget");
        var targets = Array.CreateInstance(type, items.Length);
        for (int i = 0; i < items.Length; i++)
        {
            var t = Activator.CreateInstance(type);
            // Every target reads from the "Alchemists/" folder, with its own first-name prefix.
            Set(t, "renderer", items[i].renderer, "pathFolder", "Alchemists/", "firstName", items[i].first);
            targets.SetValue(t, i);
        }
        return targets;
    }

    // Sets fields by name, pairs of (name, value): the scene's values of [SerializeField] private fields.
    public static void Set(object obj, params object[] nameValues)
    {
        // The arguments alternate name and value, so an odd count makes the last name read past
        // the array and throw.
        for (int i = 0; i < nameValues.Length; i += 2)
        {
            FieldInfo f = null;
            // Walks up the base types until it finds the field, so private fields declared on a
            // base class are found too.
            for (var t = obj.GetType(); f == null && t != null; t = t.BaseType)
                f = t.GetField((string)nameValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A misspelled name fails at Build time with MissingFieldException rather than being
            // skipped.
            if (f == null) throw new MissingFieldException(obj.GetType().Name, (string)nameValues[i]);
            f.SetValue(obj, nameValues[i + 1]);
        }
    }

    // A launch starts the game's statics afresh, as a new process would (the tests load the scene many times).
    static List<(FieldInfo field, object value)> freshStatics;
    /// <summary>
    /// The first call records the value of every static field that is neither const nor readonly,
    /// after forcing each type's static constructor to run. Later calls write those recorded values
    /// back and return at once.
    /// </summary>
    static void FreshStatics()
    {
        if (freshStatics != null)
        {
            foreach (var (field, value) in freshStatics) field.SetValue(null, value);
            return;
        }
        freshStatics = new List<(FieldInfo, object)>();
        foreach (var t in typeof(PotManager).Assembly.GetTypes())
        {
            // Types whose names contain '<' and open generic types are skipped; for the open
            // generic ones, static fields have no value to read.
            if (t.IsGenericTypeDefinition || t.Name.Contains('<')) continue;
            // Running the static constructor first means the recorded values are the initialized
            // ones, not defaults.
            RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsLiteral && !f.IsInitOnly) freshStatics.Add((f, f.GetValue(null)));
        }
    }

    // ---- the player's commands ----
    static Camera Cam => Camera.main;

    public string Command(string line)
    {
        // Only the first space divides the line, so "type A B" leaves arg as "A B". An empty line
        // gives an empty command, which prints Help.
        var parts = line.Trim().Split(' ', 2);
        string cmd = parts[0].ToLowerInvariant(), arg = parts.Length > 1 ? parts[1].Trim() : "";
        var stdout = Console.Out;
        var printed = new StringWriter();
        // Anything the game writes to the console during the command is captured and returned
        // ahead of the command's own reply.
        Console.SetOut(printed);
        string said;
        try { said = Run(cmd, arg); }
        catch (Exception e) when (e is FormatException || e is OverflowException) { said = "bad argument: " + arg; }
        finally { Console.SetOut(stdout); }
        return (printed.ToString() + said).TrimEnd();
    }

    string Run(string cmd, string arg)
    {
        switch (cmd)
        {
            case "click":
                // Names are the GameObject names registered by Btn.
                if (!Buttons.TryGetValue(arg, out var button)) return "no button " + arg;
                // A room object (its 2D collider) takes taps only while its collider is on, as the engine's raycast would.
                if (!button.gameObject.activeInHierarchy || !button.interactable || button.GetComponent<Collider2D>() is { enabled: false })
                    return arg + " is not available";
                button.onClick.Invoke();
                Engine.Step(1);
                return "clicked " + arg;
            case "drag": return Pointer(arg, false);
            case "tap": return Pointer(arg, true);
            // dx is a distance in screen units; see Scrolled.
            case "scroll": return Scrolled(float.Parse(arg, CultureInfo.InvariantCulture));
            case "key":
                // The key name is matched ignoring case, so "escape" works.
                if (!Enum.TryParse<KeyCode>(arg, true, out var key)) return "no key " + arg;
                Engine.PressKey(key);
                Engine.Step(1);
                return "pressed " + key;
            case "type":
                // Setting the text only writes the field; nothing is sent until the Promo button
                // is clicked.
                PromoField.text = arg;
                return "promo field: " + arg;
            case "answer":
                if (AndroidDialog.Open == null) return "no dialog open";
                // Anything other than "yes", ignoring case, answers NO.
                AndroidDialog.Open.Answer(arg.ToLowerInvariant() == "yes" ? AndroidDialogResult.YES : AndroidDialogResult.NO);
                Engine.Step(1);
                return "answered " + arg;
            case "wait":
                // The argument is in seconds, as a float.
                Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                return "waited " + arg + " s";
            case "sleep":
                // The argument is in hours and may be fractional, for example 1.5 gives 90
                // minutes.
                Engine.Sleep(TimeSpan.FromHours(double.Parse(arg, CultureInfo.InvariantCulture)));
                Engine.Step(1);
                return "slept " + arg + " h";
            case "restart":
                // The relaunch clock starts at the current engine time plus the given hours; with
                // no argument the offset is zero. For example, at 10:00 "restart 8" relaunches at
                // 18:00.
                Launch(Engine.Now.AddHours(arg.Length > 0 ? double.Parse(arg, CultureInfo.InvariantCulture) : 0));
                return "restarted at " + Engine.Now.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            case "show": return Show();
            case "quit": return "bye";
            default: return Help;
        }
    }

    // The N-th shown room ingredient: pressed, then moved onto the pot and released (drag) or released on
    // itself (tap), with frames between, so the game's own mouse and release handling runs.
    string Pointer(string arg, bool tap)
    {
        // N counts only the active slots, so 0 is the first visible ingredient, whichever slot
        // holds it.
        var shown = Room.slots.Where(s => s.gameObject.activeInHierarchy).ToList();
        if (!int.TryParse(arg, out int n) || n < 0 || n >= shown.Count) return "no room ingredient " + arg;
        // The name is read before the gesture, since the gesture may change the slot's sprite.
        string name = Name(shown[n].renderer.sprite);
        var from = Cam.WorldToScreenPoint(shown[n].transform.position);
        var to = Cam.WorldToScreenPoint(Pot.transform.position);
        Engine.PointerDown(from);
        Engine.Step(1);
        // A drag moves in five steps along the line to the pot, at 0.2, 0.4, 0.6, 0.8 and 1.0 of
        // the way. A tap skips the loop and releases where it pressed.
        for (int i = 1; !tap && i <= 5; i++)
        {
            Engine.PointerMove(Vector3.Lerp(from, to, i / 5f));
            Engine.Step(1);
        }
        Engine.PointerUp();
        Engine.Step(2);
        // After release it keeps stepping while PotManager.onTap is set, for at most 100 steps.
        for (int i = 0; i < 100 && PotManager.onTap; i++) Engine.Step(1);
        return (tap ? "tapped " : "dragged ") + name;
    }

    string Scrolled(float dx)
    {
        // The drag starts at ScrollPoint on screen and moves only horizontally.
        var from = Cam.WorldToScreenPoint(ScrollPoint);
        Engine.PointerDown(from);
        Engine.Step(1);
        // Ten equal steps; for dx 50 the pointer is 5, 10 and so on up to 50 units right of the
        // start.
        for (int i = 1; i <= 10; i++)
        {
            Engine.PointerMove(from + new Vector3(dx * i / 10, 0, 0));
            Engine.Step(1);
        }
        Engine.PointerUp();
        Engine.Step(2);
        return "background offset: " + F(Scroll.backGroundMaterial.GetTextureOffset("_MainTex").x);
    }

    // What the screen shows, one item a line.
    public string Show()
    {
        // Fixed lines come first. Lines for the discovery, mirrors, chat, question and dialog
        // appear only while those are open.
        var o = new List<string>
        {
            "coins: " + CoinLabel.text,
            "gems: " + GemLabel.text,
            "pot: " + PotManager.state,
            "timer: " + (TimerLabel.gameObject.activeInHierarchy ? TimerLabel.text : "-"),
            "slots: " + string.Join(" ", Pot.OnPotPreviews.Select(p => p.transform.parent.gameObject.activeInHierarchy ? Name(p.sprite) : "-")),
            "pearls: " + Pot.redPotPearls.Count(p => p.gameObject.activeInHierarchy),
            "water: " + Water(Pot.WaterSprites[0].color),
        };
        if (Discovery.gameObject.activeInHierarchy)
            o.Add("discovery: " + Discovery.nameLabel.text + " | " + Name(Discovery.ingredientRenderer.sprite) + " = " + Name(Discovery.recipeOneRenderer.sprite)
                + " " + (Discovery.recipeLabel.text == "" ? "" : Discovery.recipeLabel.text + " ") + Name(Discovery.recipeTwoRenderer.sprite) + " | " + BFDActivator.type);
        o.Add("windows: " + string.Join(", ", Windows.Where(w => w.Value.activeInHierarchy).Select(w => w.Key)));
        // Only buttons that Seen accepts are listed; a button that is not interactable is marked
        // "(disabled)".
        o.Add("buttons: " + string.Join(", ", Buttons.Where(b => Seen(b.Value.gameObject)).Select(b => b.Key + (b.Value.interactable ? "" : " (disabled)"))));
        o.Add("room: " + string.Join(" ", Room.slots.Where(s => s.gameObject.activeInHierarchy).Select(s => Name(s.renderer.sprite))));
        o.Add("book: " + RecipesManager.currentBook + ", cover " + Name(BookCover.sprite) + ", symbol " + Name(BookSymbol.sprite) + ", tome " + Name(TomeCover.sprite));
        var golem = Golem.transform.localPosition;
        // Positions are compared with Vector3 ==, so any position other than the two set in Build
        // reads "moving".
        o.Add("golem: " + Golem.label.text + (golem == Golem.shownPosition ? " shown" : golem == Golem.hiddenPosition ? " hidden" : " moving"));
        // Lists every store index from 0 to the item count that the store reports as unlocked.
        o.Add("alchemist: " + Skin.currentID + ", owned " + string.Join(" ", Enumerable.Range(0, Store.GetItemsCount()).Where(Store.isItemUnlocked)));
        if (StoreUI.gameObject.activeInHierarchy)
            o.Add("mirrors: " + string.Join(", ", StoreUI.mirrors.Where(m => m.gameObject.activeInHierarchy).Select(m => Name(m.mRenderer.sprite)
                + (m.mRenderer.material == Canvas.TextMaterial ? " (locked)" : m.mRenderer.color == StoreUI.selectedColor ? " (selected)" : ""))));
        if (Chat.gameObject.activeInHierarchy) o.Add("chat: " + Chat.label.text);
        if (Question.gameObject.activeInHierarchy)
            o.Add("question: " + Question.questionLabel.text + " [" + Question.confirmLabel.text + "/" + Question.negateLabel.text + "]");
        o.Add("promo field: " + PromoField.text);
        o.Add("random name: " + RandomName.text.text);
        if (AndroidDialog.Open != null) o.Add("dialog: " + AndroidDialog.Open.title + ": " + AndroidDialog.Open.message);
        // Prints 0 when no UM_NotificationController is found.
        o.Add("notifications: " + (Engine.Find<UM_NotificationController>()?.Scheduled ?? 0));
        // Counts the golden ingredient as visible only when its renderer is enabled and not fully
        // transparent.
        o.Add("golden ingredient: " + (Golden.mRenderer.enabled && Golden.mRenderer.color.a > 0 ? "visible" : "hidden"));
        o.Add("bubbles: " + Bubbles.bubbles.Count(b => b.gameObject.activeInHierarchy));
        o.Add("background offset: " + F(Scroll.backGroundMaterial.GetTextureOffset("_MainTex").x));
        o.Add("fade: " + F(Fade.GetComponent<Image>().color.a));
        return string.Join("\n", o);
    }

    // Active, on the screen, and its own sprite (if it has one) drawn.
    static bool Seen(GameObject g)
    {
        var p = g.transform.position;
        var r = g.GetComponent<SpriteRenderer>();
        // The bounds are Screen.width / 200 and Screen.height / 200 in world units; for a
        // 1080-wide screen that is |x| up to 5.4. A sprite that is disabled or at alpha 0 is not
        // seen.
        return g.activeInHierarchy && Math.Abs(p.x) <= Screen.width / 200f && Math.Abs(p.y) <= Screen.height / 200f && (r == null || r.enabled && r.color.a > 0);
    }

    /// <summary>
    /// Uses Unity's null comparison, so a destroyed object also prints "-".
    /// </summary>
    static string Name(UnityEngine.Object o) => o == null ? "-" : o.name;
    /// <summary>
    /// Two decimals with a dot in every culture, for example 0.5 prints "0.50".
    /// </summary>
    static string F(float v) => v.ToString("0.00", CultureInfo.InvariantCulture);

    string Water(Color c)
    {
        // The first color whose summed channel difference is under 0.06 wins. For example, (0.32,
        // 0.79, 0.41) against normal (0.3, 0.8, 0.4) differs by 0.04, so it reads "normal".
        foreach (var (name, w) in new[] { ("normal", Pot.NormalWaterColor), ("tried-fail", Pot.CoalWaterColor), ("tried-recipe", Pot.RepeatedWaterColor) })
            if (Math.Abs(c.r - w.r) + Math.Abs(c.g - w.g) + Math.Abs(c.b - w.b) < 0.06f) return name;
        // A color matching none of the three is printed as its red, green and blue channels.
        return F(c.r) + "," + F(c.g) + "," + F(c.b);
    }
}
