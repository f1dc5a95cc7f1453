// The engine's part: the menu and mission scenes built in code, as the scene files would hold them
// (objects, names and inspector fields that the scripts read), with sample data and blank art.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The three arrays run in parallel, one entry per mission at index mission number minus one.
    /// Their length of five sets how many mission levels Register adds and how many Level entries
    /// the menu builds.
    /// </summary>
    public static readonly string[] MissionNames = { "Rooftop", "Harbour", "Warehouse", "Bridge", "Compound" };
    public static readonly string[] MissionTasks = { "Kill 2 guards", "Kill 3 snipers", "Kill 4 smugglers", "Kill 5 guards and defuse 2 bombs", "Kill 6 guards" };
    public static readonly int[] MissionKills = { 2, 3, 4, 5, 6 };

    /// <summary>Registers level 0 "Menu" and one level a mission, as the build settings list them.</summary>
    public static void Register()
    {
        // BuildMenu is handed over as a delegate rather than run here, so Register itself makes no
        // objects.
        Host.RegisterLevel(0, "Menu", BuildMenu);
        for (int i = 1; i <= MissionNames.Length; i++)
        {
            // A fresh copy on each pass is needed because a for loop shares one variable across
            // passes. Capturing i directly would leave every lambda seeing 6 after the loop, and
            // BuildMission(6) would read MissionNames[5], past the end.
            int n = i;
            // Levels 1 to 5 are named Mission1 to Mission5, so level n builds mission n and reads
            // entry n - 1 of the arrays.
            Host.RegisterLevel(n, "Mission" + n, () => BuildMission(n));
        }
    }

    /// <summary>
    /// The object is parented before its active flag is set. With a null parent it becomes a scene
    /// root, which is where Program's SetActive and Show start their searches by name.
    /// </summary>
    private static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each component gets its own new object named after it, so a name such as Slider or Range
    /// stands for exactly one part.
    /// </summary>
    private static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// A label's text defaults to empty, which Program's Show prints as Text with empty quotes.
    /// </summary>
    private static Text Label(string name, GameObject parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>An animated element, hidden until it moves in, with its caption.</summary>
    private static GAui Anim(string name, GameObject parent, string caption)
    {
        // The caption Text goes on the element's own object, not on a child. Add makes that object
        // inactive, so Program's Show lists nothing for it until MoveIn runs.
        GAui a = Add<GAui>(name, parent, false);
        a.gameObject.AddComponent<Text>().text = caption;
        return a;
    }

    /// <summary>A panel holding one inactive child for each name.</summary>
    private static GameObject Panel(string name, GameObject parent, params string[] children)
    {
        // The layout is three levels deep: the outer object starts off, an always-on inner object
        // named Panel holds the children, and each child starts off with an Image. Callers reach
        // children through FindChild("Panel"), as done below for ADS and the upgrade sliders.
        GameObject p = Obj(name, parent, false);
        GameObject inner = Obj("Panel", p);
        foreach (string c in children) Obj(c, inner, false).AddComponent<Image>();
        return p;
    }

    private static AllMissionInfo MissionInfo()
    {
        // Both scenes call this, so each scene gets its own AllMissionInfo root. Its fields point
        // at the same static arrays rather than copies, so changing one element changes it for
        // every scene.
        AllMissionInfo info = Add<AllMissionInfo>("AllMissionInfo", null);
        info.MissionName = MissionNames;
        info.MissionTask = MissionTasks;
        info.TotalKillInMission = MissionKills;
        return info;
    }

    private static Admob_Ads Ads(GameObject manager, GameObject canvas)
    {
        // Admob_Ads goes on the given manager object, while its reward panel is hidden under the
        // given canvas or HUD. Inside the panel, RewardAds is active and the four reward items
        // start off.
        Admob_Ads ads = manager.AddComponent<Admob_Ads>();
        ads.RewardAds_panal = Obj("RewardPanel", canvas, false);
        ads.RewardAds = Obj("RewardAds", ads.RewardAds_panal);
        Label("RewardText", ads.RewardAds);
        foreach (string item in new[] { "grenade", "armor", "medal", "cash" }) Obj(item, ads.RewardAds, false);
        return ads;
    }

    public static void BuildMenu()
    {
        AllMissionInfo info = MissionInfo();
        GameObject manager = Obj("MM_Manager", null);
        GameObject canvas = Obj("Canvas", null);
        MM_manager mm = manager.AddComponent<MM_manager>();
        Ads(manager, canvas);
        MM_Animation anim = manager.AddComponent<MM_Animation>();
        anim.QuestMedal = Anim("QuestMedalAnim", canvas, "+MEDAL");
        anim.ShopCash = Anim("ShopCashAnim", canvas, "-CASH");
        anim.ShopMedal = Anim("ShopMedalAnim", canvas, "-MEDAL");
        mm.counting = Add<AudioSource>("Counting", manager);
        // Dark is an opaque grey at 30 percent brightness, and LowAlpha is white at 30 percent
        // opacity.
        mm.ColorDark = new Color(0.3f, 0.3f, 0.3f, 1f);
        mm.ColorLowAlpha = new Color(1f, 1f, 1f, 0.3f);

        GameObject menu = Obj("Menu", canvas);
        mm.OBMenu = new MM_manager.Menu { TxtCash = Label("TxtCash", menu), TxtMedal = Label("TxtMedal", menu) };
        // There are four star sprites, Star0 to Star3, so an index from 0 to 3 picks one of them.
        mm.OBLevelselection = new MM_manager.LevelSelection { info = info, Star = new[] { new Sprite { name = "Star0" }, new Sprite { name = "Star1" }, new Sprite { name = "Star2" }, new Sprite { name = "Star3" } } };
        mm.OBLevelselection.LevelSelectionO = new GameObject[MissionNames.Length];
        for (int i = 0; i < MissionNames.Length; i++)
        {
            // Entry i is named Level(i + 1): index 0 is Level1, the Rooftop mission, and all of
            // its children start active.
            GameObject level = Obj("Level" + (i + 1), menu);
            Label("LevelName", level);
            Label("TargetTask", level);
            Add<Slider>("Slider", level);
            Obj("Lock", level);
            Add<Image>("Stars", level);
            mm.OBLevelselection.LevelSelectionO[i] = level;
        }

        GameObject quest = Obj("Quest", canvas);
        mm.OBQuest = new MM_manager.Quest { TxtCash = Label("TxtCash", quest), TxtMedal = Label("TxtMedal", quest) };
        mm.TextTotalQuest = Label("TotalQuest", quest);
        // Each quest's sliders hold its number and five times that number as its price: Quest2
        // gets 2 and 10.
        for (int q = 1; q <= 3; q++)
        {
            GameObject item = Obj("Quest" + q, quest);
            Add<Slider>("No", item).value = q;
            Add<Slider>("Price", item).value = 5 * q;
        }
        GameObject score = Obj("Score", canvas);
        mm.OBScore = new MM_manager.Score
        {
            TxtKill = Label("TxtKill", score), TxtHeadshot = Label("TxtHeadshot", score), TxtMedal = Label("TxtMedal", score),
            TxtCash = Label("TxtCash", score), TxtTotalTime = Label("TxtTotalTime", score)
        };
        GameObject store = Obj("Store", canvas);
        mm.OBStore = new MM_manager.Store { TxtCash = Label("TxtCash", store), TxtMedal = Label("TxtMedal", store) };

        // The shop starts hidden and is also the menu's Gun_modal, so both fields refer to one
        // object.
        GameObject shop = Obj("Shop", canvas, false);
        mm.OBMenu.Gun_modal = shop;
        MM_manager.Weapon w = new MM_manager.Weapon();
        mm.OBWeapon = w;
        // The per-gun arrays hold four entries each, and index 0 to 3 matches Gun0 to Gun3. Each
        // upgraded stat is above its base value; for example, Longshot's range goes from 70 to
        // 100.
        w.GunName = new[] { "Hunter", "Marksman", "Longshot", "Ranger" };
        w.range = new[] { 50, 60, 70, 55 };
        w.damage = new[] { 40, 55, 65, 60 };
        w.accuracy = new[] { 45, 50, 75, 70 };
        w.upgRange = new[] { 80, 90, 100, 85 };
        w.upgDamage = new[] { 70, 85, 95, 90 };
        w.upgAccuracy = new[] { 75, 80, 99, 90 };
        w.GunPrice = new[] { 0, 0, 200, 150 };
        w.IsBuyedByDoller = new[] { true, true, true, false };
        // These two price lists have five entries, as many as the UpgradeLevel objects made below,
        // not four like the guns.
        w.upgradePrice = new[] { 100, 200, 300, 400, 500 };
        w.OtherItemPrice = new[] { 10, 20, 30, 40, 50 };
        w.Gun = new GameObject[4];
        w.GunPanel = new GameObject[4];
        // Each gun has a hidden model and an active panel. The panel's lock, primary, secondary
        // and price children all start off, and the price text lives on a Text child of price.
        for (int g = 0; g < 4; g++)
        {
            w.Gun[g] = Obj("Gun" + g, shop, false);
            GameObject panel = Obj("GunPanel" + g, shop);
            foreach (string child in new[] { "lock", "primary", "secondary" }) Obj(child, panel, false);
            Label("Text", Obj("price", panel, false));
            w.GunPanel[g] = panel;
        }
        // The six stat sliders share the Sliders container, which is also stored as CSliders.
        GameObject sliders = Obj("Sliders", shop);
        w.CSliders = sliders;
        w.slRange = Add<Slider>("Range", sliders);
        w.slDamage = Add<Slider>("Damage", sliders);
        w.slAccuracy = Add<Slider>("Accuracy", sliders);
        w.slUpgRange = Add<Slider>("UpgRange", sliders);
        w.slUpgDamage = Add<Slider>("UpgDamage", sliders);
        w.slUpgAccuracy = Add<Slider>("UpgAccuracy", sliders);
        w.TxtTotalDaller = Label("TxtTotalDaller", shop);
        w.TxtTotalMedal = Label("TxtTotalMedal", shop);
        w.TxtTotalGarnade = Label("TxtTotalGarnade", shop);
        w.TxtTotalArmor = Label("TxtTotalArmor", shop);
        w.TxtGunName = Label("TxtGunName", shop);
        // The buy box starts hidden, but the price labels and currency icons inside it are active,
        // so they appear in Program's Show once Buy is switched on.
        w.Buy = Obj("Buy", shop, false);
        w.txtCDollerBuy = Label("Price", w.Buy);
        w.TxtCMedalUpgrade = Label("MedalPrice", w.Buy);
        w.CDoller = Obj("Dollar", w.Buy);
        w.CMedal = Obj("Medal", w.Buy);
        w.upgrade = Obj("Upgrade", shop, false);
        w.CTxtupgradePrice = Label("Price", w.upgrade);
        w.ItemUpgrade = Obj("ItemUpgrade", shop, false);
        Label("price", w.ItemUpgrade);
        w.primary = Add<Image>("Primary", shop).gameObject;
        w.secondary = Add<Image>("Secondary", shop).gameObject;
        w.Select_Pr_Sec = new Sprite { name = "Selected" };
        w.UnSelect_Pr_Sec = new Sprite { name = "Unselected" };
        // Five upgrade level markers, UpgradeLevel0 to UpgradeLevel4, all start hidden.
        w.CUpdrage = new GameObject[5];
        for (int l = 0; l < 5; l++) w.CUpdrage[l] = Obj("UpgradeLevel" + l, shop, false);
        w.CGarnade = Obj("GrenadeModel", shop, false);
        w.CArmor = Obj("ArmorModel", shop, false);
        w.BtnOtherItem = Obj("BtnOtherItem", shop, false);
        w.BtnGuns = Obj("BtnGuns", shop);
        // Each of the four shortfalls has a plain child and a _withoutnet child, eight in all, and
        // all of them start hidden inside the panel.
        string[] lack = { "Cash", "Medal", "Grenade", "Armor", "Cash_withoutnet", "Medal_withoutnet", "Grenade_withoutnet", "Armor_withoutnet" };
        w.LOfMondy = Panel("LackOfMoney", canvas, lack);
        w.SWantoBuyGun = Panel("WantToBuyGun", canvas, "ADS");
        // FindChild walks the Panel layout: outer object, inner Panel, then ADS. Unlike the other
        // panel children, this one gets a Button, is switched on, and gains an icon Image child,
        // while the outer panel still keeps it hidden.
        Button ads = w.SWantoBuyGun.transform.FindChild("Panel").FindChild("ADS").gameObject.AddComponent<Button>();
        ads.gameObject.SetActive(true);
        Add<Image>("icon", ads.gameObject);
        w.SWantoBuyOtherItem = Panel("WantToBuyItem", canvas, "Grenade", "Armor", "Grenade_withoutnet", "Armor_withoutnet");
        w.SWantoUpgradeGun = Panel("WantToUpgradeGun", canvas);
        // This panel has no named children. Its inner Panel instead holds nine sliders: Range,
        // Damage and Accuracy, each in a plain, an Upg and a Plus form.
        GameObject before = w.SWantoUpgradeGun.transform.FindChild("Panel").gameObject;
        w.slBRange = Add<Slider>("Range", before);
        w.slBDamage = Add<Slider>("Damage", before);
        w.slBAccuracy = Add<Slider>("Accuracy", before);
        w.slBUpgRange = Add<Slider>("UpgRange", before);
        w.slBUpgDamage = Add<Slider>("UpgDamage", before);
        w.slBUpgAccuracy = Add<Slider>("UpgAccuracy", before);
        w.slBPlusRange = Add<Slider>("PlusRange", before);
        w.slBPlusDamage = Add<Slider>("PlusDamage", before);
        w.slBPlusAccuracy = Add<Slider>("PlusAccuracy", before);
        w.SWantoUpgradeItem = Panel("WantToUpgradeItem", canvas, "ADS", "ADS_withoutnet");
    }

    public static void BuildMission(int n)
    {
        // GP_Manager comes first, so that its Start runs before the hostage's.
        GameObject manager = Obj("GP_Manager", null);
        // GP_manager, Admob_Ads, ExtraItemADs, GP_animation and Target all share the GP_Manager
        // object. ExtraItemADs finds GP_manager with GetComponent, so the two must stay together.
        GP_manager gp = manager.AddComponent<GP_manager>();
        GameObject hud = Obj("HUD", null);
        Ads(manager, hud);
        ExtraItemADs extra = manager.AddComponent<ExtraItemADs>();
        GP_animation anim = manager.AddComponent<GP_animation>();
        Target target = manager.AddComponent<Target>();
        AllMissionInfo info = MissionInfo();
        gp.is_apply_change = true;
        gp.hints = new[] { "Aim for the head.", "Breathe out before you fire.", "Watch the clock." };
        // Only mission 4, Bridge, whose task adds defusing 2 bombs, gets the extra-item settings:
        // two items with a time of 2. Every other mission keeps the defaults.
        gp.GPMissionInfo = n == 4
            ? new GP_manager.GP_MissionInfo { IsExtraItemPick = true, TotalExtraItemPick = 2, TotalExtraItemTime = 2 }
            : new GP_manager.GP_MissionInfo();

        GameObject player = Obj("FPS Player", null);
        FPSPlayer fps = player.AddComponent<FPSPlayer>();
        fps.WeaponEffectsComponent = Add<WeaponEffects>("Weapon Effects", player);
        GameObject camera = Obj("Main Camera", null);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraControl>().playerObj = player;
        // The colour-correction effect is added disabled, so Show lists it as
        // ColorCorrectionCurves off.
        camera.AddComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = false;
        GameObject gun = Obj("Gun", player);
        // The gun, its barrel and its hidden scope all go on layer 8, which Show prints as layer
        // 8. Objects left on layer 0 print no layer.
        gun.layer = 8;
        Obj("Barrel", gun).layer = 8;
        Obj("Scope", gun, false).layer = 8;
        // The FPS kit's weapon code hands on the gun drawn at the start and its magazine.
        PlayerPref.CurrentGun = gun;
        // The magazine starts full, 30 of 30. The bullet reward in ExtraItemADs later refills
        // BulletLeft to Ammo.
        PlayerPref.CurrentWeaponName = "Hunter";
        PlayerPref.Ammo = 30;
        PlayerPref.BulletLeft = 30;

        GP_manager.GP_MainC main = new GP_manager.GP_MainC();
        gp.GPMain = main;
        main.TxtCash = Label("TxtCash", hud);
        main.TxtMedal = Label("TxtMedal", hud);
        main.TxtTime = Label("TxtTime", hud);
        main.TxtKill = Label("TxtKill", hud);
        main.TxtAmmo = Label("TxtAmmo", hud);
        main.TxtGarnade = Label("TxtGarnade", hud);
        main.TxtArmor = Label("TxtArmor", hud);
        main.ImgArmor = Add<Image>("ImgArmor", hud);
        main.crossHair1 = Add<Image>("CrossHair", hud).gameObject;
        main.crossCentre = Add<Image>("CrossCentre", hud).gameObject;
        main.Menu = Obj("Controls", hud);
        main.Minimap = Obj("Minimap", hud);
        main.FPSMenu = Obj("FPSMenu", hud);
        main.GlowArmor = Obj("GlowArmor", hud, false);
        main.ArmorAds = Obj("ArmorAds", hud, false);
        // healthanimation holds the GAui's object, which Anim made inactive, so the warning starts
        // hidden.
        main.healthanimation = Anim("HealthWarning", hud, "LOW HEALTH").gameObject;
        main.powerbar = Obj("PowerBar", hud);
        // PowerBar is the Image on powerbar itself. Of its two bar children, the glow starts
        // hidden.
        main.PowerBar = main.powerbar.AddComponent<Image>();
        Add<Image>("bar_simple", main.powerbar);
        Add<Image>("bar_glow", main.powerbar, false);

        // The pause, jump, grenade, fire and move controls sit under Controls, so switching
        // main.Menu off hides them all. The weapon camera is a child of the player.
        gp.GPZoom = new GP_manager.Zoom
        {
            Zoomimage = Obj("ScopeImage", hud, false), MainMenu = Obj("PauseButton", main.Menu), Jump = Obj("Jump", main.Menu),
            garnade = Obj("GrenadeButton", main.Menu), Gun = Obj("FireButton", main.Menu), MoveInput = Obj("MoveInput", main.Menu),
            ZoomSlider = Add<Slider>("ZoomSlider", hud), WeaponCamera = Add<Camera>("Weapon Camera", player)
        };

        GameObject pause = Obj("PauseMenu", hud, false);
        main.Pause = pause;
        // Both BOTTOM variants start hidden under the pause panel, one plain and one _withoutnet.
        GameObject panel = Obj("Panel", pause);
        Obj("BOTTOM", panel, false);
        Obj("BOTTOM_withoutnet", panel, false);
        gp.GPGamePause = new GP_manager.GP_GamePause { Pause = pause, hint = Label("Hint", panel), music = Add<AudioSource>("Music", manager) };
        // The mission's music plays on awake; the scripts only pause and resume it.
        gp.GPGamePause.music.Play();
        // The completed and game-over screens start hidden, and each has its own cash, quest and
        // hint labels.
        GameObject done = Obj("GameCompleted", hud, false);
        gp.GPGameCompleted = new GP_manager.GP_GameComplete { Gamecompleted = done, TxtCash = Label("TxtCash", done), TxtQuest = Label("TxtQuest", done), Hint = Label("Hint", done) };
        GameObject over = Obj("GameOver", hud, false);
        gp.GPGameOver = new GP_manager.GP_GameOver { GameOver = over, Cash = Label("Cash", over), Quest = Label("Quest", over), Hint = Label("Hint", over) };

        extra.FreeGrenade = Anim("FreeGrenade", hud, "GRENADE +1");
        extra.ArmorPick = Anim("ArmorPick", hud, "ARMOR ON");
        extra.HeadShoot = Anim("HeadShot", hud, "HEADSHOT");
        extra.HealthFull = Anim("HealthFull", hud, "HEALTH FULL");
        extra.Magzine = Anim("Magazine", hud, "MAGAZINE FULL");
        extra.EnjoyingWindow = Anim("EnjoyingWindow", hud, "ENJOYING THE GAME?");
        // RateusWindow is the same element as EnjoyingWindow, so moving either one out hides that
        // single window.
        extra.RateusWindow = extra.EnjoyingWindow;
        anim.ExtraTaskComplete = Anim("ExtraTask", hud, "DEFUSE THE BOMBS");
        // Anim left the prompt inactive. This line turns it on at once for mission 4 and keeps it
        // off in every other mission.
        anim.ExtraTaskComplete.gameObject.SetActive(gp.GPMissionInfo.IsExtraItemPick);
        anim.TargetTaskText = Anim("TargetTask", hud, MissionTasks[n - 1]);

        GameObject rescue = Obj("Rescue Point", null);
        // The rescue point sits at (10, 0, 0), so Show prints its position, while the hostage,
        // left at the origin, prints none.
        rescue.transform.position = new Vector3(10f, 0f, 0f);
        GameObject hostageObj = Obj("Hostage", null);
        hostageObj.AddComponent<NavMeshAgent>();
        hostageObj.AddComponent<Animator>();
        Hostage hostage = hostageObj.AddComponent<Hostage>();
        hostage.Target = rescue.transform;
        hostage.Player = player.transform;
        // Target.checkClearArea passes on to this hostage's Rescue_hostage, so this link must be
        // set before that call.
        target.hostage = hostage;

        // The intro is built inactive and switched on only at the end, once its Canvas, title,
        // skip, music and info fields are all set.
        GameObject intro = Obj("Info", null, false);
        Info i = intro.AddComponent<Info>();
        i.m_Canvas = intro.AddComponent<Canvas>();
        i.title = Anim("Title", intro, MissionNames[n - 1]);
        // The task label is a child of the title, so moving the title in with its children shows
        // the task as well.
        Label("Task", i.title.gameObject, MissionTasks[n - 1]);
        i.skip = Anim("Skip", intro, "SKIP");
        i.music = Add<AudioSource>("IntroMusic", intro);
        i.Missioninfosimple = Label("MissionInfoSimple", intro, MissionTasks[n - 1]).gameObject;
        // The plain mission-info label is hidden again right after Label made it active.
        i.Missioninfosimple.SetActive(false);
        intro.SetActive(true);
    }
}
