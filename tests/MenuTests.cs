/*
 * Drives the main menu scene, level 0, through the SceneTest host. Each case seeds PlayerPrefs
 * before Load so the values are in place when the scene starts, then calls the menu manager's
 * button handlers and checks UI objects found by hierarchy path along with the saved prefs. Shop
 * gives short access to the weapon-shop block that most cases inspect. Ads and Banner look up the
 * ad components on MM_Manager. Wait and Host.Frame advance simulated time so that counters, ad
 * loads and scene loads can finish before the asserts run.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Shorthand for the menu's weapon-shop block, read again on every access so it follows the
    /// currently loaded menu.
    /// </summary>
    private static MM_manager.Weapon Shop { get { return Menu.OBWeapon; } }

    [Fact]
    public void MenuOpensWithMissionsLocksStarsTotalsAndStartingGuns()
    {
        PlayerPrefs.SetInt("TotalDoller", 250);
        PlayerPrefs.SetInt("TotalMedal", 7);
        Load(0);
        Assert.Equal("Rooftop", Text("Canvas/Menu/Level1/LevelName"));
        Assert.Equal("Kill 3 snipers", Text("Canvas/Menu/Level2/TargetTask"));
        // Only the first level is open on a fresh save, so Level2 shows its lock.
        Assert.False(Active("Canvas/Menu/Level1/Lock"));
        Assert.True(Active("Canvas/Menu/Level2/Lock"));
        // Index 2 of the star sprites marks the opened level and index 0 the locked one.
        Assert.Same(Menu.OBLevelselection.Star[2], Obj("Canvas/Menu/Level1/Stars").GetComponent<Image>().sprite);
        Assert.Same(Menu.OBLevelselection.Star[0], Obj("Canvas/Menu/Level2/Stars").GetComponent<Image>().sprite);
        Assert.Equal("250", Text("Canvas/Menu/TxtCash"));
        Assert.Equal("7", Text("Canvas/Quest/TxtMedal"));
        // A fresh save owns gun 1 from the start, and guns 0 and 1 fill the primary and secondary
        // slots.
        Assert.Equal(1, PlayerPrefs.GetInt("IsGunBuyed1"));
        Assert.Equal(0, PlayerPref.primarygun);
        Assert.Equal(1, PlayerPref.secondarygun);
    }

    [Fact]
    public void OpenLevelShowsLoadingHandsOnTheMissionAndLoadsIt()
    {
        Load(0);
        Menu.OpenLevel(2);
        Assert.True(PlayerPref.Menu_Loading.gameObject.activeSelf);
        // The loading bar handed over is the slider inside the chosen level's own panel, not a
        // shared one.
        Assert.Same(Obj("Canvas/Menu/Level2/Slider").GetComponent<Slider>(), PlayerPref.Menu_Loading);
        Assert.Equal("Harbour", PlayerPref.MissionName);
        Assert.Equal("Kill 3 snipers", PlayerPref.MissionTask);
        Assert.Equal(3, PlayerPref.TotalEnemy);
        // One frame is needed before the requested level counts as loaded.
        Host.Frame(1f / 30f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("GP_Manager"));
    }

    [Fact]
    public void WeaponShopShowsStatsWithBonusAndBuyOrUpgradeButtons()
    {
        // A saved range bonus of 10 makes gun 1 show 70, so its base range is 60.
        PlayerPrefs.SetInt("PlusRange1", 10);
        Load(0);
        Menu.Open_Waapon();
        Assert.True(Active("Canvas/Shop"));
        Assert.Equal("Hunter", Text("Canvas/Shop/TxtGunName"));
        Menu.SelectGun(1);
        Assert.Equal(70f, Shop.slRange.value);
        Assert.True(Shop.upgrade.activeSelf);
        Assert.True(Shop.primary.activeSelf);
        Assert.False(Shop.Buy.activeSelf);
        Menu.SelectGun(3);
        Assert.True(Shop.Buy.activeSelf);
        // Gun 3 costs 150 and is priced in medals, so only the medal cost icon shows and no
        // upgrade is offered until it is owned.
        Assert.Equal("150", Shop.txtCDollerBuy.text);
        Assert.True(Shop.CMedal.activeSelf);
        Assert.False(Shop.CDoller.activeSelf);
        Assert.False(Shop.upgrade.activeSelf);
        // At upgrade level 4 gun 1 no longer offers an upgrade.
        PlayerPrefs.SetInt("upgrade1", 4);
        Menu.SelectGun(1);
        Assert.False(Shop.upgrade.activeSelf);
    }

    [Fact]
    public void BuyingAMedalGunChargesMedalsAndUnlocksIt()
    {
        // 150 medals is exactly gun 3's price, so confirming leaves 0.
        PlayerPrefs.SetInt("TotalMedal", 150);
        Load(0);
        Menu.Open_Waapon();
        Menu.SelectGun(3);
        Menu.Buy_Gun();
        Assert.True(Shop.SWantoBuyGun.activeSelf);
        Menu.YesBuyGun();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalMedal"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsGunBuyed3"));
        Assert.False(Active("Canvas/Shop/GunPanel3/lock"));
        Assert.False(Shop.SWantoBuyGun.activeSelf);
    }

    [Theory]
    [InlineData(200, false)]
    [InlineData(200, true)]
    [InlineData(199, false)]
    [InlineData(199, true)]
    public void ExactlyThePriceBuysAndLessOpensTheLackOfMoneyPanel(int dollars, bool offline)
    {
        PlayerPrefs.SetInt("TotalDoller", dollars);
        Load(0);
        // The reachability is changed after Load, so the shop reads it when Buy_Gun runs rather
        // than at scene start.
        if (offline) Application.internetReachability = NetworkReachability.NotReachable;
        Menu.Open_Waapon();
        Menu.SelectGun(2);
        Menu.Buy_Gun();
        Image ads = Obj("Canvas/WantToBuyGun/Panel/ADS").GetComponent<Image>();
        if (dollars < 200)
        {
            Assert.False(Shop.SWantoBuyGun.activeSelf);
            Assert.True(Shop.LOfMondy.activeSelf);
            Assert.Equal(offline, Active("Canvas/LackOfMoney/Panel/Cash_withoutnet"));
            Assert.Equal(!offline, Active("Canvas/LackOfMoney/Panel/Cash"));
            return;
        }
        Assert.False(Shop.LOfMondy.activeSelf);
        Assert.Equal(offline, ads.color == Menu.ColorDark);
        Assert.Equal(!offline, ads.GetComponent<Button>().enabled);
        Menu.YesBuyGun();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsGunBuyed2"));
    }

    [Fact]
    public void UpgradingAGunSavesTheBonusChargesAndRaisesTheLevel()
    {
        // Starting from upgrade level 2 with no saved bonus, one upgrade costs 300 (1000 to 700),
        // adds 20 to range and damage, moves the range slider from 60 to 80 and raises the next
        // price to 400.
        PlayerPrefs.SetInt("TotalDoller", 1000);
        PlayerPrefs.SetInt("upgrade1", 2);
        Load(0);
        Menu.Open_Waapon();
        Menu.SelectGun(1);
        Menu.WeaponUpgrade(1);
        Assert.True(Shop.SWantoUpgradeGun.activeSelf);
        Menu.YesUpdrage(1);
        Assert.Equal(20, PlayerPrefs.GetInt("PlusRange1"));
        Assert.Equal(20, PlayerPrefs.GetInt("PlusDamage1"));
        Assert.Equal(80f, Shop.slRange.value);
        Assert.Equal(700, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(3, PlayerPrefs.GetInt("upgrade1"));
        Assert.Equal("400", Shop.CTxtupgradePrice.text);
        Menu.SelectGun(3);
        // Gun 3 is not owned and no medals are held, so its upgrade attempt opens the
        // lack-of-money panel in its medal form.
        Menu.WeaponUpgrade(2);
        Assert.True(Active("Canvas/LackOfMoney/Panel/Medal"));
    }

    [Fact]
    public void GrenadesAreBoughtWithDollarsAndUpgradedWithMedals()
    {
        // Exactly one grenade's price of 100 dollars and one grenade upgrade's price of 20 medals,
        // so each purchase empties its balance.
        PlayerPrefs.SetInt("TotalDoller", 100);
        PlayerPrefs.SetInt("TotalMedal", 20);
        Load(0);
        Menu.Open_Waapon();
        Menu.openOtherItem("grenade");
        // Opening the item shop writes a starting upgrade level of 1 for armor.
        Assert.Equal(1, PlayerPrefs.GetInt("upgradearmor"));
        Assert.Equal("GRENADE", Shop.TxtGunName.text);
        Assert.Equal("20", Text("Canvas/Shop/ItemUpgrade/price"));
        Menu.Buy_OtherItem();
        Assert.True(Active("Canvas/WantToBuyItem/Panel/Grenade"));
        Menu.YesBuyOtherItem();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalGarnade"));
        Menu.ItemUpgrade();
        Assert.True(Active("Canvas/WantToUpgradeItem/Panel/ADS"));
        Menu.YesUpgradeItem();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalMedal"));
        Assert.Equal(2, PlayerPrefs.GetInt("upgradegrenade"));
        // After the upgrade the next grenade upgrade price rises from 20 to 30.
        Assert.Equal("30", Text("Canvas/Shop/ItemUpgrade/price"));
        // With both balances now 0, buying or upgrading armor ends at the lack-of-money panel.
        Menu.openOtherItem("armor");
        Menu.Buy_OtherItem();
        Assert.True(Active("Canvas/LackOfMoney/Panel/Armor"));
        Menu.ItemUpgrade();
        Assert.True(Active("Canvas/LackOfMoney/Panel/Medal"));
    }

    [Fact]
    public void ShopShowsTheSavedGrenadeCountEachTimeItOpens()
    {
        Load(0);
        // Every rewarded-video case lets 1.1 s pass after the load before the video is shown.
        Wait(1.1f);
        Ads("MM_Manager").ShowVedioAds("Grenade");
        Menu.Open_Waapon();
        // A grenade granted by the rewarded video in the menu appears in the shop's count once the
        // shop is opened afterwards.
        Assert.Equal("1", Shop.TxtTotalGarnade.text);
    }

    [Fact]
    public void PrimarySwapsWithTheSecondaryAndSecondaryReplacesAnOtherGun()
    {
        Load(0);
        Menu.Open_Waapon();
        Menu.SelectGun(1);
        // Making gun 1 primary moves the old primary, gun 0, into the secondary slot.
        Menu.Primary();
        Assert.Equal(1, PlayerPrefs.GetInt("Primary"));
        Assert.Equal(0, PlayerPrefs.GetInt("Secandary"));
        Assert.True(Active("Canvas/Shop/GunPanel1/primary"));
        Assert.True(Active("Canvas/Shop/GunPanel0/secondary"));
        Menu.SelectGun(2);
        // Picking gun 2 as secondary replaces gun 0 and leaves the primary untouched, so gun 0
        // ends with no slot marker.
        Menu.Secondary();
        Assert.Equal(1, PlayerPref.primarygun);
        Assert.Equal(2, PlayerPref.secondarygun);
        Assert.False(Active("Canvas/Shop/GunPanel0/secondary"));
        Assert.True(Active("Canvas/Shop/GunPanel2/secondary"));
    }

    [Fact]
    public void QuestRewardAddsMedalsCountedUpAndCountsTheQuestDown()
    {
        PlayerPrefs.SetInt("TotalMedal", 10);
        Load(0);
        // Set after Load so it overrides whatever the menu computed; the quest counter drops from
        // 5 to 4 and is shown with two digits as "04".
        PlayerPref.TotalQuest = 5;
        Menu.QuestTaskComplete(Obj("Canvas/Quest/Quest2"));
        Assert.Equal(1, PlayerPrefs.GetInt("TaskCompleted2"));
        Assert.Equal(20, PlayerPrefs.GetInt("TotalMedal"));
        // The quest reward is 10 medals (10 to 20), and the named pref ends at -20.
        Assert.Equal(-20, PlayerPrefs.GetInt("Temp_percentage =2"));
        Assert.Equal("04", Text("Canvas/Quest/TotalQuest"));
        // The medal label counts up over about a second, and the medal animation object is then
        // active.
        Wait(1f);
        Assert.Equal("20", Text("Canvas/Quest/TxtMedal"));
        Assert.True(Active("Canvas/QuestMedalAnim"));
    }

    [Fact]
    public void ScoreScreenShowsTheSavedTotals()
    {
        PlayerPrefs.SetInt("Total Enemies Kills In All Missions", 9);
        PlayerPrefs.SetInt("Total HeadShot", 3);
        // 125 seconds of play is shown as minutes and seconds, "02:05".
        PlayerPrefs.SetFloat("Total Time Played", 125f);
        Load(0);
        Menu.MenuToScore();
        Assert.Equal("9", Text("Canvas/Score/TxtKill"));
        Assert.Equal("3", Text("Canvas/Score/TxtHeadshot"));
        Assert.Equal("02:05", Text("Canvas/Score/TxtTotalTime"));
    }

    [Fact]
    public void NavigationLinksShareAndBanner()
    {
        Load(0);
        Menu.MenutoShop();
        Assert.True(Active("Canvas/Shop"));
        Menu.Open_Waapon();
        Menu.ShoptoMenu();
        Assert.False(Active("Canvas/Shop"));
        // Both URL handlers record the opened address; RateUs builds the store page address from
        // the bundle identifier.
        Menu.openurl("https://example.com/more");
        Menu.RateUs();
        Assert.Equal(new[] { "https://example.com/more", "https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier }, Application.openedURLs);
        Menu.exitGame();
        Assert.True(Application.quitRequested);
        AndroidJavaObject.calls.Clear();
        // ShareLink builds an Android send intent whose subject is fixed and whose text is the
        // argument, then starts it from the current activity.
        Menu.ShareLink("Come and play");
        Assert.Contains("android.content.Intent.putExtra(EXTRA_SUBJECT, Sniper Shooter)", AndroidJavaObject.calls);
        Assert.Contains("android.content.Intent.putExtra(EXTRA_TEXT, Come and play)", AndroidJavaObject.calls);
        Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)", AndroidJavaObject.calls);
        Menu.Admob_ShowBannerView();
        Assert.True(Banner("MM_Manager").Visible);
        // Escape hides the banner only when the platform is Android; on any other platform the
        // first key press leaves it visible.
        Host.PressKey(KeyCode.Escape);
        Host.Frame(1f / 30f);
        Assert.True(Banner("MM_Manager").Visible);
        Application.platform = RuntimePlatform.Android;
        Host.PressKey(KeyCode.Escape);
        Host.Frame(1f / 30f);
        Assert.False(Banner("MM_Manager").Visible);
    }

    [Fact]
    public void InterstitialShowsOnTheSecondCallThenEveryFourth()
    {
        Load(0);
        Wait(0.6f);
        int before = InterstitialAd.Shown;
        // Cumulative shows after each call: the first call shows nothing, the second shows one,
        // and the next appears only on the sixth call, four calls later.
        int[] expected = { 0, 1, 1, 1, 1, 2 };
        foreach (int shown in expected)
        {
            Menu.show_InterstitialAds();
            Assert.Equal(before + shown, InterstitialAd.Shown);
        }
    }

    [Fact]
    public void TutorialChargesAHundredDollarsOrMedals()
    {
        PlayerPrefs.SetInt("TotalDoller", 150);
        PlayerPrefs.SetInt("TotalMedal", 100);
        Load(0);
        Menu.Tutorial_Gun1();
        Assert.Equal(50, PlayerPrefs.GetInt("TotalDoller"));
        Menu.Tutorial_Gun2();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalMedal"));
        // Tutorial_Gun1 takes 100 dollars (150 to 50) and Tutorial_Gun2 takes 100 medals, and the
        // secondary button takes the selected sprite.
        Assert.Same(Shop.Select_Pr_Sec, Shop.secondary.GetComponent<Image>().sprite);
    }

    [Fact]
    public void CountersCountFromTheOldValueToTheNewAndStopTheSound()
    {
        Load(0);
        // Counting from 0 to 100 is partway after 0.5 s and finished by 1.1 s, and the counting
        // sound is stopped when the final value is reached.
        Menu.animation_number(0, 100, "shopCashAnaimation");
        Assert.True(Menu.counting.isPlaying);
        Wait(0.5f);
        int midway = int.Parse(Shop.TxtTotalDaller.text);
        Assert.InRange(midway, 1, 99);
        Wait(0.6f);
        Assert.Equal("100", Shop.TxtTotalDaller.text);
        Assert.False(Menu.counting.isPlaying);
        PlayerPref.TotalDoller = 42;
        // ResetDoler writes the current dollar total straight to the store's cash label, with no
        // counting.
        Menu.ResetDoler();
        Assert.Equal("42", Text("Canvas/Store/TxtCash"));
    }

    [Fact]
    public void BannerAndInterstitialAreRequestedHiddenAndShownOnRequest()
    {
        Load(0);
        // The banner is requested at load but starts hidden until show_BannerAds is called.
        Assert.False(Banner("MM_Manager").Visible);
        Ads("MM_Manager").show_BannerAds();
        Assert.True(Banner("MM_Manager").Visible);
        Ads("MM_Manager").hide_BannerAds();
        Assert.False(Banner("MM_Manager").Visible);
        int live = BannerView.Live;
        // Reloading the menu does not add another live banner.
        Load(0);
        Assert.Equal(live, BannerView.Live);
        Wait(0.6f);
        int before = InterstitialAd.Shown;
        // Unlike show_InterstitialAds, direct showInterstitial calls show every time.
        Ads("MM_Manager").showInterstitial();
        Ads("MM_Manager").showInterstitial();
        Assert.Equal(before + 2, InterstitialAd.Shown);
    }

    [Fact]
    public void RemoveAdsKeepsBannerAndInterstitialAway()
    {
        // With the remove-ads flag set, no banner object is created and interstitial calls show
        // nothing.
        PlayerPrefs.SetInt("IsRemoveAds", 1);
        Load(0);
        Wait(0.6f);
        int before = InterstitialAd.Shown;
        Menu.Admob_ShowBannerView();
        Ads("MM_Manager").showInterstitial();
        Assert.Null(Banner("MM_Manager"));
        Assert.Equal(before, InterstitialAd.Shown);
    }

    [Theory]
    [InlineData("Cash", "Cash + 15", "cash", 15, 0, 0, 0)]
    [InlineData("Medal", "Medal + 3", "medal", 0, 3, 0, 0)]
    [InlineData("Grenade", "Grenade + 1", "grenade", 0, 0, 1, 0)]
    [InlineData("Armor", "Armor + 1", "armor", 0, 0, 0, 1)]
    public void RewardedVideoGrantsTheBonusTypeInTheMenu(string type, string text, string icon, int cash, int medal, int grenade, int armor)
    {
        Load(0);
        Wait(1.1f);
        Ads("MM_Manager").ShowVedioAds(type);
        Assert.True(Active("Canvas/RewardPanel"));
        Assert.Equal(text, Text("Canvas/RewardPanel/RewardAds/RewardText"));
        Assert.True(Active("Canvas/RewardPanel/RewardAds/" + icon));
        Assert.Equal(cash, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(medal, PlayerPrefs.GetInt("TotalMedal"));
        Assert.Equal(grenade, PlayerPrefs.GetInt("TotalGarnade"));
        Assert.Equal(armor, PlayerPrefs.GetInt("TotalArmor"));
        Assert.Equal(cash.ToString(), Text("Canvas/Menu/TxtCash"));
    }

    [Fact]
    public void MenuRewardedVideoPaysAfterAnEndedMission()
    {
        // Ending a mission with GameOver, which stops time, and going Home still leaves the menu's
        // rewarded video able to pay.
        Open(1);
        Mission.GameOver();
        Mission.Home();
        Host.Frame(1f / 30f);
        Wait(1.1f);
        Ads("MM_Manager").ShowVedioAds("Medal");
        Assert.Equal(3, PlayerPrefs.GetInt("TotalMedal"));
    }

    [Fact]
    public void RewardedVideoWithNoBonusTypeGrantsNothing()
    {
        Load(0);
        Wait(1.1f);
        // An empty bonus type shows no reward panel and grants nothing.
        Ads("MM_Manager").ShowVedioAds("");
        Assert.False(Active("Canvas/RewardPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalDoller"));
    }
}
