// One test per job of GAPS section 7, played on the example's main scene as a player would.
using System;
using System.Linq;
using Google2u;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

public class JobTests
{
    /// <summary>
    /// Both texts a discovery share may post, read from the Game table's English column so the
    /// assertions follow the table rather than fixed strings.
    /// </summary>
    static readonly string[] IngredientShares = { Text(Game.rowIds.str_share_ingredient), Text(Game.rowIds.str_share_ingredient2) };

    /// <summary>
    /// Looks a text up by its Game row id and returns the _ENG column, the language every assertion
    /// here compares against.
    /// </summary>
    static string Text(Game.rowIds id) => Game.Instance.GetRow(id)._ENG;

    /// <summary>
    /// Puts the bounds before the value so calls read low to high; both bounds are inclusive, as in
    /// xUnit's Assert.InRange.
    /// </summary>
    static void InRange(int low, int high, int value) => Assert.InRange(value, low, high);

    [Fact]
    public void Job01_StartRestoresCoinsGemsBookAndARunningBrew()
    {
        // The seeded values must survive a restart; CURRENT_BOOK 2 is a zero-based book index,
        // which is why the book line later reads book_3.
        var s = Scene.New("COINS", 120, "GEMS", 3, "CURRENT_BOOK", 2);
        s.Brew(2, 3);
        // The brew starts before the restart, so the pot state and timer asserted below can only
        // come from what was saved.
        s.Do("wait 4", "restart");
        Assert.Equal(120, s.Coins());
        Assert.Equal(3, s.Gems());
        Assert.Equal("cooking", s.Line("pot"));
        // The pattern accepts 5 or 6 seconds so the check does not hinge on how a partial second
        // is shown.
        Assert.Matches("^[56] s$", s.Line("timer"));
        Assert.StartsWith("book_3, cover cover_book_3", s.Line("book"));
        // The discovery reads as name | result id = first + second ingredient | outcome; row 4 of
        // Book_3 holds the recipe 2,3, which gives id 4 here.
        Assert.Equal("Glass | 4 = 2 + 3 | newDiscover", s.Collect());
    }

    [Fact]
    public void Job02_TwoIngredientsFillTheSlots_ShowPearlsAndTheTriedHint_AndOneCanBeRemoved()
    {
        var s = Scene.New();
        s.Do("drag 0", "tap 1", "wait 0.5");
        // Pearls are the sum of the recipes still open for each slotted ingredient: 3 for
        // ingredient 0 plus 2 for ingredient 1 gives 5, and only 2 once slot 0 is emptied.
        Assert.Equal("0 1", s.Line("slots"));
        Assert.Equal("5", s.Line("pearls"));
        Assert.Contains("Merge", s.Buttons());
        s.Do("click Slot0", "wait 0.5");
        Assert.Equal("- 1", s.Line("slots"));
        Assert.Equal("2", s.Line("pearls"));
        Assert.DoesNotContain("Merge", s.Buttons());

        // The pair 0 + 3 has no recipe and is brewed first, so refilling it in reverse order, 3
        // and 0, must show the tried-fail hint.
        s.Command("click Slot1");
        s.Brew(0, 3);
        s.Collect();
        s.Command("click CloseDiscovery");
        s.Fill(3, 0);
        Assert.True(s.Shows("water", "tried-fail"));
        // Emptying slot 1 and dropping ingredient 1 makes the untried pair 3 + 1, so the hint must
        // clear.
        s.Do("wait 1", "click Slot1", "drag 1");
        Assert.False(s.Shows("water", "tried-fail"));
        Assert.Equal("normal", s.Line("water"));
    }

    [Fact]
    public void Job03_BrewCountsDown_ThenShowsNewRepeatedAndFailedResults()
    {
        var s = Scene.New();
        s.Brew(0, 1);
        Assert.Equal("cooking", s.Line("pot"));
        s.Command("wait 4");
        Assert.Matches("^[56] s$", s.Line("timer"));
        // A first discovery unlocks Steam (id 4), which joins the room, and pays 10 to 24 coins.
        Assert.Equal("Steam | 4 = 0 + 1 | newDiscover", s.Collect());
        Assert.Equal("0 1 2 3 4", s.Line("room"));
        InRange(10, 24, s.Coins());

        int coins = s.Coins();
        s.Command("click CloseDiscovery");
        // The same pair in reverse order counts as the same recipe, so it reads as repeated and
        // pays nothing.
        s.Brew(1, 0);
        Assert.Equal("Steam | 4 = 0 + 1 | repeated", s.Collect());
        Assert.Equal(coins, s.Coins());

        s.Command("click CloseDiscovery");
        s.Brew(0, 3);
        // With no recipe, the result is the failed text with dashes for the id and ingredients; it
        // pays 8 to 15 coins and fills the golem to 10%.
        Assert.Equal(Text(Game.rowIds.str_failed) + " | failed = - - | trash", s.Collect());
        InRange(coins + 8, coins + 15, s.Coins());
        Assert.StartsWith("10%", s.Line("golem"));
    }

