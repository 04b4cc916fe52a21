// The rules and error paths the jobs rest on.
using System;
using System.Globalization;
using System.Linq;
using Google2u;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void DateEvents_AFreshLoadReadsBackSavedDates_AndAnUnknownKeyIsMinValue()
    {
        // The culture is switched from en-US to en-GB between saving and reading, so dates written
        // under one format must read back under another; the original culture is restored at the
        // end.
        var region = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        var s = Scene.New();
        var date = new DateTime(2025, 3, 10, 12, 34, 56);
        DateEvents.UpdateDatePair("TEST_A", date);
        DateEvents.UpdateDatePair("TEST_B", date.AddDays(3));
        // A second write to TEST_A replaces the first.
        DateEvents.UpdateDatePair("TEST_A", date.AddHours(1));
        var golden = DateEvents.GetDate(GoldenIngredient.GoldenDateKey);
        // The device's region changes between sessions.
        CultureInfo.CurrentCulture = new CultureInfo("en-GB");
        try
        {
            s.Command("restart 1");
            // The golden ingredient's date only has to match within a second.
            Assert.Equal(golden, DateEvents.GetDate(GoldenIngredient.GoldenDateKey), TimeSpan.FromSeconds(1));
            Assert.Equal(date.AddHours(1), DateEvents.GetDate("TEST_A"));
            Assert.Equal(date.AddDays(3), DateEvents.GetDate("TEST_B"));
            Assert.Equal(Scene.Launch.Date.AddDays(1), DateEvents.GetDate("PRESENT_DAY_"));
            // A key never saved gives DateTime.MinValue rather than an error.
            Assert.Equal(DateTime.MinValue, DateEvents.GetDate("NO_SUCH_DATE"));
        }
        finally { CultureInfo.CurrentCulture = region; }
    }

    [Fact]
    public void PotManager_RestoresAFinishedBrewAfterARestart_AndSavesTriedPairsBothWays()
    {
        var s = Scene.New();
        s.Brew(0, 1);
        // A brewed pair is saved as tried under its book in both orders, so a later fill in either
        // order finds it.
        Assert.Equal(1, PlayerPrefs.GetInt("TRY_book_1__0_1"));
        Assert.Equal(1, PlayerPrefs.GetInt("TRY_book_1__1_0"));
        // 11 s outlasts the brew, so after the restart the pot waits to be gathered and the result
        // can still be collected.
        s.Do("wait 11", "restart");
        Assert.Equal("gather", s.Line("pot"));
        Assert.Contains("Collect", s.Buttons());
        Assert.Equal("Steam | 4 = 0 + 1 | newDiscover", s.Collect());
        // Once collected the state is cleared, and a restart finds the pot empty and Steam in the
        // room.
        s.Do("click CloseDiscovery", "restart");
        Assert.Equal("empty", s.Line("pot"));
        Assert.DoesNotContain("Collect", s.Buttons());
        Assert.Equal("0 1 2 3 4", s.Line("room"));
        s.Fill(1, 0);
        Assert.True(s.Shows("water", "tried-recipe"));
    }

    [Fact]
    public void Purchases_AreRefusedWithoutAnyChange_WhenCoinsOrGemsAreShort()
    {
        var s = Scene.New("COINS", 499, "GEMS", 4, "FREEHOUR", 1, "TRAVEL_COUNT", 6);
        // Each price is one more than is held, and a refused purchase leaves the saved counts
        // unchanged.
        Assert.False(Inventory.PurchaseWithCoins(500));
        Assert.False(Inventory.PurchaseWithGems(5));
        Assert.Equal(499, PlayerPrefs.GetInt("COINS"));
        Assert.Equal(4, PlayerPrefs.GetInt("GEMS"));

        s.Brew(0, 1);
        Assert.Contains("Hourglass (disabled)", s.Buttons());
        // Calling the tap handler directly, past the disabled button, still leaves the brew
        // running and the coins at 499.
        s.Canvas.HourglassTap();
        s.Command("wait 2");
        Assert.Equal("cooking", s.Line("pot"));
        Assert.Equal(499, s.Coins());

        // Spending exactly what is held succeeds and leaves 0.
        Assert.True(Inventory.PurchaseWithGems(4));
        Assert.Equal(0, s.Gems());
    }

    [Fact]
    public void GenericGameStore_ZeroIsAlwaysOwned_LockedOnesCannotBePicked_PurchasesMoveAndPersist()
    {
        // Even with its key saved as 0, item 0 counts as owned and is the only unlocked item to
        // draw.
        var s = Scene.New("Market_CustomKey_0", 0);
        Assert.True(s.Store.isItemUnlocked(0));
        Assert.Equal(0, s.Store.GetRandomUnlockedItem());
        // Tapping a locked mirror keeps alchemist 0 selected.
        s.Do("click Menu", "click Alchemists", "click Mirror1");
        Assert.Equal("0, owned 0", s.Line("alchemist"));

        // Buying 1 to 5 leaves 6 as the only locked item; after buying it the store is empty,
        // GetRandomLockedItem gives -1, and the purchases survive a restart.
        for (int i = 1; i < 6; i++) s.Store.PurchaseProduct(i);
        Assert.Equal(6, s.Store.GetRandomLockedItem());
        Assert.False(s.Store.isEmpty());
        s.Store.PurchaseProduct(6);
        Assert.True(s.Store.isEmpty());
        Assert.Equal(-1, s.Store.GetRandomLockedItem());
        s.Command("restart");
        Assert.True(s.Store.isEmpty());
        Assert.Equal("0, owned 0 1 2 3 4 5 6", s.Line("alchemist"));
    }

    [Fact]
    public void RecipesManager_FindsAPairInEitherOrder_AndRecipesLeftDropWhenAResultUnlocks()
    {
        var s = Scene.New();
        var recipes = RecipesManager.instance;
        // Pairs match in either order; 0 + 3 has no recipe and gives null.
        Assert.Equal("Steam", recipes.TryGetPairData(new[] { 0, 1 }).ResultName);
        Assert.Equal("Steam", recipes.TryGetPairData(new[] { 1, 0 }).ResultName);
        Assert.Null(recipes.TryGetPairData(new[] { 0, 3 }));
        // Ingredient 0 starts with 3 open recipes and ingredient 1 with 2; unlocking Steam closes
        // one for each, so the pearls for 0 + 1 then read 2 + 1 = 3.
        Assert.Equal(3, RecipesManager.GetRecipesLeft(0));
        Assert.Equal(2, RecipesManager.GetRecipesLeft(1));

        s.Brew(1, 0);
        s.Collect();
        Assert.Equal(2, RecipesManager.GetRecipesLeft(0));
        Assert.Equal(1, RecipesManager.GetRecipesLeft(1));
        // Unlocks are kept per book, so Steam's id 4 is still locked in book 2.
        Assert.False(recipes.isIDUnlocked(4, Books.book_2));
        s.Do("click CloseDiscovery", "drag 0", "tap 1", "wait 0.5");
        Assert.Equal("3", s.Line("pearls"));

        s.Do("click Menu", "click Book3");
        // Book 3's row 4 holds 2,3, and the reversed pair 3,2 still finds Glass.
        Assert.Equal("Glass", recipes.TryGetPairData(new[] { 3, 2 }).ResultName);
        Assert.Equal(0, RecipesManager.GetRecipesLeft(9));
    }

    [Fact]
    public void TimeManager_DelaysGrowFromSecondsToMinutesToHours_AndALevel3IngredientAddsMinutes()
    {
        // Saving the unlock key for id 7 in book 1 makes that ingredient brewable, and it is the
        // one whose extra minutes are checked below.
        var s = Scene.New("TRAVEL_COUNT", 3, RecipesManager.UnlockKey(7, Books.book_1), 1);
        // Delays for travel counts 0 to 59 are sampled by writing TRAVEL_COUNT before each call.
        var delays = Enumerable.Range(0, 60).Select(n => { PlayerPrefs.SetInt("TRAVEL_COUNT", n); return TimeManager.GetNewTravelDelay(); }).ToList();
        Assert.Equal(eDelayType.seconds, delays[0].type);
        // Distinct keeps first appearances in order, so this also proves seconds come first, then
        // minutes, then hours.
        Assert.Equal(new[] { eDelayType.seconds, eDelayType.minutes, eDelayType.hours }, delays.Select(d => d.type).Distinct());
        // Each delay is turned into seconds so the checks can require that all are positive and
        // none shrinks as the count grows.
        var seconds = delays.Select(d => d.Count * (d.type == eDelayType.hours ? 3600 : d.type == eDelayType.minutes ? 60 : 1)).ToList();
        Assert.All(seconds, n => Assert.True(n > 0));
        Assert.All(Enumerable.Range(1, 59), i => Assert.True(seconds[i] >= seconds[i - 1]));

        PlayerPrefs.SetInt("TRAVEL_COUNT", 3);
        int plain = seconds[3];
        // Brewing counts as one travel, taking the count from 3 to 4.
        s.Brew(7, 2);
        Assert.Equal(4, TimeManager.TravelCount);
        // The timer must show the plain delay for count 3 plus 10 to 14 minutes; the lower bound
        // allows one second already elapsed.
        Assert.InRange(int.Parse(s.Line("timer").Split(' ')[0]), plain + 10 * 60 - 1, plain + 14 * 60);
    }

    [Fact]
    public void Google2uTables_FindTheSameRowByNameAndById_AndAnUnknownNameGivesNull()
    {
        // The id lookup is wrapped in a lambda to pick the id overload of GetRow for the Func the
        // helper takes.
        Check(Game.Instance.rowNames, Game.Instance.Rows.Count, (Game.rowIds id) => Game.Instance.GetRow(id), Game.Instance.GetRow, Game.Instance.GetGenRow);
        Check(Alchemists.Instance.rowNames, Alchemists.Instance.Rows.Count, (Alchemists.rowIds id) => Alchemists.Instance.GetRow(id), Alchemists.Instance.GetRow, Alchemists.Instance.GetGenRow);
        var bubbles = Alchemists_Bubbles.Instance;
        Check(bubbles.rowNames, bubbles.Rows.Count, (Alchemists_Bubbles.rowIds id) => bubbles.GetRow(id), bubbles.GetRow, bubbles.GetGenRow);
        // Bubbles hold three rows for every alchemist.
        Assert.Equal(3 * Alchemists.Instance.Rows.Count, bubbles.Rows.Count);
        Assert.Equal("Deane", Alchemists.Instance.GetRow("alc_1")._Names);
        Assert.Equal("Mixture failed", LanguageWizard.GetGameText(Game.rowIds.str_failed));

        var trap = Book_4.Instance.Rows[7];
        // Row 7 of Book_4 must give the same Recipe value by column name, by index 2 and in its
        // text form.
        Assert.Equal("6,5", trap.GetStringData("Recipe"));
        Assert.Equal("6,5", trap[2]);
        Assert.Contains("{Recipe : 6,5}", trap.ToString());
        // Row 4 of the first three books holds the pairs 0,1, 0,2 and 2,3 that the other tests
        // brew.
        Assert.Equal(new[] { "0,1", "0,2", "2,3" }, new[] { Book_1.Instance.Rows[4][2], Book_2.Instance.Rows[4][2], Book_3.Instance.Rows[4][2] });
    }

    /// <summary>
    /// Checks that the id enum and its table agree: one row per id, names in enum order, the same
    /// row instance by id, by name and through GetGenRow, and null for an unknown name. TId must be
    /// an enum for Enum.GetValues and TRow a class for Assert.Same.
    /// </summary>
    static void Check<TId, TRow>(string[] names, int rows, Func<TId, TRow> byId, Func<string, TRow> byName, Func<string, IGoogle2uRow> genByName)
        where TId : struct, Enum where TRow : class
    {
        var ids = Enum.GetValues<TId>();
        Assert.Equal(ids.Length, rows);
        Assert.Equal(ids.Select(i => i.ToString()), names);
        Assert.All(ids, id => Assert.Same(byId(id), byName(id.ToString())));
        Assert.All(ids, id => Assert.Same(byId(id), genByName(id.ToString())));
        Assert.Null(byName("no_such_row"));
        Assert.Null(genByName("no_such_row"));
    }

    [Fact]
    public void HyperNetPromo_ShowsTheErrorReply_AndAnEmptyFieldSendsNothing()
    {
        MainScene s;
        // The server is disposed before the last attempt, so that attempt reaches no server and
        // must leave the gems at 5.
        using (new PromoServer("WELCOME=GEMS:5"))
        {
            s = Scene.New();
            s.Do("click Menu", "click Promo", "wait 1");
            // Clicking with an empty field sends nothing, so the field stays empty.
            Assert.Equal("", s.Line("promo field"));
            s.Do("type NOPE", "click Promo", "wait 1");
            Assert.Equal("Unknown code", s.Line("promo field"));
            // The second WELCOME is refused as already claimed, so the 5 gems are paid only once.
            s.Do("type WELCOME", "click Promo", "wait 2", "type WELCOME", "click Promo", "wait 2");
            Assert.Equal("Code already claimed", s.Line("promo field"));
            Assert.Equal(5, s.Gems());
        }
        s.Do("type WELCOME", "click Promo", "wait 1");
        Assert.Equal("(=u.u=)", s.Line("promo field"));
        Assert.Equal(5, s.Gems());
    }

    [Fact]
    public void DailyReward_PaysOnceADay_AndAgainAfterMidnight()
    {
        var s = Scene.New();
        // A second click in the same session pays nothing and leaves no reward screen open; only
        // the later restart pays again.
        s.Do("restart 37", "click DailyReward", "wait 5");
        int coins = s.Coins();
        Assert.InRange(coins, 100, 549);
        s.Do("click DailyReward", "wait 5");
        Assert.Equal(coins, s.Coins());
        Assert.DoesNotContain("DailyRewardScreen", s.Windows());
        s.Do("restart 1", "click DailyReward", "wait 5");
        Assert.InRange(s.Coins(), coins + 100, coins + 549);
    }

    [Fact]
    public void BackKey_ClosesTheTopWindowFirst_OnePerPress()
    {
        var s = Scene.New("GEMS", 5);
        s.Brew(0, 1);
        s.Do("wait 11", "click Collect", "click Menu", "click Catalogue", "click Alchemists", "click Bio", "click BuyAlchemist", "wait 3");
        var order = new[] { "QuestionBox", "Discovery", "BioWindow", "AlchemistsWindow", "TomesPage", "Ingredientalogue", "MenuWindow" };
        // Badge windows are left out, since Escape is not expected to close them.
        string[] Open() => s.Windows().Where(w => !w.EndsWith("Badge")).ToArray();
        Assert.All(order, w => Assert.Contains(w, Open()));
        // Each press must close exactly the next window in this order and leave the rest open.
        foreach (var w in order)
        {
            var open = Open();
            s.Command("key Escape");
            Assert.Equal(open.Where(o => o != w), Open());
        }
        // With every window closed, the next Escape opens the quit dialog.
        Assert.Empty(s.Windows());
        Assert.Null(s.Line("dialog"));
        s.Command("key Escape");
        Assert.NotNull(s.Line("dialog"));
    }

    [Fact]
    public void GoldGift_PaysTheAmountDrawn()
    {
        var s = Scene.New();
        // The gift must pay between 8 and 11 coins within 3 s.
        s.Pot.CallGoldReward(false, false, true);
        s.Command("wait 3");
        Assert.InRange(s.Coins(), 8, 11);
    }

    [Fact]
    public void BrewReminders_ComeAfterTheBrewEnds()
    {
        var s = Scene.New("TRAVEL_COUNT", 30);
        s.Brew(0, 1);
        // The third word of each reminder line is its delay in seconds; every reminder after the
        // first must come later than the first.
        var seconds = s.Command("sleep 0.01").Split('\n').Where(l => l.StartsWith("[Notification] in "))
            .Select(l => int.Parse(l.Split(' ')[2], CultureInfo.InvariantCulture)).ToList();
        Assert.Equal(4, seconds.Count);
        Assert.All(seconds.Skip(1), n => Assert.True(n > seconds[0]));
    }
}
