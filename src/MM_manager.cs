/*
 * Runs the main menu of a Unity game. On Start it loads saved progress from PlayerPrefs, fills the
 * level list and shows the cash and medal totals; its public methods then serve UI buttons for the
 * weapon shop, item purchases, upgrades, mission launch, the score view, sharing and ads. Each
 * purchase takes two steps: a check method (Buy_Gun, Buy_OtherItem, WeaponUpgrade, ItemUpgrade)
 * opens either a confirmation panel or an out-of-money panel, and a Yes method then deducts the
 * price and saves the balance. State is shared through the static Gun_Num, the item-type strings
 * set by openOtherItem, the plus_* fields filled by WeaponUpgrade, and the static PlayerPref
 * copies of the saved totals. Open_Waapon must run before the selection and upgrade methods,
 * because it builds the per-gun marker arrays and sets CurrentGun and CurrentUpgradeGun_Level.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using GUIAnimator;
using UnityEngine.Advertisements;
using SSAA;
// Main menu manager
public class MM_manager : MonoBehaviour
{

    /// <summary>
    /// Number of levels the player may open, read from "Total_unlock_levels". The level at
    /// zero-based index i is unlocked while i is below this value.
    /// </summary>
    private int total_level_unlock;
    // create inspector
    [HeaderAttribute("Menu")]
    public Menu OBMenu;
    [HeaderAttribute("Mission")]
    public LevelSelection OBLevelselection;
    [HeaderAttribute("Weapon")]
    public Weapon OBWeapon;
    [HeaderAttribute("QUEST")]
    public Quest OBQuest;
    [HeaderAttribute("SCORE")]
    public Score OBScore;
    [HeaderAttribute("STORE")]
    public Store OBStore;
    [HeaderAttribute("Turorial")]
    public Tutorial OBTutorial;

    /// <summary>
    /// Stat bonuses that WeaponUpgrade computes for the gun on display. Only YesUpdrage writes them
    /// to PlayerPrefs, so the two must be called in that order for the same Gun_Num.
    /// </summary>
    private int plus_range;
    private int plus_demage;
    private int plus_accuracy;
    /// <summary>
    /// Set true when the gun being examined has a nonzero "IsGunBuyed" entry, and false when that
    /// entry is 0 or missing.
    /// </summary>
    private bool IsGunBuyed;
    /// <summary>
    /// The gun model currently shown. Each switch deactivates the old model before activating the
    /// new one, so Open_Waapon or BWeapon must assign it before SelectGun, openOtherItem,
    /// ShoptoMenu or ShoptoStores run.
    /// </summary>
    private GameObject CurrentGun;
    /// <summary>
    /// The active upgrade-level indicator from OBWeapon.CUpdrage. It is kept so the next level
    /// change can hide it, which requires Open_Waapon to have set it first.
    /// </summary>
    private GameObject CurrentUpgradeGun_Level;
    /// <summary>
    /// Child objects of OBWeapon.GunPanel, where index i matches gun number i. Open_Waapon builds
    /// them, and the purchase and primary/secondary methods use them to toggle the lock, price and
    /// marker objects.
    /// </summary>
    private GameObject[] WLock;
    private GameObject[] WPrimary;
    private GameObject[] WSeconary;
    private GameObject[] WPrice;
    private GameObject[] WTextPrice;
    // create inspector
    void Start()
    {
        
        // Sets the global listener volume to full each time the menu scene starts.
        AudioListener.volume = 1;
        // A mission that ended leaves IsGameOver set, which would keep the menu's rewarded videos away.
        PlayerPref.IsGameOver = false;
        // Writes the tutorial-complete key on every menu load, so the key check near the end of
        // Open_Waapon finds it present from then on.
        PlayerPrefs.SetInt("TutotialComplete", 1);
        // Holds one slider per level entry. The loop below fills it, and OpenLevel later passes
        // the chosen slider to PlayerPref.Menu_Loading.
        OBLevelselection.LoadingSlder = new Slider[OBLevelselection.LevelSelectionO.Length];
        
        // On first run, only the first level starts unlocked.
        if (!PlayerPrefs.HasKey("Total_unlock_levels"))
        {
            PlayerPrefs.SetInt("Total_unlock_levels", 1);
        }
        total_level_unlock = PlayerPrefs.GetInt("Total_unlock_levels");
        // Walks the level entries by index. info.MissionName and info.MissionTask must have at
        // least as many entries as LevelSelectionO, or the lookups throw.
        for (int i = 0; i < OBLevelselection.LevelSelectionO.Length; i++)
        {
            // The lookups by name ("LevelName", "TargetTask", "Slider", "Lock", "Stars") require
            // every level entry to have children with exactly these names.
            OBLevelselection.LevelSelectionO[i].transform.FindChild("LevelName").GetComponent<Text>().text = OBLevelselection.info.MissionName[i];
            OBLevelselection.LevelSelectionO[i].transform.FindChild("TargetTask").GetComponent<Text>().text = OBLevelselection.info.MissionTask[i];

            OBLevelselection.LoadingSlder[i] = OBLevelselection.LevelSelectionO[i].transform.FindChild("Slider").GetComponent<Slider>();
            // Each loading bar stays hidden until OpenLevel shows the one for the chosen level.
            OBLevelselection.LoadingSlder[i].gameObject.SetActive(false);
            // Seeds a star count for any level that has none saved, so the sprite lookup below
            // always has a stored value to read.
            if (!PlayerPrefs.HasKey("Star "+ i))
            {
               PlayerPrefs.SetInt("Star " + i, UnityEngine.Random.Range(2, 3));
            }

            // Example: with total_level_unlock at 3, indices 0, 1 and 2 show their saved stars
            // with the lock hidden. Index 3 onward shows the lock and Star[0].
            if (i >= total_level_unlock)
            {
                OBLevelselection.LevelSelectionO[i].transform.FindChild("Lock").gameObject.SetActive(true);
                OBLevelselection.LevelSelectionO[i].transform.FindChild("Stars").GetComponent<Image>().sprite = OBLevelselection.Star[0];
            }
            else
            {
                // The saved star count is used directly as an index into OBLevelselection.Star, so
                // that array needs an entry for every count that can be stored.
                OBLevelselection.LevelSelectionO[i].transform.FindChild("Stars").GetComponent<Image>().sprite = OBLevelselection.Star[PlayerPrefs.GetInt("Star " + i)];
                OBLevelselection.LevelSelectionO[i].transform.FindChild("Lock").gameObject.SetActive(false);
            }
            
        }

        // Marks gun 0 as owned on every load; defaultvaluesset below also marks gun 1.
        PlayerPrefs.SetInt("IsGunBuyed" + 0, 1);
        // Copies the saved totals into the static PlayerPref fields, which the display code and
        // ResetDoler read.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

        defaultvaluesset();
        OBMenu.TxtCash.text = PlayerPref.TotalDoller + string.Empty;
        OBMenu.TxtMedal.text = PlayerPref.TotalMedal + string.Empty;
        OBQuest.TxtCash.text = PlayerPref.TotalDoller + string.Empty;
        OBQuest.TxtMedal.text = PlayerPref.TotalMedal + string.Empty;
        // On first run, gun 0 becomes primary and gun 1 secondary; defaultvaluesset has just
        // marked both as owned.
        if (!PlayerPrefs.HasKey("Primary"))
        {
            PlayerPrefs.SetInt("Primary", 0);
            PlayerPrefs.SetInt("Secandary", 1);
        }
        PlayerPref.primarygun = PlayerPrefs.GetInt("Primary");
        PlayerPref.secondarygun = PlayerPrefs.GetInt("Secandary");
        
    }
#region "GENERAL"
    // Hide the banner when user presses back on Android
    void Update ()
    {
        // On Android the back button is reported as KeyCode.Escape.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                Admob_Ads.instance.hide_BannerAds();
            }
        }
    }
   
    /// <summary>
    /// Static counter that persists across scene loads in the same process. It starts at 2, so the
    /// first call only raises it to 3 and the second call shows an ad.
    /// </summary>
    public static int add_fre = 2;
    // user exit the game
    public void exitGame()
    {
        // unity method for exiting game 
        Application.Quit();
    }
    public void show_InterstitialAds()
    {
        // Trace from 2: call 1 raises the counter to 3. Call 2 shows the ad and resets it to 0.
        // Calls 3 to 5 raise it back to 3, and call 6 shows the next ad. After the first ad, one
        // is shown on every fourth call.
        if (add_fre >= 3)
        {
            add_fre = 0;
            // calling interstitial ads
            Admob_Ads.instance.showInterstitial();
        }
        else
        {
            add_fre++;
        }
    }

    /// <summary>
    /// Sent as the subject line in ShareLink.
    /// </summary>
    public string GameName = "Sniper Shooter";
    // url will open 
    public void openurl(string url)
    {
        // Passes the string to the platform, which opens it in a browser or a matching app.
        Application.OpenURL(url);
    }
    // for new build bydefault gun will be unlock
    private void defaultvaluesset()
    {
        // Runs on every Start, so guns 0 and 1 count as owned even if their keys were removed.
        PlayerPrefs.SetInt("IsGunBuyed" + 0, 1);
        PlayerPrefs.SetInt("IsGunBuyed" + 1, 1);
    }
#endregion
#region "WAEPON"
// setting the weapon statastics and values
    public static int Gun_Num;
    #region 
    /// <summary>
    /// Shows the model for Gun_Num and sets the three stat sliders to base values only. SelectGun,
    /// by contrast, adds the saved PlusRange, PlusDamage and PlusAccuracy bonuses.
    /// </summary>
    public void BWeapon()
    {
        CurrentGun = OBWeapon.Gun[Gun_Num];
        CurrentGun.SetActive(true);
        OBWeapon.slRange.value = OBWeapon.range[Gun_Num];
        OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num];
        OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num];
    }
#endregion
    // opening the weaepn
    public void Open_Waapon()
    {
        // Opening the shop always starts on gun 0, whatever was selected before.
        Gun_Num = 0;
        // The arrays are rebuilt on each opening and sized to the panel count. Gun numbers index
        // them together with Gun, GunPrice and the stat arrays, so these must line up by index.
        WLock = new GameObject[OBWeapon.GunPanel.Length];
        WPrimary = new GameObject[OBWeapon.GunPanel.Length];
        WSeconary = new GameObject[OBWeapon.GunPanel.Length];
        
        WPrice = new GameObject[OBWeapon.GunPanel.Length];
        WTextPrice = new GameObject[OBWeapon.GunPanel.Length];
       
        for (int i = 0; i < OBWeapon.GunPanel.Length; i++)
        {
            // Each gun panel must have children named "lock", "primary", "secondary" and "price",
            // and the price child needs a "Text" child.
            WLock[i] = OBWeapon.GunPanel[i].gameObject.transform.FindChild("lock").gameObject;
            WPrimary[i] = OBWeapon.GunPanel[i].transform.FindChild("primary").gameObject;
            WSeconary[i] = OBWeapon.GunPanel[i].transform.FindChild("secondary").gameObject;
            WPrice[i] = OBWeapon.GunPanel[i].transform.FindChild("price").gameObject;
            WTextPrice[i] = WPrice[i].transform.FindChild("Text").gameObject;
            // Highlights the primary or secondary button according to whether gun 0, the gun
            // shown, is the saved primary or secondary. Both buttons are left unselected when it
            // is neither.
            if (PlayerPref.primarygun == Gun_Num)
            {
                OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
                OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            }

            else if (PlayerPref.secondarygun == Gun_Num)
            {
                OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
                OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            }

            else if((PlayerPref.secondarygun !=Gun_Num) &&  (PlayerPref.primarygun != Gun_Num))
            {
                OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
                OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            }
        }
        // These fields keep the lock and price objects of guns 0 and 1, so at least two gun panels
        // are required.
        Tutorial_Lock_gun1 = WLock[0];
        Tutorial_Lock_gun2 = WLock[1];
        Tutorial_price_gun1 = WPrice[0];
        Tutorial_price_gun2 = WPrice[1];
        OBMenu.Gun_modal.SetActive(true);
        CurrentGun = OBWeapon.Gun[0];
        CurrentGun.SetActive(true);
        OBWeapon.TxtTotalDaller.text = string.Empty + PlayerPref.TotalDoller;
        OBWeapon.TxtTotalMedal.text = string.Empty + PlayerPref.TotalMedal;
        // Armor and grenade counts come straight from PlayerPrefs, where YesBuyOtherItem writes
        // them.
        OBWeapon.TxtTotalArmor.text = string.Empty + PlayerPrefs.GetInt("TotalArmor");
        OBWeapon.TxtTotalGarnade.text = string.Empty + PlayerPrefs.GetInt("TotalGarnade");
        OBWeapon.TxtGunName.text = OBWeapon.GunName[Gun_Num];
        OBWeapon.CGarnade.SetActive(false);
        OBWeapon.CArmor.SetActive(false);
       

        OBWeapon.slRange.value = OBWeapon.range[Gun_Num];
        OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num];
        OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num];

        // The Upg sliders show each stat's fully upgraded value beside the base value.
        OBWeapon.slUpgRange.value = OBWeapon.upgRange[Gun_Num];
        OBWeapon.slUpgDamage.value= OBWeapon.upgDamage[Gun_Num];
        OBWeapon.slUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];
       
        PlayerPrefs.SetInt("IsGunBuyed" + 0, 1);
        // Turns on the markers of the saved primary and secondary guns. Both saved numbers must be
        // valid indexes into the GunPanel-sized arrays.
        WPrimary[PlayerPref.primarygun].SetActive(true);
        WSeconary[PlayerPref.secondarygun].SetActive(true);

        // For each gun, an unbought one (stored 0 or no key) shows its lock and price, and a
        // bought one hides them. The level indicator and upgrade price follow the upgrade count of
        // Gun_Num, the gun on display.
        for (int i = 0; i < OBWeapon.Gun.Length; i++)
        {
            if (PlayerPrefs.GetInt("IsGunBuyed" + i) == 0)
            {
                IsGunBuyed = false;
                WLock[i].SetActive(true);
                WPrice[i].SetActive(true);
                OBWeapon.CUpdrage[0].SetActive(true);
                CurrentUpgradeGun_Level = OBWeapon.CUpdrage[0];
            }
            else
            {
                IsGunBuyed = true;
                OBWeapon.Buy.SetActive(false);
                WLock[i].SetActive(false);
                WPrice[i].SetActive(false);
                // The saved upgrade count (0 when there is no key) selects both the level
                // indicator and the next upgrade's price, so CUpdrage and upgradePrice are indexed
                // by level.
                OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
                CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
                OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)]+string.Empty;
            }
            WTextPrice[i].GetComponent<Text>().text = OBWeapon.GunPrice[i].ToString();
        }
        // The upgrade button stays visible through level 3 and is hidden from level 4, so the
        // button allows at most four upgrades per gun.
        if (PlayerPrefs.GetInt("upgrade" + Gun_Num) <= 3)
        {
            OBWeapon.upgrade.SetActive(true);
        }
        else
        {
            OBWeapon.upgrade.SetActive(false);
        }
        OBWeapon.primary.SetActive(true);
        OBWeapon.secondary.SetActive(true);
		OBWeapon.BtnOtherItem.SetActive(false);
		OBWeapon.BtnGuns.SetActive(true);

        // Runs only when "TutotialComplete" has no key, which Start writes on each menu load. It
        // hides the primary/secondary and item controls and shows guns 0 and 1 as locked with
        // prices.
        if (!PlayerPrefs.HasKey("TutotialComplete"))
        {    
            OBWeapon.primary.SetActive(false);
            OBWeapon.secondary.SetActive(false);
            OBWeapon.BtnOtherItem.SetActive(false);
            OBWeapon.BtnGuns.SetActive(false);
            WPrimary[0].SetActive(false);
            WSeconary[0].SetActive(false);
            WPrimary[1].SetActive(false);
            WSeconary[1].SetActive(false);

             WLock[0].SetActive(true);
             WPrice[0].SetActive(true);
             WLock[1].SetActive(true);
             WPrice[1].SetActive(true);
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        }
    }
    #region "TUTORIAL"
    /// <summary>
    /// Tutorial references. Open_Waapon assigns the lock and price fields from the panels of guns 0
    /// and 1.
    /// </summary>
    private GameObject Turotial_primary_gun1;
    private GameObject Turotial_wseconady_gun1;
    private GameObject Turotial_primary_gun2;
    private GameObject Turotial_wseconady_gun2;
    private GameObject Tutorial_Lock_gun1;
    private GameObject Tutorial_Lock_gun2;
    private GameObject Tutorial_price_gun1;
    private GameObject Tutorial_price_gun2;
    public Image sprt;
    public void Tutorial_Gun1()
    {
        // Deducts 100 dollars for the first tutorial gun. It first starts the shop cash counter
        // tween from the old total to the new one, then saves.
        animation_number(PlayerPref.TotalDoller, PlayerPref.TotalDoller - 100, "shopCashAnaimation");
        PlayerPref.TotalDoller -= 100;
        PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);

    }
    public void Tutorial_Gun2()
    {
        // Highlights the secondary button, then deducts 100 medals with the shop medal tween and
        // saves the result.
        OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
        animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal - 100, "shopMedalAnaimation");
        PlayerPref.TotalMedal -= 100;
        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);

    }
    #endregion

    // selecting the gun
    public void SelectGun(int Gunno)
    {
        // The static Gun_Num now points at the chosen gun for every later weapon, upgrade and
        // primary/secondary call.
        Gun_Num = Gunno;
        // CurrentGun must already hold a model, so Open_Waapon or BWeapon has to run first.
        CurrentGun.SetActive(false);
        CurrentGun = OBWeapon.Gun[Gun_Num];
        CurrentGun.SetActive(true);


        if (PlayerPref.primarygun == Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        }

        else if (PlayerPref.secondarygun == Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
        }

        else if ((PlayerPref.secondarygun != Gun_Num) && (PlayerPref.primarygun != Gun_Num))
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        }

        // Each shown stat is the base value plus the saved bonus, which is 0 for a gun never
        // upgraded. Example: base range 40 with PlusRange 10 shows 50.
        OBWeapon.slRange.value = (OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num));
        OBWeapon.slDamage.value = (OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num));
        OBWeapon.slAccuracy.value = (OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num));
        OBWeapon.slUpgRange.value = OBWeapon.upgRange[Gun_Num];
        OBWeapon.slUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
        OBWeapon.slUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];
        OBWeapon.TxtGunName.text = OBWeapon.GunName[Gun_Num];
        OBWeapon.CSliders.SetActive(true);
        // An unbought gun shows the buy button, its price and the level-0 indicator. A bought one
        // shows the upgrade button (under the level cap) and the primary/secondary controls.
        if (PlayerPrefs.GetInt("IsGunBuyed" + Gun_Num) == 0)
        {
            IsGunBuyed = false;
            OBWeapon.Buy.SetActive(true);
            OBWeapon.upgrade.SetActive(false);
            OBWeapon.primary.SetActive(false);
            OBWeapon.secondary.SetActive(false);
            OBWeapon.txtCDollerBuy.text = OBWeapon.GunPrice[Gun_Num] + string.Empty;
            OBWeapon.TxtCMedalUpgrade.text = string.Empty + 50;
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[0].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[0];
            OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)] + string.Empty;
            // IsBuyedByDoller true means the gun is priced in dollars and false in medals; Buy_Gun
            // and YesBuyGun branch on the same flag.
            if (OBWeapon.IsBuyedByDoller[Gun_Num])
            {
                OBWeapon.CMedal.SetActive(false);
                OBWeapon.CDoller.SetActive(true);
            }
            else
            {
                OBWeapon.CMedal.SetActive(true);
                OBWeapon.CDoller.SetActive(false);
            }
        }
        else
        {
            IsGunBuyed = true;
            OBWeapon.Buy.SetActive(false);
            // Same level cap as Open_Waapon: upgrades are offered up to level 3.
            if (PlayerPrefs.GetInt("upgrade" + Gun_Num) <= 3)
            {
                OBWeapon.upgrade.SetActive(true);
            }
            else
            {
                OBWeapon.upgrade.SetActive(false);
            }
            OBWeapon.primary.SetActive(true);
            OBWeapon.secondary.SetActive(true);
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)] + string.Empty;
        }
        // Leaving any item view hides the grenade and armor panels and brings back the gun-side
        // buttons.
        OBWeapon.CArmor.SetActive(false);
        OBWeapon.CGarnade.SetActive(false);
        OBWeapon.BtnOtherItem.SetActive(false);
        OBWeapon.BtnGuns.SetActive(true);
    }
    //buying gun
    public void Buy_Gun()
    {
        // Reloads both balances from PlayerPrefs so the check below uses the saved values.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

        // Hides every variant of the out-of-money panel first, so only the one chosen below is
        // visible.
        GameObject LOfPanel = OBWeapon.LOfMondy.transform.FindChild("Panel").gameObject;
        LOfPanel.transform.FindChild("Cash").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Medal").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Grenade").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Armor").gameObject.SetActive(false);

        LOfPanel.transform.FindChild("Cash_withoutnet").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Medal_withoutnet").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Grenade_withoutnet").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Armor_withoutnet").gameObject.SetActive(false);
        // Example: a dollar gun priced 500 with 600 dollars saved opens the confirmation. With 400
        // dollars, the out-of-money panel opens in its Cash or Cash_withoutnet form.
        if (OBWeapon.IsBuyedByDoller[Gun_Num])
        {
            if (PlayerPref.TotalDoller >= OBWeapon.GunPrice[Gun_Num])
            {
                OBWeapon.SWantoBuyGun.SetActive(true);
                // When offline, the confirmation's "ADS" child is tinted with ColorDark, its
                // Button component is disabled and its icon gets ColorLowAlpha, so it cannot be
                // clicked.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    Transform Panels = OBWeapon.SWantoBuyGun.transform.FindChild("Panel");
                    Panels.transform.FindChild("ADS").GetComponent<Image>().color = ColorDark;
                    Panels.transform.FindChild("ADS").GetComponent<Button>().enabled = false;
                    // Panels is reassigned to the ADS child so the icon lookup below is relative
                    // to it.
                    Panels = Panels.FindChild("ADS");
                    Panels.transform.FindChild("icon").GetComponent<Image>().color = ColorLowAlpha;
                }

            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    LOfPanel.transform.FindChild("Cash_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    LOfPanel.transform.FindChild("Cash").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }
        }
        else
        {
            // Medal guns open the confirmation without the offline dimming that dollar guns get.
            if (PlayerPref.TotalMedal >= OBWeapon.GunPrice[Gun_Num])
            {
                OBWeapon.SWantoBuyGun.SetActive(true);
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    LOfPanel.transform.FindChild("Medal_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    LOfPanel.transform.FindChild("Medal").gameObject.SetActive(true);
                }

                OBWeapon.LOfMondy.SetActive(true);
            }
        }
    }
    //m buy any other item
    public void Buy_OtherItem()
    {
        // Depends on otheritemtype, which openOtherItem sets. For any value other than "grenade"
        // or "armor", only the panel resets below take effect.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

       
       
        // The confirmation's grenade and armor variants are hidden first; one of them is turned on
        // again by network state below.
        GameObject ConfirmPanel = OBWeapon.SWantoBuyOtherItem.transform.FindChild("Panel").gameObject;
        ConfirmPanel.transform.FindChild("Grenade").gameObject.SetActive(false);
        ConfirmPanel.transform.FindChild("Armor").gameObject.SetActive(false);
        ConfirmPanel.transform.FindChild("Grenade_withoutnet").gameObject.SetActive(false);
        ConfirmPanel.transform.FindChild("Armor_withoutnet").gameObject.SetActive(false);
        GameObject LOfPanel = OBWeapon.LOfMondy.transform.FindChild("Panel").gameObject;
        LOfPanel.transform.FindChild("Cash").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Medal").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Grenade").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Armor").gameObject.SetActive(false);

        LOfPanel.transform.FindChild("Cash_withoutnet").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Medal_withoutnet").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Grenade_withoutnet").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Armor_withoutnet").gameObject.SetActive(false);
        // Grenades and armor are both priced in dollars, using grenadePrice and ArmorPrice.
        if (otheritemtype == "grenade")
        {
            if (PlayerPref.TotalDoller >= OBWeapon.grenadePrice)
            {
                OBWeapon.SWantoBuyOtherItem.SetActive(true);
                // Offline and online versions of the confirmation are separate children, chosen by
                // internetReachability.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    ConfirmPanel.transform.FindChild("Grenade_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    ConfirmPanel.transform.FindChild("Grenade").gameObject.SetActive(true);
                }
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    LOfPanel.transform.FindChild("Grenade_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    LOfPanel.transform.FindChild("Grenade").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }
        }
        if (otheritemtype == "armor")
        {
            if (PlayerPref.TotalDoller >= OBWeapon.ArmorPrice)
            {
                OBWeapon.SWantoBuyOtherItem.SetActive(true);
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    ConfirmPanel.transform.FindChild("Armor_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    ConfirmPanel.transform.FindChild("Armor").gameObject.SetActive(true);
                }
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    LOfPanel.transform.FindChild("Armor_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    LOfPanel.transform.FindChild("Armor").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }
        }
    }
    // confirm and sucess of buushasing the gun
    public void YesBuyGun()
    {
        // The balance is not checked again here. This panel is opened by Buy_Gun, or by
        // WeaponUpgrade with type 2, after their own balance checks.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

        if (OBWeapon.IsBuyedByDoller[Gun_Num])
        {

            // The tween runs from the old total to the new one and calls shopCashAnaimation on
            // each step. The actual deduction and save follow immediately.
            animation_number(PlayerPref.TotalDoller, PlayerPref.TotalDoller - OBWeapon.GunPrice[Gun_Num],"shopCashAnaimation");
            PlayerPref.TotalDoller -= OBWeapon.GunPrice[Gun_Num];
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
            WLock[Gun_Num].SetActive(false);
            WPrice[Gun_Num].SetActive(false);
            OBWeapon.Buy.SetActive(false);
            OBWeapon.upgrade.SetActive(true);
            OBWeapon.primary.SetActive(true);
            OBWeapon.secondary.SetActive(true);
            OBWeapon.SWantoBuyGun.SetActive(false);
            // Saving IsGunBuyed makes the purchase survive restarts, and makes SelectGun and
            // Open_Waapon treat the gun as owned.
            PlayerPrefs.SetInt("IsGunBuyed" + Gun_Num, 1);
            CurrentUpgradeGun_Level.SetActive(false);
            // A newly bought gun shows the indicator for its saved upgrade level, usually 0.
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
        }
        else
        {
            // Medal branch: same steps as the dollar branch, paid from TotalMedal with the medal
            // counter tween.
            animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal - OBWeapon.GunPrice[Gun_Num],"shopMedalAnaimation");
            PlayerPref.TotalMedal -= OBWeapon.GunPrice[Gun_Num];
            PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
            WLock[Gun_Num].SetActive(false);
            WPrice[Gun_Num].SetActive(false);
            OBWeapon.Buy.SetActive(false);
            OBWeapon.upgrade.SetActive(true);
            OBWeapon.primary.SetActive(true);
            OBWeapon.secondary.SetActive(true);
            PlayerPrefs.SetInt("IsGunBuyed" + Gun_Num,1);
            OBWeapon.SWantoBuyGun.SetActive(false);
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
        }
    }
    // confirm and success of buying other item
    public void YesBuyOtherItem()
    {
        // Grenade and armor counts here live in PlayerPref.TotalGrenade and PlayerPref.TotalArmor,
        // and are saved at once, as Open_Waapon shows the saved counts.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        PlayerPref.TotalArmor = PlayerPrefs.GetInt("TotalArmor");
        PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");
        if (otheritemtype == "grenade")
        {

            PlayerPref.TotalDoller -= OBWeapon.grenadePrice;
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
            OBWeapon.TxtTotalDaller.text = PlayerPref.TotalDoller.ToString();
            OBWeapon.SWantoBuyOtherItem.SetActive(false);
            PlayerPref.TotalGrenade++;
            PlayerPrefs.SetInt("TotalGarnade", PlayerPref.TotalGrenade);
            OBWeapon.TxtTotalGarnade.text = PlayerPref.TotalGrenade.ToString();
        }
        if (otheritemtype == "armor")
        {
            PlayerPref.TotalDoller -= OBWeapon.ArmorPrice;
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
            OBWeapon.TxtTotalDaller.text = PlayerPref.TotalDoller.ToString();
            OBWeapon.SWantoBuyOtherItem.SetActive(false);
            PlayerPref.TotalArmor++;
            PlayerPrefs.SetInt("TotalArmor", PlayerPref.TotalArmor);
            OBWeapon.TxtTotalArmor.text = PlayerPref.TotalArmor.ToString();
        }
    }
#endregion
#region "MISSION"

// opening the mission
    public void OpenLevel(int missionno)
    {
        
        // LevelNo and MissionNo both receive the same 1-based mission number.
        PlayerPref.LevelNo = missionno;
        PlayerPref.MissionNo = missionno;
        // Mission n uses slot n−1 of the level arrays. Example: missionno 2 shows the second
        // entry's loading slider and copies the info entries at index 1.
        PlayerPref.Menu_Loading = OBLevelselection.LoadingSlder[missionno - 1];
        OBLevelselection.LoadingSlder[missionno - 1].gameObject.SetActive(true);
        PlayerPref.MissionTask = OBLevelselection.info.MissionTask[missionno - 1];
        PlayerPref.MissionName = OBLevelselection.info.MissionName[missionno - 1];
        PlayerPref.TotalEnemy = OBLevelselection.info.TotalKillInMission[missionno - 1];
        // Application.LoadLevel with an int loads the scene at that build index, so mission n must
        // be scene n in the build list.
        Application.LoadLevel(missionno);
    }
#endregion
#region "RATIO"

    /// <summary>
    /// Splits the gap between the upgraded and base stat into three integer steps, truncating
    /// toward zero. Example: up 80 and org 50 give 10; up 81 and org 50 also give 10.
    /// </summary>
    public int upgragevalue(int up, int org)
    {
        return (up - org) / 3;
    }
    #endregion
#region "UPRAGTION"
    // ----ALL UPRAGTION HERE---
    public void WeaponUpgrade(int type)
    {
        // Shows the upgrade price for the gun's current level before choosing which panel opens.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)] + string.Empty;

        GameObject LOfPanel = OBWeapon.LOfMondy.transform.FindChild("Panel").gameObject;
        LOfPanel.transform.FindChild("Cash").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Medal").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Grenade").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Armor").gameObject.SetActive(false);

        LOfPanel.transform.FindChild("Cash_withoutnet").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Medal_withoutnet").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Grenade_withoutnet").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Armor_withoutnet").gameObject.SetActive(false);
        // Type 1 is the dollar-paid upgrade of the gun on display.
        if (type == 1)
        {
            if (PlayerPref.TotalDoller >= OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)])
            {
                OBWeapon.SWantoUpgradeGun.SetActive(true);
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    LOfPanel.transform.FindChild("Cash_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    LOfPanel.transform.FindChild("Cash").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }

            // Fills the upgrade confirmation's sliders with the current stats (base plus saved
            // bonus) and the fully upgraded values.
            OBWeapon.slBRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num);
            OBWeapon.slBDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num);
            OBWeapon.slBAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num);

            OBWeapon.slBUpgRange.value = OBWeapon.upgRange[Gun_Num];
            OBWeapon.slBUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
            OBWeapon.slBUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];

            // Computes one step per stat. The preview bonus is the step times the current level,
            // kept in plus_* for YesUpdrage. Example: a step of 10 at level 2 gives a bonus of 20
            // and a preview of base+20.
            int upgrage_range = upgragevalue(OBWeapon.upgRange[Gun_Num], OBWeapon.range[Gun_Num]);
            int upgrage_damage = upgragevalue(OBWeapon.upgDamage[Gun_Num], OBWeapon.damage[Gun_Num]);
            int upgrage_accuracy = upgragevalue(OBWeapon.upgAccuracy[Gun_Num], OBWeapon.accuracy[Gun_Num]) ;
            plus_range = upgrage_range * PlayerPrefs.GetInt("upgrade" + Gun_Num);
            plus_demage = upgrage_damage * PlayerPrefs.GetInt("upgrade" + Gun_Num);
            plus_accuracy = upgrage_accuracy * PlayerPrefs.GetInt("upgrade" + Gun_Num);

            OBWeapon.slBPlusRange.value = OBWeapon.range[Gun_Num] + upgrage_range * PlayerPrefs.GetInt("upgrade" + Gun_Num);
            OBWeapon.slBPlusDamage.value = OBWeapon.damage[Gun_Num] + upgrage_damage * PlayerPrefs.GetInt("upgrade" + Gun_Num);
            OBWeapon.slBPlusAccuracy.value = OBWeapon.accuracy[Gun_Num] + upgrage_accuracy * PlayerPrefs.GetInt("upgrade" + Gun_Num);
            
        }
        else if (type == 2)
        {
            // Type 2 compares medals with the gun's price and opens the gun-buy confirmation,
            // which YesBuyGun then completes.
            if (PlayerPref.TotalMedal >= OBWeapon.GunPrice[Gun_Num])
            {
                OBWeapon.SWantoBuyGun.SetActive(true);
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    LOfPanel.transform.FindChild("Medal_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    LOfPanel.transform.FindChild("Medal").gameObject.SetActive(true);
                }

               
                OBWeapon.LOfMondy.SetActive(true);
            }
        }
    }
   // update  other item
    public void ItemUpgrade()
    {
       
        // Works on itemtype from openOtherItem. OtherItemPrice is indexed by that item's upgrade
        // level, which openOtherItem seeds at 1 for grenade and armor.
        GameObject LOfPanel = OBWeapon.LOfMondy.transform.FindChild("Panel").gameObject;
        LOfPanel.transform.FindChild("Cash").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Medal").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Grenade").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Armor").gameObject.SetActive(false);

        LOfPanel.transform.FindChild("Cash_withoutnet").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Medal_withoutnet").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Grenade_withoutnet").gameObject.SetActive(false);
        LOfPanel.transform.FindChild("Armor_withoutnet").gameObject.SetActive(false);
        // If medals cover the price, the confirmation opens with its "ADS" or "ADS_withoutnet"
        // child chosen by network state; otherwise the Medal out-of-money panel opens.
        if (PlayerPref.TotalMedal >= OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)])
        {
            OBWeapon.SWantoUpgradeItem.SetActive(true);
            GameObject ConfirmPanel = OBWeapon.SWantoUpgradeItem.transform.FindChild("Panel").gameObject;
            ConfirmPanel.transform.FindChild("ADS_withoutnet").gameObject.SetActive(false);
            ConfirmPanel.transform.FindChild("ADS").gameObject.SetActive(false);
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                ConfirmPanel.transform.FindChild("ADS_withoutnet").gameObject.SetActive(true);
            }
            else
            {
                ConfirmPanel.transform.FindChild("ADS").gameObject.SetActive(true);
            }
        }
        else
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                LOfPanel.transform.FindChild("Medal_withoutnet").gameObject.SetActive(true);
            }
            else
            {
                LOfPanel.transform.FindChild("Medal").gameObject.SetActive(true);
            }
              
            
            OBWeapon.LOfMondy.SetActive(true);
        }
    }
    //confirm and succes of updrading the item
    public void YesUpgradeItem()
    {
        // No balance check is made here. ItemUpgrade opens this panel only when medals cover the
        // price for the current level.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal - OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)], "shopMedalAnaimation");
        PlayerPref.TotalMedal -= OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)];
        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
        // Raises the item's level by one. Going from 3 to 4 hides the item upgrade button.
        int level = PlayerPrefs.GetInt("upgrade" + itemtype) + 1;
        PlayerPrefs.SetInt("upgrade" + itemtype, level);
        if (PlayerPrefs.GetInt("upgrade" + itemtype) <= 3)
        {
            OBWeapon.ItemUpgrade.SetActive(true);
        }
        else
        {
            OBWeapon.ItemUpgrade.SetActive(false);
        }
        CurrentUpgradeGun_Level.SetActive(false);
        // CUpdrage, upgradePrice and OtherItemPrice are indexed with the new level, so each needs
        // an entry for the highest level reachable.
        OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + itemtype)].SetActive(true);
        CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + itemtype)];
        OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + itemtype)].ToString();
        OBWeapon.SWantoUpgradeItem.SetActive(false);
        OBWeapon.ItemUpgrade.transform.FindChild("price").GetComponent<Text>().text = OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)] + string.Empty;
    }
    // confirm and sucess for upgrading the gun
    public void YesUpdrage(int type)
    {
        // Must follow WeaponUpgrade(1) for the same gun, because it saves the plus_* values that
        // call computed.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        if (type == 1)
        {

            // The confirmation's current-stat sliders are set from the bonuses saved before this
            // upgrade.
            OBWeapon.slBRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num);
            OBWeapon.slBDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num);
            OBWeapon.slBAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num);

            OBWeapon.slBUpgRange.value = OBWeapon.upgRange[Gun_Num];
            OBWeapon.slBUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
            OBWeapon.slBUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];

            // Saves bonuses computed at the level before this upgrade, then raises the level
            // below. Trace with step 10: the first upgrade saves 0 and moves to level 1, the
            // second saves 10 and moves to level 2. After n upgrades the saved bonus is 10 × (n −
            // 1).
            PlayerPrefs.SetInt("PlusRange" + Gun_Num, plus_range);
            PlayerPrefs.SetInt("PlusDamage" + Gun_Num, plus_demage);
            PlayerPrefs.SetInt("PlusAccuracy" + Gun_Num, plus_accuracy);

            OBWeapon.slRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num);
            OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num);
            OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num);

            // The price is read at the old level, before the increment below.
            animation_number(PlayerPref.TotalDoller, PlayerPref.TotalDoller - OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)], "shopCashAnaimation");
            PlayerPref.TotalDoller -= OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
            int level = PlayerPrefs.GetInt("upgrade" + Gun_Num) + 1;
            PlayerPrefs.SetInt("upgrade" + Gun_Num, level);

            // Once the level passes 3 the upgrade button is hidden, matching the cap in
            // Open_Waapon and SelectGun.
            if (PlayerPrefs.GetInt("upgrade" + Gun_Num) <= 3)
            {
                OBWeapon.upgrade.SetActive(true);
            }
            else
            {
                OBWeapon.upgrade.SetActive(false);
            }
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)] + string.Empty;
            OBWeapon.SWantoUpgradeGun.SetActive(false);
        }
    }
#endregion
#region "OTHER ITEMS"
    /// <summary>
    /// openOtherItem gives all three the same string. otheritemtype drives the purchase methods,
    /// and itemtype builds the "upgrade"+type key.
    /// </summary>
    private string otheritemtype;
    private string itemtype;
    private string otheritem = string.Empty;
    // opens other items 
    public void openOtherItem(string type)
    {


        // On first use, seeds level 1 for both items, checked only through the grenade key.
        if (!PlayerPrefs.HasKey("upgradegrenade"))
        {
            PlayerPrefs.SetInt("upgradegrenade", 1);
            PlayerPrefs.SetInt("upgradearmor", 1);
        }

        itemtype = type;
        otheritem = type;
        otheritemtype = type;
        // Keeps the item upgrade button available up to level 3.
        if (PlayerPrefs.GetInt("upgrade" + itemtype) <= 3)
        {
            OBWeapon.ItemUpgrade.SetActive(true);
        }
        else
        {
            OBWeapon.ItemUpgrade.SetActive(false);
        }
        // The price label shows the medal price for the item's current level.
        OBWeapon.ItemUpgrade.transform.FindChild("price").GetComponent<Text>().text = OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)] + string.Empty ;
        // CurrentUpgradeGun_Level must already exist, so Open_Waapon has to run first.
        CurrentUpgradeGun_Level.SetActive(false);
        OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + itemtype)].SetActive(true);
        CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + itemtype)];
        OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + itemtype)] + string.Empty;
        // Only "grenade" and "armor" switch the view; any other string still updates the indicator
        // and price above.
        if (type == "grenade")
        {
            CurrentGun.SetActive(false);
            OBWeapon.TxtGunName.text = "GRENADE";
            OBWeapon.CSliders.SetActive(false);
            OBWeapon.primary.SetActive(false);
            OBWeapon.secondary.SetActive(false);
            OBWeapon.CArmor.SetActive(false);
            OBWeapon.CGarnade.SetActive(true);
            OBWeapon.BtnOtherItem.SetActive(true);
            OBWeapon.BtnGuns.SetActive(false);
        }
        else if (type == "armor")
        {
            CurrentGun.SetActive(false);
            OBWeapon.TxtGunName.text = "ARMOR";
            OBWeapon.CSliders.SetActive(false);
            OBWeapon.primary.SetActive(false);
            OBWeapon.secondary.SetActive(false);
            OBWeapon.CArmor.SetActive(true);
            OBWeapon.CGarnade.SetActive(false);
            OBWeapon.BtnOtherItem.SetActive(true);
            OBWeapon.BtnGuns.SetActive(false);
        }

    }
#endregion
#region "STORE"
    // optn store
    public void MenutoShop()
    {
        // Opens the shop window without rebuilding it; Open_Waapon is the method that fills it.
        OBMenu.Gun_modal.SetActive(true);
    }
    // opens menu
    public void ShoptoMenu()
    {
        // Hides the gun model and redraws the menu totals from the static PlayerPref values, not
        // from PlayerPrefs.
        CurrentGun.SetActive(false);
        OBMenu.Gun_modal.SetActive(false);
        OBMenu.TxtCash.text = PlayerPref.TotalDoller + string.Empty;
        OBMenu.TxtMedal.text = PlayerPref.TotalMedal + string.Empty;
    }
    //open store
    public void ShoptoStores()
    {
        // Closes the shop window and hides the gun model. CurrentGun must be set for this call.
        OBMenu.Gun_modal.SetActive(false);
        CurrentGun.SetActive(false);
    }
    // sharing the game
    public void ShareLink(string body)
    {
        // Builds an Android ACTION_SEND intent of type text/plain, with GameName as subject and
        // body as text, and starts it from the current Unity activity. It relies on the Java
        // bridge available only on Android.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intendObject = new AndroidJavaObject("android.content.Intent");
        intendObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intendObject.Call<AndroidJavaObject>("setType", "text/plain");
        intendObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), GameName);
        intendObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intendObject);
    }
    // view score
    public void MenuToScore()
    {
        // The score screen reads its totals straight from PlayerPrefs keys that are written
        // outside this class.
        OBScore.TxtKill.text = PlayerPrefs.GetInt("Total Enemies Kills In All Missions") + string.Empty;
        OBScore.TxtHeadshot.text = PlayerPrefs.GetInt("Total HeadShot") + string.Empty;
        OBScore.TxtMedal.text = PlayerPrefs.GetInt("TotalMedal")+string.Empty;
        OBScore.TxtCash.text = PlayerPrefs.GetInt("TotalDoller") + string.Empty;
        // Splits total seconds into minutes and remaining seconds. Example: 125.4 gives 2 and 5.4,
        // formatted as "02:05".
        float time_played = PlayerPrefs.GetFloat("Total Time Played");
        float time_minutes = Mathf.Floor(time_played / 60);
        float time_second = time_played % 60;
        OBScore.TxtTotalTime.text = string.Format("{0:00}:{1:00}", time_minutes, time_second);
    }
#endregion
#region "PRIMARY & SECONDARY"
// choosing the weapon for primary and secandary
    public void Primary()
    {
       
        // Captures the old primary and secondary first, because the swap below overwrites the
        // PlayerPref values.
        int Primary_firstvalue = PlayerPref.primarygun;
        int Primary_secondvalue = PlayerPref.secondarygun;

        // Nothing changes when the shown gun is already the primary.
        if (PlayerPref.primarygun != Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            WPrimary[Primary_firstvalue].SetActive(false);
            WSeconary[Primary_secondvalue].SetActive(false);

            WPrimary[Gun_Num].SetActive(true);
            WSeconary[Gun_Num].SetActive(false);
            // Swap case. Example: primary 0, secondary 1, shown gun 1 makes secondary 0 and
            // primary 1, and the markers move with them.
            if (PlayerPref.secondarygun == Gun_Num)
            {


                PlayerPref.secondarygun = Primary_firstvalue;
                PlayerPrefs.SetInt("Secandary", Primary_firstvalue);
                WSeconary[Primary_firstvalue].SetActive(true);

                PlayerPref.primarygun = Gun_Num;
                PlayerPrefs.SetInt("Primary", Gun_Num);
                WPrimary[Primary_secondvalue].SetActive(true);
            }

            else
            {
                // Otherwise the shown gun replaces the primary, and the secondary and its marker
                // stay.
                WPrimary[Primary_firstvalue].SetActive(false);
                PlayerPref.primarygun = Gun_Num;
                PlayerPrefs.SetInt("Primary", Gun_Num);
                WPrimary[Gun_Num].SetActive(true);
                WSeconary[Primary_secondvalue].SetActive(true);

            }
            
        }
    }
    // set the secondary gun
    public void Secondary()
    {
        // Mirror of Primary for the secondary slot; it captures the old values before overwriting
        // them.
        int Primary_firstvalue = PlayerPref.primarygun;
        int Primary_secondvalue = PlayerPref.secondarygun;

        if (PlayerPref.secondarygun != Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            WPrimary[Primary_firstvalue].SetActive(false);
            WSeconary[Primary_secondvalue].SetActive(false);

            WPrimary[Gun_Num].SetActive(false);
            WSeconary[Gun_Num].SetActive(true);

            // Swap case. Example: primary 0, secondary 1, shown gun 0 makes primary 1 and
            // secondary 0.
            if (PlayerPref.primarygun == Gun_Num)
            {
                PlayerPref.primarygun = Primary_secondvalue;
                PlayerPrefs.SetInt("Primary", Primary_secondvalue);
                WPrimary[Primary_secondvalue].SetActive(true);

                PlayerPref.secondarygun = Gun_Num;
                PlayerPrefs.SetInt("Secandary", Gun_Num);
                WSeconary[Primary_firstvalue].SetActive(true);
            }
            else
            {
                // Otherwise the shown gun replaces the secondary, and the old primary keeps its
                // marker.
                WSeconary[Primary_secondvalue].SetActive(false);
                PlayerPref.secondarygun = Gun_Num;
                PlayerPrefs.SetInt("Secandary", Gun_Num);
                WSeconary[Gun_Num].SetActive(true);
                WPrimary[Primary_firstvalue].SetActive(true);
            }
            
        }
    }
    #endregion
#region "QUEST And Daller"
    // ------DOLLAR-------
    public void ResetDoler()
    {
        // Redraws every total from the static PlayerPref values without reading PlayerPrefs, so
        // callers must update those fields first.
        OBMenu.TxtCash.text = (PlayerPref.TotalDoller) + string.Empty;
        OBMenu.TxtMedal.text = (PlayerPref.TotalMedal) + string.Empty;
        OBQuest.TxtCash.text = PlayerPref.TotalDoller.ToString();
        OBQuest.TxtMedal.text = PlayerPref.TotalMedal.ToString();
        OBStore.TxtCash.text = PlayerPref.TotalDoller.ToString();
        OBStore.TxtMedal.text = PlayerPref.TotalMedal.ToString();
        OBWeapon.TxtTotalDaller.text = PlayerPref.TotalDoller.ToString();
        OBWeapon.TxtTotalMedal.text = PlayerPref.TotalMedal.ToString();
        OBWeapon.TxtTotalArmor.text = PlayerPref.TotalArmor.ToString();
        OBWeapon.TxtTotalGarnade.text = PlayerPref.TotalGrenade.ToString();
    }
    // completing the qwuest 
    public void QuestTaskComplete(GameObject gm)
    {
        // The quest item holds its id and reward as values of child sliders named "No" and
        // "Price", cast to int.
        int idofquest = (int)(gm.transform.FindChild("No").GetComponent<Slider>().value);
        PlayerPrefs.SetInt("TaskCompleted" + (idofquest), 1);

        int MedalEarn = (int)(gm.transform.FindChild("Price").GetComponent<Slider>().value);
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        // Quest rewards are added to medals.
        animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal + MedalEarn, "questmadal");
        PlayerPref.TotalMedal += MedalEarn;
        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
        OBQuest.TxtCash.text = (PlayerPref.TotalDoller) + string.Empty;

        // Saves -10 times the quest id under the "Temp_percentage =" key for that quest.
        PlayerPrefs.SetInt("Temp_percentage =" + (idofquest), -10 * idofquest);
        // Lowers the pending quest count and shows it with at least two digits, e.g. 7 as "07".
        PlayerPref.TotalQuest--;
        TextTotalQuest.text = PlayerPref.TotalQuest.ToString("00") + string.Empty;
       
    }
    public Text TextTotalQuest;
    public void animation_number(int from_value, int to_value, string updatefunction)
    {
        // The duration scales with the absolute difference, with less time per unit for larger
        // gaps. Examples: 3 gives 0.3 s, 100 gives 1 s and 250 gives 0.5 s; equal values give 0.
        int length_value = 10;
        if(from_value < to_value)
        {
            length_value = to_value - from_value;
        }
        else
        {
            length_value = from_value - to_value;
        }
        // The counting sound plays until iTween's oncomplete calls stopsound.
        counting.Play();
        float timer_animationtime = 0;
        if (length_value <= 5)
        {
            timer_animationtime = length_value * 0.1f;
        }
        else if (length_value > 5 && length_value <= 10)
        {
            timer_animationtime = length_value * 0.08f;
        }
        else if (length_value > 10 && length_value <= 15)
        {
            timer_animationtime = length_value * 0.05f;
        }
        else if (length_value > 15 && length_value <= 50)
        {
            timer_animationtime = length_value * 0.02f;
        }
        else if (length_value > 50 && length_value <= 100)
        {
            timer_animationtime = length_value * 0.01f;
        }
        else if(length_value >100 && length_value <= 200)
        {
            timer_animationtime = length_value * 0.005f;
        }
        else if (length_value > 200)
        {
            timer_animationtime = length_value * 0.002f;
        }

        // iTween sends each interpolated float to the method named by updatefunction on this
        // gameObject. The string must name a one-float method such as questmadal,
        // shopCashAnaimation or shopMedalAnaimation, and stopsound must keep its name.
        iTween.ValueTo(gameObject, iTween.Hash("from", from_value
            , "to", to_value
            , "time", timer_animationtime
            , "onupdate", updatefunction
            , "oncomplete", "stopsound"));
    }
    /// <summary>
    /// Called through iTween's onupdate. It writes the truncated value and triggers the effect on
    /// an MM_Animation component, which must sit on the same object.
    /// </summary>
    private void questmadal(float newvalue)
    {
        OBQuest.TxtMedal.text = (int)newvalue + string.Empty;
        GetComponent<MM_Animation>().QuestMedalA();
    }
   
    /// <summary>
    /// Tween target for shop cash changes; the displayed value is truncated to int on each step.
    /// </summary>
    private void shopCashAnaimation(float newvalue)
    {
        OBWeapon.TxtTotalDaller.text = (int)newvalue + string.Empty;
        GetComponent<MM_Animation>().ShopCashA();
    }
    /// <summary>
    /// Tween target for shop medal changes, used by the medal purchases and item upgrades.
    /// </summary>
    private void shopMedalAnaimation(float newvalue)
    {
        OBWeapon.TxtTotalMedal.text = (int)newvalue + string.Empty;
        GetComponent<MM_Animation>().ShopMedalA();
    }
    /// <summary>
    /// Tween completion handler that stops the counting sound.
    /// </summary>
    private void stopsound()
    {
        counting.Stop();
    }
#endregion
    /// <summary>
    /// Sound played while animation_number runs.
    /// </summary>
    [HeaderAttribute("ANIMATION")]
    public AudioSource counting;

    public GameObject Exit_window;
   
    public void RateUs()
    {

        // Opens the app's store listing, built from Application.bundleIdentifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.bundleIdentifier);
    }
    /// <summary>
    /// Buy_Gun uses these to dim the ADS button and its icon when offline.
    /// </summary>
    public Color ColorDark;
    public Color ColorLowAlpha;
    #region "ADMOB_ADS"

    public void Admob_ShowBannerView()
    {
        // The banner calls go through the Admob_Ads.instance singleton.
        Admob_Ads.instance.show_BannerAds();
        
    }
    public void Admob_HideBannerView()
    {
        Admob_Ads.instance.hide_BannerAds();
    }
    #endregion
    #region "Inspector"
    // ------VARIABLE------

    [Serializable]
    public class LevelSelection
    {
        /// <summary>
        /// One UI entry per level, in mission order.
        /// </summary>
        public GameObject[] LevelSelectionO;
        /// <summary>
        /// Start fills this from each entry's "Slider" child, replacing any value set in the
        /// Inspector.
        /// </summary>
        public Slider[] LoadingSlder;
        /// <summary>
        /// Indexed by the saved star count; entry 0 is also used for locked levels.
        /// </summary>
        public Sprite[] Star;
        public AllMissionInfo info;
    }
    [Serializable]
    public class Weapon
    {
        /// <summary>
        /// Gun models, indexed by gun number like GunPanel, GunName, GunPrice, IsBuyedByDoller and
        /// the stat arrays.
        /// </summary>
        public GameObject[] Gun;

        public Slider slRange;
        public Slider slDamage;
        public Slider slAccuracy;

        public Slider slUpgRange;
        public Slider slUpgDamage;
        public Slider slUpgAccuracy;

        /// <summary>
        /// The slB sliders belong to the upgrade confirmation; WeaponUpgrade and YesUpdrage fill
        /// them with current, full and preview stats.
        /// </summary>
        public Slider slBRange;
        public Slider slBDamage;
        public Slider slBAccuracy;

        public Slider slBUpgRange;
        public Slider slBUpgDamage;
        public Slider slBUpgAccuracy;

        public Slider slBPlusRange;
        public Slider slBPlusDamage;
        public Slider slBPlusAccuracy;

        /// <summary>
        /// Base stats per gun. The shown value is the base plus the saved Plus bonus.
        /// </summary>
        public int[] range;
        public int[] damage;
        public int[] accuracy;

        /// <summary>
        /// Fully upgraded stats per gun. upgragevalue divides the gap to the base value into three
        /// steps.
        /// </summary>
        public int[] upgRange;
        public int[] upgDamage;
        public int[] upgAccuracy;

        public Text TxtTotalDaller;
        public Text TxtTotalMedal;
        public Text TxtTotalGarnade;
        public Text TxtTotalArmor;
        public GameObject Buy;
        public GameObject upgrade;
        public GameObject ItemUpgrade;

        public Text TxtGunName;
        public string[] GunName;

        /// <summary>
        /// True means the gun is bought with dollars, false with medals.
        /// </summary>
        public bool[] IsBuyedByDoller;
        public int[] GunPrice;
        /// <summary>
        /// Upgrade prices indexed by level, from 0 up to the highest level reached.
        /// </summary>
        public int[] upgradePrice;
        /// <summary>
        /// Medal prices for item upgrades, indexed by item level starting at 1.
        /// </summary>
        public int[] OtherItemPrice;

        public GameObject primary;
        public GameObject secondary;

        public Sprite Select_Pr_Sec;
        public Sprite UnSelect_Pr_Sec;

        /// <summary>
        /// Out-of-money panel. Its "Panel" child holds Cash, Medal, Grenade and Armor variants,
        /// each with a "_withoutnet" twin.
        /// </summary>
        public GameObject LOfMondy;
        public GameObject SWantoBuyGun;
        public GameObject SWantoBuyOtherItem;
        public GameObject SWantoUpgradeGun;
        public GameObject SWantoUpgradeItem;
        public GameObject SWantoUpgradeOtherItem;
        public Text txtCDollerBuy;
        public Text TxtCMedalUpgrade;
        public GameObject CDoller;
        public GameObject CMedal;
        /// <summary>
        /// Level indicators indexed by upgrade level; exactly one is kept active through
        /// CurrentUpgradeGun_Level.
        /// </summary>
        public GameObject[] CUpdrage;
        public Text CTxtupgradePrice;
        public GameObject CSliders;
        public GameObject CGarnade;
        public GameObject CArmor;

        public GameObject BtnOtherItem;
        public GameObject BtnGuns;
        public Image Btnprimary;
        public Image BtnSecodary;
        public Sprite BtnCheck;
        public Sprite BtnUncheck;

        /// <summary>
        /// Per-gun entries in the shop list, indexed by gun number.
        /// </summary>
        public GameObject[] GunPanel;
        /// <summary>
        /// Dollar prices used by Buy_OtherItem and YesBuyOtherItem.
        /// </summary>
        public int grenadePrice = 100;
        public int ArmorPrice = 100;
    }
    [Serializable]
    public class Menu
    {
        public Text TxtMedal;
        public Text TxtCash;
        /// <summary>
        /// The shop window that Open_Waapon and MenutoShop open.
        /// </summary>
        public GameObject Gun_modal;
    }
    [Serializable]
    public class Quest
    {
        public Text TxtMedal;
        public Text TxtCash;
        public Text TxtGarnade;
        public Text TxtArmor;
    }
    [Serializable]
    public class Store
    {
        public Text TxtMedal;
        public Text TxtCash;
    }

    [Serializable]
    public class Score
    {
        public Text TxtHeadshot;
        public Text TxtKill;
        public Text TxtTotalTime;
        public Text TxtMedal;
        public Text TxtCash;
    }
    [Serializable]
    public class Tutorial
    {
        public GameObject Menu;
        public GameObject shop;
    }

    #endregion

}