    [Fact]
    public void Job04_HourglassEndsTheBrewNow_FreeFirst_Then500Coins()
    {
        var s = Scene.New("TRAVEL_COUNT", 5, "COINS", 600);
        s.Brew(0, 1);
        s.Do("click Hourglass", "wait 3");
        Assert.Equal("Steam | 4 = 0 + 1 | newDiscover", s.Line("discovery"));
        Assert.Equal("empty", s.Line("pot"));
        int coins = s.Coins();
        // The free hourglass costs nothing, so coins are 600 plus the discovery's 10 to 24, and
        // FREEHOUR records that the free use is spent.
        InRange(610, 624, coins);
        Assert.Equal(1, PlayerPrefs.GetInt("FREEHOUR"));

        s.Command("click CloseDiscovery");
        s.Brew(0, 2);
        s.Do("click Hourglass", "wait 3");
        Assert.Equal("Mud | 5 = 0 + 2 | newDiscover", s.Line("discovery"));
        // The second hourglass takes 500 coins before the discovery reward is added.
        InRange(coins - 500 + 10, coins - 500 + 24, s.Coins());
    }

    [Fact]
    public void Job05_DailyRewardComesTheNextDayWithCoinsAndMaybeGems()
    {
        var s = Scene.New();
        Assert.DoesNotContain("DailyReward", s.Buttons());
        s.Command("restart 24");
        Assert.Contains("DailyReward", s.Buttons());
        s.Do("click DailyReward", "wait 5");
        // The bounds cover every possible draw of the daily reward, so the test passes whichever
        // amount comes up; the screen must have closed within 5 s.
        InRange(100, 549, s.Coins());
        InRange(0, 3, s.Gems());
        Assert.DoesNotContain("DailyRewardScreen", s.Windows());
    }

    [Fact]
    public void Job06_RewardedAdsPayFromTheMenu_AndTheBrewBannerPaysOrEndsTheBrew()
    {
        var s = Scene.New("TRAVEL_COUNT", 7);
        // Do returns what the scene logged, which must show the rewarded video; the ad pays 100
        // coins.
        Assert.Contains("[Ad] rewardedVideo", s.Do("click AdMenu", "wait 3"));
        Assert.Equal(100, s.Coins());

        s.Fill(0, 1);
        // Seeding the stub's Random fixes the banner's draw: with seed 0 the banner pays another
        // 100 and the brew goes on, with seed 14 it ends the brew and the discovery shows.
        Random.InitState(0);
        s.Do("click Merge", "wait 10");
        Assert.Contains("Banner", s.Windows());
        s.Do("click Banner", "wait 3");
        Assert.Equal(200, s.Coins());
        Assert.Equal("cooking", s.Line("pot"));

        s.Collect();
        s.Command("click CloseDiscovery");
        s.Fill(0, 2);
        Random.InitState(14);
        s.Do("click Merge", "wait 10", "click Banner", "wait 1");
        Assert.Equal("Mud | 5 = 0 + 2 | newDiscover", s.Line("discovery"));
        Assert.DoesNotContain("Banner", s.Windows());
    }

