/*
 * Drives the mission scenes through the SceneTest host by opening a mission, calling the mission
 * manager's handlers and checking HUD objects found by path, saved prefs and shared PlayerPref
 * fields. Kill sets the running kill count and then reports it, so each call gives the total
 * reached rather than an increment. Wait advances simulated time and respects Time.timeScale,
 * which the manager sets to 0 on pause, game over and completion; that is why several delays and
 * totals depend on when time stops. Hud, HostageAnimator and Ads give access to the HUD block, the
 * hostage's animator and the ad components on GP_Manager.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : SceneTest
{
    /// <summary>
    /// Shorthand for the mission's HUD block, read again on every access so it follows a reloaded
    /// mission.
    /// </summary>
    private static GP_manager.GP_MainC Hud { get { return Mission.GPMain; } }

    private static Animator HostageAnimator { get { return GameObject.Find("Hostage").GetComponent<Animator>(); } }

    /// <summary>
    /// Assigns the total rather than adding one, so Kill(2) stands for the second kill; the
    /// manager's KillEnemy reacts to that total.
    /// </summary>
    private static void Kill(int kills)
    {
        PlayerPref.KillEnemy = kills;
        Mission.KillEnemy();
    }

    [Fact]
    public void MissionStartsWithItsCountersAndSavesItsEnemyCount()
    {
        PlayerPrefs.SetInt("TotalDoller", 40);
        PlayerPrefs.SetInt("TotalGarnade", 2);
        Open(2);
        // Mission 2 needs 3 kills. Counts of grenades and armor are padded to two digits, and the
        // enemy count is saved under a per-mission key.
        Assert.Equal("0/3", Text("HUD/TxtKill"));
        Assert.Equal("40", Text("HUD/TxtCash"));
        Assert.Equal("02", Text("HUD/TxtGarnade"));
        Assert.Equal("00", Text("HUD/TxtArmor"));
        Assert.False(Active("HUD/CrossHair"));
        Assert.True(Active("HUD/ArmorAds"));
        Assert.Equal(3, PlayerPrefs.GetInt("Total Enemy In Mission 2"));
    }

    [Fact]
    public void ClockCountsUpFreezesWhilePausedAndBackKeyPausesOnAndroid()
    {
        Open(1);
        // 70.2 seconds shows as "1:10"; minutes are not padded.
        Wait(70.2f);
        Assert.Equal("1:10", Text("HUD/TxtTime"));
        Mission.Pause();
        Wait(5f);
        Assert.Equal("1:10", Text("HUD/TxtTime"));
        Mission.Resume();
        Application.platform = RuntimePlatform.Android;
        // On Android, Escape opens the pause menu and stops time.
        Host.PressKey(KeyCode.Escape);
        Host.Frame(1f / 30f);
        Assert.True(Active("HUD/PauseMenu"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void BombCountdownGoesRedAtTenSecondsThenDamagesAndEndsTheGame()
    {
        // Mission 4 counts down instead of up: "0:11" at 108.5 s, red once ten seconds or fewer
        // remain, and "0:00" at 120 s. The player then has zero hit points and health, and the
        // game-over screen follows about a second later with a single explosion.
        Open(4);
        Wait(108.5f);
        Assert.Equal("0:11", Text("HUD/TxtTime"));
        Assert.True(Hud.TxtTime.color == Color.white);
        Wait(1.5f);
        Assert.True(Hud.TxtTime.color == Color.red);
        Wait(10f);
        Assert.Equal("0:00", Text("HUD/TxtTime"));
        Assert.Equal(0f, GameObject.Find("FPS Player").GetComponent<FPSPlayer>().hitPoints);
        Assert.Equal(0, PlayerPref.Health);
        Assert.False(Active("HUD/GameOver"));
        Wait(1f);
        Assert.True(Active("HUD/GameOver"));
        Assert.Equal(1, GameObject.Find("Weapon Effects").GetComponent<WeaponEffects>().explosions);
    }

    [Theory]
    [InlineData(40f, true, 0.4f)]
    [InlineData(39.6f, true, 0.39f)]
    [InlineData(39.4f, false, 0.39f)]
    [InlineData(120f, true, 1f)]
    public void HealthBarIsPlainFromFortyAndGlowsBelow(float health, bool plain, float fill)
    {
        Open(1);
        Mission.Health(health);
        Assert.Equal(plain, Active("HUD/PowerBar/bar_simple"));
        Assert.Equal(!plain, Active("HUD/PowerBar/bar_glow"));
        Assert.Equal(!plain, Active("HUD/HealthWarning"));
        Assert.Equal(fill, Obj("HUD/PowerBar/bar_glow").GetComponent<Image>().fillAmount, 4);
    }

    [Fact]
    public void AmmoTextIsRedrawnOnlyWhenBulletsChange()
    {
        Open(1);
        Mission.Ammo();
        Assert.Equal("30/30", Text("HUD/TxtAmmo"));
        PlayerPref.BulletLeft = 29;
        Mission.Ammo();
        Assert.Equal("29/30", Text("HUD/TxtAmmo"));
        // Changing only the reserve ammo does not redraw the label, since redraws follow changes
        // in bullets left.
        PlayerPref.Ammo = 60;
        Mission.Ammo();
        Assert.Equal("29/30", Text("HUD/TxtAmmo"));
    }

    [Fact]
    public void GrenadeUseTakesOneAndNeverGoesBelowZero()
    {
        PlayerPrefs.SetInt("TotalGarnade", 1);
        Open(1);
        Mission.usegarnade();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalGarnade"));
        // A second use with none left keeps the count at 0, and the label then shows "0" without
        // padding.
        Mission.usegarnade();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalGarnade"));
        Assert.Equal("0", Text("HUD/TxtGarnade"));
    }

    [Fact]
    public void ArmorNeedsOneStoredAndNoneActiveThenDrainsOverFifteenSeconds()
    {
        Open(1);
        // With none stored nothing starts. With two stored, the second use does nothing while
        // armor is already active, so only one is taken.
        Mission.usearmor();
        Assert.False(PlayerPref.IsPickArmor);
        PlayerPrefs.SetInt("TotalArmor", 2);
        Mission.usearmor();
        Mission.usearmor();
        Assert.Equal(1, PlayerPrefs.GetInt("TotalArmor"));
        Assert.Equal("01", Text("HUD/TxtArmor"));
        Assert.True(PlayerPref.IsStartArmor);
        Assert.True(Active("HUD/GlowArmor"));
        Assert.True(Active("HUD/ArmorPick"));
        Wait(7.5f);
        // Armor lasts 15 seconds, so its fill is about half at 7.5 s. After it ends, the glow, the
        // picked flag and the armor ad button are all off.
        Assert.InRange(Hud.ImgArmor.fillAmount, 0.45f, 0.55f);
        Wait(8f);
        Assert.False(Active("HUD/GlowArmor"));
        Assert.False(PlayerPref.IsPickArmor);
        Assert.False(Active("HUD/ArmorAds"));
    }

    [Fact]
    public void KillsAreSavedAndTheLastCompletesTheMission()
    {
        Open(1);
        Kill(1);
        Assert.Equal("1/2", Text("HUD/TxtKill"));
        // Each kill is added to the per-mission, all-missions and per-weapon totals.
        Assert.Equal(1, PlayerPrefs.GetInt("Total Enemies Kill In Mission1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Total Enemies Kills In All Missions"));
        Assert.Equal(1, PlayerPrefs.GetInt("Total Enemies Kills By Weapon Hunter"));
        Kill(2);
        // The last kill unlocks mission 2 at once, but the completion screen waits about two
        // seconds.
        Assert.Equal(2, PlayerPrefs.GetInt("Total_unlock_levels"));
        Wait(1.9f);
        Assert.False(Active("HUD/GameCompleted"));
        Wait(0.2f);
        Assert.True(Active("HUD/GameCompleted"));
        // Mission 1 completion pays 16. The game-over case with one kill pays 14 and the
        // hostage-death case with none pays 12.
        Assert.Equal("+16", Text("HUD/GameCompleted/TxtCash"));
        Assert.Contains(Text("HUD/GameCompleted/Hint"), Mission.hints);
        Assert.Equal(16, PlayerPrefs.GetInt("TotalDoller"));
        // Time stops on completion, yet the rating window still appears three seconds later.
        Assert.Equal(0f, Time.timeScale);
        Wait(3f);
        Assert.True(Active("HUD/EnjoyingWindow"));
    }

    [Fact]
    public void ExtraItemMissionCompletesOnlyWithAllItemsPicked()
    {
        Open(4);
        // All five kills only show the extra task still pending; completion also needs the two
        // items, and the check is run again once they are counted.
        Kill(5);
        Assert.True(Active("HUD/TargetTask"));
        Wait(2.1f);
        Assert.False(Active("HUD/GameCompleted"));
        PlayerPref.ExtraTask_achivement = 2;
        Mission.CheckMissionCompleteCondition();
        Assert.False(Active("HUD/ExtraTask"));
        Wait(2.1f);
        Assert.True(Active("HUD/GameCompleted"));
    }

    [Theory]
    [InlineData(1, 1, 2)]
    [InlineData(1, 4, 4)]
    [InlineData(5, 5, 5)]
    public void CompletionUnlocksTheNextMissionOnlyUpwardAndMissionFiveCaps(int mission, int unlocked, int expected)
    {
        // Offline, so the rating window that follows an online completion never appears.
        Application.internetReachability = NetworkReachability.NotReachable;
        Open(mission);
        // Set after opening, so this saved value is what completion compares against: it is only
        // raised, never lowered, and after mission 5 it stays at 5.
        PlayerPrefs.SetInt("Total_unlock_levels", unlocked);
        // MissionKills is read with a zero-based index, so mission 1 uses element 0.
        Kill(Scenes.MissionKills[mission - 1]);
        Assert.Equal(expected, PlayerPrefs.GetInt("Total_unlock_levels"));
        Wait(5f);
        Assert.False(Active("HUD/EnjoyingWindow"));
    }

    [Fact]
    public void HeadshotIsCountedAndAnimated()
    {
        Open(1);
        Mission.SaveTotalHeadShoot("HeadShot");
        Assert.Equal(1, PlayerPrefs.GetInt("Total HeadShot"));
        Assert.True(Active("HUD/HeadShot"));
    }

    [Fact]
    public void PauseShowsAdsStopsMusicAndResumeRestartsIt()
    {
        PlayerPrefs.SetInt("music", 1);
        Open(1);
        Wait(0.6f);
        // Offline, the pause panel shows its no-network bottom row. The banner appears at once and
        // one interstitial follows within 0.3 s.
        Application.internetReachability = NetworkReachability.NotReachable;
        int before = InterstitialAd.Shown;
        Mission.GPGamePause.music.Play();
        Mission.Pause();
        Assert.True(Banner("GP_Manager").Visible);
        Assert.False(Mission.GPGamePause.music.isPlaying);
        Assert.True(PlayerPref.IsGamePause);
        Assert.True(Obj("HUD/PauseMenu/Panel/BOTTOM_withoutnet").activeSelf);
        Assert.False(Obj("HUD/PauseMenu/Panel/BOTTOM").activeSelf);
        Assert.Contains(Mission.GPGamePause.hint.text, Mission.hints);
        Wait(0.3f);
        Assert.Equal(before + 1, InterstitialAd.Shown);
        // Opening settings from pause keeps time stopped.
        Mission.setting();
        Assert.Equal(0f, Time.timeScale);
        Mission.unsetting();
        // Resume restarts the music, clears the pause flag and hides the banner.
        Mission.Resume();
        Assert.True(Mission.GPGamePause.music.isPlaying);
        Assert.False(PlayerPref.IsGamePause);
        Assert.False(Banner("GP_Manager").Visible);
    }

    [Fact]
    public void GameOverShowsTheScreenPaysAndStopsTime()
    {
        Open(1);
        Kill(1);
        Mission.GameOver();
        Assert.True(Active("HUD/GameOver"));
        Assert.Equal("+14", Text("HUD/GameOver/Cash"));
        Assert.Equal(14, PlayerPrefs.GetInt("TotalDoller"));
        // Game over turns on the camera's colour-correction effect.
        Assert.True(GameObject.Find("Main Camera").GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void ReplayHomeAndNextMissionLoadTheirLevels()
    {
        Open(1);
        GP_manager first = Mission;
        first.Replay();
        Host.Frame(1f / 30f);
        Assert.Equal(1, Application.loadedLevel);
        // Replay reloads the same level with a new manager, so Mission must be read again.
        Assert.NotSame(first, Mission);
        Kill(2);
        Wait(2.1f);
        // Already at 4, so finishing mission 1 does not lower it. NextMission opens mission 2 with
        // time restored and its enemy count and name set.
        PlayerPrefs.SetInt("Total_unlock_levels", 4);
        Mission.NextMission();
        Host.Frame(1f / 30f);
        Assert.Equal(4, PlayerPrefs.GetInt("Total_unlock_levels"));
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(3, PlayerPref.TotalEnemy);
        Assert.Equal("Harbour", PlayerPref.MissionName);
        // The HUD needs one more frame before it shows the new mission's counter.
        Host.Frame(1f / 30f);
        Assert.Equal("0/3", Text("HUD/TxtKill"));
        Wait(1f);
        Mission.Home();
        Host.Frame(1f / 30f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(PlayerPrefs.GetFloat("Total Time Played") > 3f);
    }

    [Fact]
    public void AMissionsTimeIsAddedOnceWhicheverWayThePlayerLeaves()
    {
        Open(1);
        Wait(10f);
        Kill(2);
        Wait(3f);
        Mission.Home();
        Host.Frame(1f / 30f);
        // Play time is added once per mission. It stops growing when completion stops time, so 10
        // s plus about 2 s gives about 12 s even after the extra 3 s wait; the second run adds its
        // 5 s once, though both GameOver and Replay follow.
        Assert.InRange(PlayerPrefs.GetFloat("Total Time Played"), 12f, 12.5f);
        Open(1);
        Wait(5f);
        Mission.GameOver();
        Mission.Replay();
        Assert.InRange(PlayerPrefs.GetFloat("Total Time Played"), 17f, 17.5f);
    }

    [Fact]
    public void ScopeHidesControlsAndMovesTheGunToTheScopeLayer()
    {
        Open(1);
        Mission.Zoom_in1();
        Assert.False(Active("HUD/Controls/Jump"));
        // Zooming sets a field of view of 25 and hides the controls. The scope image appears after
        // more than one frame but within 0.3 s, and the scope object is moved to layer 22.
        Assert.Equal(25, PlayerPref.Fov);
        Assert.True(PlayerPref.IsZoom);
        Host.Frame(1f / 30f);
        Assert.False(Active("HUD/ScopeImage"));
        Wait(0.3f);
        Assert.True(Active("HUD/ScopeImage"));
        Assert.Equal(22, Obj("FPS Player/Gun/Scope").layer);
        Mission.Zoom_out();
        Host.Frame(1f / 30f);
        Assert.False(Active("HUD/ScopeImage"));
        Assert.True(Active("HUD/Controls/Jump"));
        // Zooming out puts the barrel on layer 8 and resets the weapon camera to 90.
        Assert.Equal(8, Obj("FPS Player/Gun/Barrel").layer);
        Assert.Equal(90f, Mission.GPZoom.WeaponCamera.fieldOfView);
        // Moving the zoom slider writes its value straight into the shared field of view.
        Mission.GPZoom.ZoomSlider.value = 40f;
        Assert.Equal(40, PlayerPref.Fov);
    }

    [Fact]
    public void CrosshairShowsHidesAndChangesColour()
    {
        Open(1);
        Mission.CrossHairShow();
        Assert.True(Active("HUD/CrossHair"));
        Mission.CrossHairColer_red();
        Assert.True(Obj("HUD/CrossHair").GetComponent<Image>().color == Color.red);
        Mission.CrossHairColer_white();
        Assert.True(Obj("HUD/CrossHair").GetComponent<Image>().color == Color.white);
        Mission.CrossHairHide();
        Assert.False(Active("HUD/CrossHair"));
    }

    [Fact]
    public void RateUsOpensTheStorePageAndClosesTheWindow()
    {
        Open(1);
        Kill(2);
        Wait(5f);
        Mission.RateUs("ignored");
        // Rating marks the game as rated, opens the store page built from the bundle identifier
        // and closes the window.
        Assert.Equal(1, PlayerPrefs.GetInt("IsRate"));
        Assert.Equal("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier, Application.openedURLs[0]);
        Assert.False(Active("HUD/EnjoyingWindow"));
    }

    [Fact]
    public void HudRefreshAndPickUpAnimations()
    {
        Open(1);
        PlayerPref.TotalDoller = 50;
        PlayerPref.TotalArmor = 3;
        // Reset redraws cash and armor from the shared fields.
        Mission.Reset();
        Assert.Equal("50", Text("HUD/TxtCash"));
        Assert.Equal("03", Text("HUD/TxtArmor"));
        Mission.healthTextanimate();
        Mission.magzinefullanimation();
        Assert.True(Active("HUD/HealthFull"));
        Assert.True(Active("HUD/Magazine"));
    }

    [Theory]
    [InlineData("Playmode_Health")]
    [InlineData("Playmode_Bullet")]
    [InlineData("Playmode_Grenade")]
    [InlineData("Playmode_Armor")]
    public void RewardedVideoInAMissionGrantsItsBonus(string type)
    {
        Open(1);
        Mission.Health(20f);
        PlayerPref.BulletLeft = 3;
        Wait(1.1f);
        Ads("GP_Manager").ShowVedioAds(type);
        Assert.Equal(type == "Playmode_Health", PlayerPref.Health == 100 && Active("HUD/HealthFull"));
        Assert.Equal(type == "Playmode_Bullet", Text("HUD/TxtAmmo") == "30/30" && Active("HUD/Magazine"));
        Assert.Equal(type == "Playmode_Grenade", PlayerPrefs.GetInt("TotalGarnade") == 1 && Active("HUD/FreeGrenade"));
        Assert.Equal(type == "Playmode_Armor", Text("HUD/TxtArmor") == "1" && !Active("HUD/ArmorAds"));
    }

    [Fact]
    public void RewardedVideoInAMissionGrantsEachTimeAfterOneInTheMenu()
    {
        Load(0);
        Wait(1.1f);
        Ads("MM_Manager").ShowVedioAds("Cash");
        Open(1);
        Wait(1.1f);
        Ads("GP_Manager").ShowVedioAds("Playmode_Grenade");
        Ads("GP_Manager").ShowVedioAds("Playmode_Grenade");
        // Both in-mission videos pay after one has been shown in the menu, giving two grenades.
        Assert.Equal(2, PlayerPrefs.GetInt("TotalGarnade"));
    }

    [Fact]
    public void RewardedVideoGrantsNothingOnceTheGameIsOver()
    {
        Open(1);
        Wait(1.1f);
        // After game over the in-mission video grants nothing.
        Mission.GameOver();
        Ads("GP_Manager").ShowVedioAds("Playmode_Grenade");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalGarnade"));
    }

    [Fact]
    public void SecondKillFreesTheHostageWhoRunsToItsTargetAndStops()
    {
        Open(2);
        Kill(1);
        Wait(1f);
        // The hostage stays at x = 0 after the first kill. The second kill makes it run, reach x
        // between 9 and 10 within four seconds and stay there idle.
        Assert.Equal(0f, GameObject.Find("Hostage").transform.position.x);
        Kill(2);
        Host.Frame(1f / 30f);
        Assert.True(HostageAnimator.GetCurrentAnimatorStateInfo(0).IsName("Run"));
        Wait(4f);
        Assert.InRange(GameObject.Find("Hostage").transform.position.x, 9f, 10f);
        Assert.True(HostageAnimator.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
        Wait(2f);
        Assert.InRange(GameObject.Find("Hostage").transform.position.x, 9f, 10f);
    }

    [Fact]
    public void HostageDeathEndsTheGameOnceAndRemovesIt()
    {
        Open(1);
        Hostage hostage = GameObject.Find("Hostage").GetComponent<Hostage>();
        hostage.Die();
        // A second Die call changes nothing: the game ends once, paying 12, about two seconds
        // later.
        hostage.Die();
        Assert.True(HostageAnimator.GetCurrentAnimatorStateInfo(0).IsName("Death"));
        Wait(1.9f);
        Assert.False(Active("HUD/GameOver"));
        Wait(0.2f);
        Assert.True(Active("HUD/GameOver"));
        Assert.Equal(12, PlayerPrefs.GetInt("TotalDoller"));
        // Time is restarted by hand because game over stopped it, and the hostage removal waits on
        // scaled time.
        Time.timeScale = 1f;
        Wait(8f);
        Assert.Null(GameObject.Find("Hostage"));
        Assert.Equal(12, PlayerPrefs.GetInt("TotalDoller"));
    }

    [Fact]
    public void IntroShowsTitleAndSkipThenTheSimpleInfoAndGoes()
    {
        Open(1);
        Info info = GameObject.Find("Info").GetComponent<Info>();
        // The intro turns off automatic GUI animation and registers its canvas for raycasts.
        Assert.False(GUIAnimSystem.Instance.m_AutoAnimation);
        Assert.Contains(info.m_Canvas, GUIAnimSystem.Instance.raycastCanvases);
        info.newsd();
        Assert.True(info.music.isPlaying);
        Assert.True(Active("Info/Title/Task"));
        Assert.True(Active("Info/Skip"));
        // The simple info appears 20 seconds after newsd, and the Info object is gone a second
        // after that.
        Wait(19.9f);
        Assert.False(Active("Info/MissionInfoSimple"));
        Wait(0.2f);
        Assert.True(Active("Info/MissionInfoSimple"));
        Wait(1f);
        Assert.Null(GameObject.Find("Info"));
    }

    [Fact]
    public void SkippedIntroNeverShowsTheSimpleInfo()
    {
        Open(1);
        Info info = GameObject.Find("Info").GetComponent<Info>();
        info.newsd();
        // Skipping ends the intro before the 20 s mark, so the simple info never appears.
        info.skipinfo();
        Wait(20.5f);
        Assert.False(Active("Info/MissionInfoSimple"));
    }
}