    [Fact]
    public void Job07_BackKeyClosesWindowsThenAsksToQuit_YesSchedulesAndQuits()
    {
        var s = Scene.New();
        s.Brew(0, 1);
        // The first Escape closes only the inner TomesPage; the menu needs a second press.
        s.Do("click Menu", "key Escape");
        Assert.Contains("MenuWindow", s.Windows());
        Assert.DoesNotContain("TomesPage", s.Windows());
        s.Command("key Escape");
        Assert.DoesNotContain("MenuWindow", s.Windows());

        // With no window left, Escape opens the quit dialog, whose text comes from the Game table.
        Assert.Contains("[Dialog] Alchademy: " + Text(Game.rowIds.prompt_quit_game), s.Command("key Escape"));
        s.Command("answer no");
        Assert.False(Engine.QuitRequested);
        Assert.Null(s.Line("dialog"));
        s.Command("key Escape");
        // Saying yes while a brew runs schedules four notifications before quitting.
        var said = s.Command("answer yes");
        Assert.Equal(4, said.Split('\n').Count(l => l.StartsWith("[Notification]")));
        Assert.Contains("[Quit]", said);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void Job08_BackgroundSchedulesTheBrewNotifications_ComingBackClearsThem()
    {
        var s = Scene.New();
        // With nothing brewing, going to the background schedules no notification.
        Assert.DoesNotContain("[Notification]", s.Command("sleep 0.01"));
        s.Brew(0, 1);
        s.Command("wait 2");
        var notes = s.Command("sleep 0.01").Split('\n').Where(l => l.StartsWith("[Notification]")).ToArray();
        Assert.Equal(4, notes.Length);
        // Two of the brew's seconds have passed, so the first reminder is due in 7 or 8 s; its
        // message is the third part of the line split on ": ".
        Assert.Matches("^\\[Notification\\] in [78] s: Alchademy!!: ", notes[0]);
        Assert.Contains(notes[0].Split(": ", 3)[2], new[] { Game.rowIds.notification_1, Game.rowIds.notification_2, Game.rowIds.notification_3 }.Select(Text));
        // The count of pending notifications is back to 0 after returning.
        Assert.Equal("0", s.Line("notifications"));
    }

    [Fact]
    public void Job09_SharingADiscoveryOrTheAlchemistAsksPermissionAndPays100()
    {
        var s = Scene.New();
        s.Brew(0, 1);
        s.Collect();
        int coins = s.Coins();
        var said = s.Do("click Share", "wait 0.1");
        // Sharing asks for storage permission, posts one of the two ingredient texts with a
        // picture at the stub's 1080x1920 screen size, pays 100 coins once and hides the button.
        Assert.Contains("[Permission] granted: WRITE_EXTERNAL_STORAGE", said);
        Assert.Contains(IngredientShares, t => said.Contains("[Share] Alchademy!: " + t + " (1080x1920 picture)"));
        Assert.Equal(coins + 100, s.Coins());
        Assert.DoesNotContain("Share", s.Buttons());

        // The alchemist share, reached from the menu, pays a further 100.
        said = s.Do("click CloseDiscovery", "click Menu", "click Alchemists", "click ShareAlchemist", "wait 0.1");
        Assert.Contains("[Share] Alchademy!: " + Text(Game.rowIds.str_share_alchemist), said);
        Assert.Equal(coins + 200, s.Coins());
    }

    [Fact]
    public void Job10_AlchemistStorePagesBuysPicksAndRandomPicks()
    {
        var s = Scene.New("GEMS", 4);
        s.Do("click Menu", "click Alchemists");
        // The store shows three mirrors a page; with seven alchemists the third page holds only
        // alchemist_6, and one more page wraps back to the first.
        Assert.Equal("alchemist_0 (selected), alchemist_1 (locked), alchemist_2 (locked)", s.Line("mirrors"));
        s.Do("click NextPage", "click NextPage");
        Assert.Equal("alchemist_6 (locked)", s.Line("mirrors"));
        s.Command("click NextPage");
        Assert.StartsWith("alchemist_0 (selected)", s.Line("mirrors"));
        // With 4 gems the purchase cannot be paid, so the alchemist window gives way to the shop
        // page.
        s.Command("click BuyAlchemist");
        Assert.DoesNotContain("AlchemistsWindow", s.Windows());
        Assert.Contains("ShopPage", s.Windows());

        // Saving 10 gems and restarting lets the same purchase go through after a yes.
        Scene.Save("GEMS", 10);
        s.Do("restart", "click Menu", "click Alchemists", "click BuyAlchemist");
        Assert.Equal(" [yes/no]", s.Line("question"));
        s.Command("click Yes");
        // The purchase costs 5 gems, selects a random alchemist other than 0 and leaves two owned
        // ids.
        Assert.Equal(5, s.Gems());
        var owned = s.Line("alchemist").Split(", owned ");
        Assert.Equal(2, owned[1].Split(' ').Length);
        Assert.NotEqual("0", owned[0]);
        Assert.Contains("NewAlchemist", s.Windows());

        s.Command("click Mirror0");
        Assert.StartsWith("0,", s.Line("alchemist"));
        s.Command("click RandomAlchemist");
        // A random pick must land on one of the owned ids.
        Assert.Contains(s.Line("alchemist").Split(',')[0], owned[1].Split(' '));
    }

    [Fact]
    public void Job11_GoldenIngredientAppearsTapsForCoinsAndFades()
    {
        var s = Scene.New();
        // The golden ingredient is still hidden 5 s into background time and is visible by 12 s.
        s.Command("sleep 5");
        Assert.Equal("hidden", s.Line("golden ingredient"));
        s.Command("sleep 7");
        Assert.Equal("visible", s.Line("golden ingredient"));
        // Each tap pays one coin, so two taps give 2; after another 10 s it fades and taps are
        // refused.
        s.Do("click GoldenIngredient", "click GoldenIngredient", "wait 1");
        Assert.Equal(2, s.Coins());
        s.Command("wait 10");
        Assert.Equal("hidden", s.Line("golden ingredient"));
        Assert.Equal("GoldenIngredient is not available", s.Command("click GoldenIngredient"));
        // A later launch shows it again.
        s.Command("restart 30");
        Assert.Equal("visible", s.Line("golden ingredient"));
    }

    [Fact]
    public void Job12_PoopGolemFillsFromFailures_ShowsWhenFull_AndClaimPaysCoins()
    {
        // Starting at 90%, one failed brew adds 10 points and fills the golem, which then shows.
        var s = Scene.New("POOP_GOLEM", 90);
        Assert.Equal("90% hidden", s.Line("golem"));
        s.Brew(0, 3);
        s.Collect();
        s.Do("click CloseDiscovery", "wait 3");
        Assert.Equal("100% shown", s.Line("golem"));
        int coins = s.Coins();
        s.Do("click Golem", "wait 6");
        // Claiming pays 30 to 120 coins and at most one gem, and empties the golem.
        InRange(coins + 30, coins + 120, s.Coins());
        InRange(0, 1, s.Gems());
        Assert.Equal("0% hidden", s.Line("golem"));
    }

    [Fact]
    public void Job13_PromoCodesFromTheServerGiveGemsAndCoins()
    {
        // The local server holds two codes, one paying 5 gems and one 50 coins, and is disposed
        // when the test ends.
        using var server = new PromoServer("WELCOME=GEMS:5", "GOLD=COINS:50");
        var s = Scene.New();
        s.Do("click Menu", "type WELCOME", "click Promo", "wait 2");
        Assert.Equal(5, s.Gems());
        Assert.Equal("(=n.n=)", s.Line("promo field"));
        s.Do("type GOLD", "click Promo", "wait 2");
        Assert.Equal(50, s.Coins());
    }

    [Fact]
    public void Job14_PopupsRatePromptWeeklySaleChatAndPotBubbles()
    {
        // A travel count of 20 makes the rate prompt open when the brew starts; Later closes it
        // and sets RATELOCK.
        var s = Scene.New("TRAVEL_COUNT", 20);
        s.Brew(0, 1);
        Assert.Contains("RateUsWindow", s.Windows());
        s.Command("click RateLater");
        Assert.DoesNotContain("RateUsWindow", s.Windows());
        Assert.True(PlayerPrefs.HasKey("RATELOCK"));

        s.Command("wait 6");
        // After 6 s the alchemist says one of the first three bubble rows, the bubble table
        // holding three rows per alchemist.
        Assert.Contains(s.Line("chat"), Alchemists_Bubbles.Instance.Rows.Take(3).Select(r => r._ENG));
        Assert.True(s.Shows("bubbles", "1", 4));

        // At a travel count of 25 the weekly sale opens after collecting.
        Scene.Save("TRAVEL_COUNT", 25);
        s.Command("restart");
        s.Collect();
        Assert.Contains("WeeklySale", s.Windows());
    }

    [Fact]
    public void Job15_ChangingTheBookChangesRoomCoverAndSymbol()
    {
        var s = Scene.New();
        s.Brew(0, 1);
        s.Collect();
        s.Do("click CloseDiscovery", "click Menu");
        // Book 1 is the default; the book line names the book and its cover, symbol and tome.
        Assert.Equal("book_1, cover cover_book_1, symbol tome_book_1, tome tome_book_1", s.Line("book"));
        s.Do("click Book3", "click CloseMenu", "click Menu");
        Assert.Equal("book_3, cover cover_book_3, symbol tome_book_3, tome tome_book_3", s.Line("book"));
        // Book 3 has no discovery yet, so its room holds only the four starting ingredients.
        Assert.Equal("0 1 2 3", s.Line("room"));
        s.Command("restart");
        Assert.StartsWith("book_3, cover cover_book_3", s.Line("book"));
        // Going back to book 1 shows Steam again, since discoveries are kept per book.
        s.Do("click Menu", "click Book1");
        Assert.Equal("0 1 2 3 4", s.Line("room"));
    }

    [Fact]
    public void Job16_MenuShopCatalogueToggles_PriceAndKeyGates_FadesHintsAndUrl()
    {
        // 400 coins and a spent free hourglass leave the hourglass unaffordable until the ad's 100
        // coins bring the total to its 500-coin price; the creation flag makes NewCreationBadge
        // show.
        var s = Scene.New("TRAVEL_COUNT", 5, "COINS", 400, "FREEHOUR", 1, NotificationsAlert.CreationKey, 1);
        // The fade starts at 1 and reaches 0 within 5 s, closing the hint.
        Assert.Equal("1.00", s.Line("fade"));
        Assert.Contains("Hint", s.Windows());
        s.Command("wait 5");
        Assert.Equal("0.00", s.Line("fade"));
        Assert.DoesNotContain("Hint", s.Windows());

        s.Command("click Menu");
        // Windows are listed in opening order, so these checks also pin which page replaces which.
        Assert.Equal(new[] { "MenuWindow", "TomesPage", "NewCreationBadge" }, s.Windows());
        s.Command("click Shop");
        Assert.Equal(new[] { "MenuWindow", "ShopPage", "NewCreationBadge" }, s.Windows());
        s.Do("click Tomes", "click Catalogue");
        Assert.Equal(new[] { "MenuWindow", "TomesPage", "NewCreationBadge", "Trophielogue" }, s.Windows());
        s.Command("click ShowIngredients");
        Assert.Equal(new[] { "MenuWindow", "TomesPage", "NewCreationBadge", "Ingredientalogue" }, s.Windows());
        Assert.Contains("[OpenURL] https://www.example.com/potiongame", s.Command("click Website"));
        s.Do("click CloseIngredientalogue", "click CloseMenu");

        s.Brew(0, 1);
        Assert.Contains("Hourglass (disabled)", s.Buttons());
        s.Do("click AdMenu", "wait 3");
        Assert.Contains("Hourglass", s.Buttons());

        s.Collect();
        s.Do("click CloseDiscovery", "click Menu");
        // A first discovery makes the new-ingredient badge show on the menu.
        Assert.Contains("NewIngredientBadge", s.Windows());
    }

    [Fact]
    public void Job17_DraggingTheBackgroundScrollsIt()
    {
        var s = Scene.New();
        // The offset is linear in the drag: 540 pixels give -0.30, and dragging back 270 takes
        // half of that away, leaving -0.15.
        Assert.Equal("background offset: -0.30", s.Command("scroll 540"));
        Assert.Equal("-0.30", s.Line("background offset"));
        Assert.Equal("background offset: -0.15", s.Command("scroll -270"));
    }

    [Fact]
    public void Job18_SpaceMakesARandomName()
    {
        var s = Scene.New();
        // No name exists before Space is pressed.
        Assert.Equal("", s.Line("random name"));
        s.Command("key Space");
        var name = s.Line("random name");
        var r = s.RandomName;
        // Tries every first part from rowNames3 and last part from rowNames that frames the name,
        // keeping what lies between; the length test rules out an empty middle.
        var middles = from a in r.rowNames3 from c in r.rowNames
                      where name.StartsWith(a + " ") && name.EndsWith(" " + c) && name.Length > a.Length + c.Length + 2
                      select name.Substring(a.Length + 1, name.Length - a.Length - c.Length - 2);
        // At least one such middle must be an entry of rowNames2.
        Assert.Contains(middles, r.rowNames2.Contains);
    }

    [Fact]
    public void Job19_TextsComeFromTheGoogle2uTables()
    {
        var s = Scene.New("ALCHEMIST", 1, "TRAVEL_COUNT", 7);
        // ALCHEMIST 1 selects alchemist 1 while only 0 is owned.
        Assert.Equal("1, owned 0", s.Line("alchemist"));
        s.Brew(0, 3);
        s.Command("wait 6");
        // Alchemist 1's bubbles are the deane rows, matching its table name Deane.
        Assert.Contains(s.Line("chat"), new[] { "deane_1", "deane_2", "deane_3" }.Select(n => Alchemists_Bubbles.Instance.GetRow(n)._ENG));
        Assert.StartsWith(Text(Game.rowIds.str_failed) + " |", s.Collect());
        s.Command("click CloseDiscovery");
        s.Command("key Escape");
        // Escape with no window open shows the quit dialog.
        Assert.Equal("Alchademy: " + Text(Game.rowIds.prompt_quit_game), s.Line("dialog"));
    }
}
