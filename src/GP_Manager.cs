/*
 * Runs one mission's HUD and its start, end and menu flow. Start loads saved totals from
 * PlayerPrefs into the static PlayerPref fields, resets per-mission state and fills the HUD texts.
 * Update then advances the static timer, as a countdown in extra-item missions, until IsGameOver
 * or IsGamePause is set. Other scripts call Health, Ammo, KillEnemy, usegarnade and usearmor
 * during play. KillEnemy saves kill statistics and checks completion, which schedules
 * GameCompleted and then a full time stop; Timeover and GameOver end a failed mission. State is
 * shared through PlayerPref statics and PlayerPrefs keys, so values written here are read by other
 * scenes and scripts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GP_manager : MonoBehaviour
{
	/// <summary>
	/// Start copies this into PlayerPref.is_apply_chang. Hostage looks up this manager only when
	/// that flag is set.
	/// </summary>
	public bool is_apply_change;

	public GP_MainC GPMain;

	public Zoom GPZoom;

	public GP_GameComplete GPGameCompleted;

	public GP_GamePause GPGamePause;

	public GP_GameOver GPGameOver;

	public GP_MissionInfo GPMissionInfo;

	/// <summary>
	/// Taken from the player in Start and used only by Timeover to play the explosion.
	/// </summary>
	private WeaponEffects WeaponEffectsComponent;

	/// <summary>
	/// minutes and seconds hold the clock display and are recomputed on every unpaused frame.
	/// </summary>
	private float minutes;

	private float seconds;

	private float timeLeft;

	/// <summary>
	/// Static so other scripts can read elapsed mission time. Resetvalues zeroes it on each mission
	/// start, and saveTotalTime once it is added to the total.
	/// </summary>
	public static float timer;

	/// <summary>
	/// Last ammo count written to TxtAmmo, so Ammo rewrites the text only when
	/// PlayerPref.BulletLeft changes. Start sets it one above BulletLeft so that the first Ammo
	/// call always writes.
	/// </summary>
	private int bulletLeft;

	public AllMissionInfo info;

	/// <summary>
	/// Starting fill of the armor tween in StartArmor, where 1 means a full ImgArmor.
	/// </summary>
	private float armortime = 1f;

	/// <summary>
	/// One entry is drawn at random for the pause, completed and game-over screens. The int
	/// overload of Random.Range returns an index from 0 to Length-1.
	/// </summary>
	public string[] hints;

	private void Start()
	{
		AudioListener.volume = 1f;
		// This chain needs a main camera with a CameraControl whose playerObj carries an
		// FPSPlayer.
		this.WeaponEffectsComponent = Camera.main.GetComponent<CameraControl>().playerObj.GetComponent<FPSPlayer>().WeaponEffectsComponent;
		this.Resetvalues();
		PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
		PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
		PlayerPref.is_apply_chang = this.is_apply_change;
		// Each slider move copies its value into PlayerPref.Fov through ValueChangeCheck.
		this.GPZoom.ZoomSlider.onValueChanged.AddListener(delegate(float a)
		{
			this.ValueChangeCheck();
		});
		// Resetvalues has zeroed KillEnemy, so this shows "0/" followed by the enemy total.
		this.GPMain.TxtKill.text = PlayerPref.KillEnemy + "/" + PlayerPref.TotalEnemy;
		this.bulletLeft = PlayerPref.BulletLeft + 1;
		this.GPMain.TxtCash.text = PlayerPref.TotalDoller.ToString();
		this.GPMain.TxtMedal.text = PlayerPref.TotalMedal.ToString();
		this.CrossHairHide();
		// The mission number is appended to the key, so mission 3 is stored under "Total Enemy In
		// Mission 3".
		PlayerPrefs.SetInt("Total Enemy In Mission " + PlayerPref.MissionNo, PlayerPref.TotalEnemy);
		PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");
		PlayerPref.TotalArmor = PlayerPrefs.GetInt("TotalArmor");
		// The "00" format pads to two digits, so 7 shows as "07".
		this.GPMain.TxtGarnade.text = PlayerPref.TotalGrenade.ToString("00");
		this.GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString("00");
		// Must come after TotalArmor is loaded above, because it decides from that value whether
		// to show ArmorAds.
		this.ArmorAdsShow();
	}

	private void Resetvalues()
	{
		GP_manager.timer = 0f;
		// Read as minutes, since Update multiplies it by 60 for the countdown.
		PlayerPref.DefuseBombTime = this.GPMissionInfo.TotalExtraItemTime;
		PlayerPref.isExtraItemPick = this.GPMissionInfo.IsExtraItemPick;
		PlayerPref.ExtraTask_achivement = 0;
		PlayerPref.TotalExtraTask = this.GPMissionInfo.TotalExtraItemPick;
		PlayerPref.Fov = 15;
		PlayerPref.Health = 100;
		PlayerPref.KillEnemy = 0;
		PlayerPref.IsGameOver = false;
		PlayerPref.IsGamePause = false;
		PlayerPref.isMinesTextShow = false;
		PlayerPref.isGarnadeThrough = false;
	}

	public void ValueChangeCheck()
	{
		PlayerPref.Fov = (int)this.GPZoom.ZoomSlider.value;
		PlayerPref.IsGameOver = false;
		PlayerPref.IsGamePause = false;
	}

	private void Update()
	{
		// While game over or paused, the timer and the clock text stay frozen.
		if (PlayerPref.IsGameOver || PlayerPref.IsGamePause)
		{
			return;
		}
		GP_manager.timer += Time.deltaTime;
		if (PlayerPref.isExtraItemPick)
		{
			// With DefuseBombTime 2 and timer 95.5, timeLeft is 24.5 and the clock reads "0:24".
			this.timeLeft = 60f * PlayerPref.DefuseBombTime - GP_manager.timer;
			// Negative values become 0. Positive values pass through unchanged because the upper
			// bound is the value itself.
			this.timeLeft = Mathf.Clamp(this.timeLeft, 0f, this.timeLeft);
			this.minutes = Mathf.Floor(this.timeLeft / 60f);
			this.seconds = Mathf.Floor(this.timeLeft % 60f);
			if (this.timeLeft <= 10f)
			{
				this.GPMain.TxtTime.color = Color.red;
			}
			// Timeover runs once when time hits 0; GameOver follows one second later.
			if (this.timeLeft <= 0f && !base.IsInvoking("GameOver"))
			{
				this.Timeover(Camera.main.transform.position);
			}
		}
		else
		{
			// Without a countdown the clock shows elapsed time, so a timer of 125 reads "2:05".
			this.minutes = Mathf.Floor(GP_manager.timer / 60f);
			this.seconds = Mathf.Floor(GP_manager.timer % 60f);
		}
		this.GPMain.TxtTime.text = string.Format("{0:0}:{1:00}", this.minutes, this.seconds);
		// On Android the back key shows the pause object and stops time directly, without calling
		// Pause.
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			this.GPMain.Pause.SetActive(true);
			Time.timeScale = 0f;
		}
	}

	/// <summary>
	/// Ends a countdown mission. It deals 200 damage to the player, empties the health bar, plays
	/// an explosion at point and schedules GameOver after one second.
	/// </summary>
	public void Timeover(Vector3 point)
	{
		// Needs a scene object named "FPS Player".
		GameObject.Find("FPS Player").GetComponent<FPSPlayer>().ApplyDamage(200f, null, false);
		this.Health(0f);
		this.WeaponEffectsComponent.ExplosionEffect(point);
		base.Invoke("GameOver", 1f);
	}

	public void Health(float health)
	{
		// The int cast truncates, so 39.6 is stored as 39.
		PlayerPref.Health = (int)Mathf.Clamp(health, 0f, 100f);
		// The threshold uses the rounded value. For 39.6 this gives 40, which shows the plain bar
		// even though 39 is stored.
		if (Mathf.Clamp(Mathf.Round(health), 0f, 100f) >= 40f)
		{
			this.GPMain.powerbar.transform.FindChild("bar_simple").gameObject.SetActive(true);
			this.GPMain.powerbar.transform.FindChild("bar_glow").gameObject.SetActive(false);
			this.GPMain.healthanimation.SetActive(false);
		}
		else
		{
			this.GPMain.healthanimation.SetActive(true);
			this.GPMain.powerbar.transform.FindChild("bar_simple").gameObject.SetActive(false);
			this.GPMain.powerbar.transform.FindChild("bar_glow").gameObject.SetActive(true);
		}
		// Fill runs from 0 to 1, so a health of 75 fills 0.75 of the bar.
		this.GPMain.powerbar.transform.FindChild("bar_simple").GetComponent<Image>().fillAmount = PlayerPref.Health * 0.01f;
		this.GPMain.powerbar.transform.FindChild("bar_glow").GetComponent<Image>().fillAmount = PlayerPref.Health * 0.01f;
	}

	public void usegarnade()
	{
		// Re-reads the saved count, so PlayerPrefs and not the static field decides what is left.
		PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");
		PlayerPref.TotalGrenade--;
		// A count of 0 goes to -1 and is clamped back to 0.
		PlayerPref.TotalGrenade = Mathf.Clamp(PlayerPref.TotalGrenade, 0, PlayerPref.TotalGrenade);
		PlayerPrefs.SetInt("TotalGarnade", PlayerPref.TotalGrenade);
		this.GPMain.TxtGarnade.text = Mathf.Clamp(PlayerPref.TotalGrenade, 0, PlayerPref.TotalGrenade) + string.Empty;
	}

	public void usearmor()
	{
		PlayerPref.TotalArmor = PlayerPrefs.GetInt("TotalArmor");
		// Armor can start only when none is active and at least one is owned. Using one saves the
		// new count, fills ImgArmor and lights the glow.
		if (!PlayerPref.IsPickArmor && PlayerPref.TotalArmor >= 1)
		{
			PlayerPref.TotalArmor--;
			PlayerPref.TotalArmor = Mathf.Clamp(PlayerPref.TotalArmor, 0, PlayerPref.TotalArmor);
			PlayerPrefs.SetInt("TotalArmor", PlayerPref.TotalArmor);
			this.GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString("00");
			this.GPMain.ImgArmor.fillAmount = 1f;
			PlayerPref.IsPickArmor = true;
			this.GPMain.GlowArmor.SetActive(true);
			base.gameObject.GetComponent<ExtraItemADs>().armorPick_in();
		}
	}

	public void ArmorAdsShow()
	{
		// Clears both armor flags, then shows ArmorAds only when no armor is left.
		PlayerPref.IsPickArmor = false;
		PlayerPref.IsStartArmor = false;
		if (PlayerPref.TotalArmor <= 0)
		{
			this.GPMain.ArmorAds.SetActive(true);
		}
		else
		{
			this.GPMain.ArmorAds.SetActive(false);
		}
	}

	public void StartArmor()
	{
		// The value is written just before it is read, so the duration is always 3 × 5 = 15
		// seconds.
		PlayerPrefs.SetInt("upgradearmor", 3);
		float duration = PlayerPrefs.GetInt("upgradearmor") * 5;
		this.armortime = 1f;
		// iTween calls UpdateArmor on each step and armorend at the end, both by name. Renaming
		// either method stops the fill or the reset.
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			this.armortime,
			"to",
			this.armortime * 0f,
			"time",
			duration,
			"onupdate",
			"UpdateArmor",
			"oncomplete",
			"armorend"
		}));
	}

	private void UpdateArmor(float newvalue)
	{
		this.GPMain.ImgArmor.fillAmount = newvalue;
	}

	private void armorend()
	{
		// Clearing IsPickArmor lets usearmor start the next armor.
		PlayerPref.IsPickArmor = false;
		PlayerPref.IsStartArmor = false;
		this.GPMain.GlowArmor.SetActive(false);
		this.ArmorAdsShow();
	}

	public void Ammo()
	{
		if (this.bulletLeft != PlayerPref.BulletLeft)
		{
			this.bulletLeft = PlayerPref.BulletLeft;
			this.GPMain.TxtAmmo.text = PlayerPref.BulletLeft + "/" + PlayerPref.Ammo;
		}
	}

	/// <summary>
	/// Refreshes the kill text, adds to three saved counters, checks for completion and then lets a
	/// Target component on this object check its area.
	/// </summary>
	public void KillEnemy()
	{
		this.GPMain.TxtKill.text = PlayerPref.KillEnemy + "/" + PlayerPref.TotalEnemy;
		this.saveTotalEnemiesInMission();
		this.SaveTotalEnemiesKillInAllMission();
		this.SaveTotalEnemiesKillByWeapon();
		this.CheckMissionCompleteCondition();
		if (base.gameObject.GetComponent<Target>())
		{
			base.gameObject.GetComponent<Target>().checkClearArea();
		}
	}

	public void CheckMissionCompleteCondition()
	{
		// A mission needs every enemy killed. In an extra-item mission it also needs
		// ExtraTask_achivement to reach TotalExtraItemPick.
		if (PlayerPref.KillEnemy >= PlayerPref.TotalEnemy)
		{
			if (this.GPMissionInfo.IsExtraItemPick)
			{
				if (PlayerPref.ExtraTask_achivement >= this.GPMissionInfo.TotalExtraItemPick)
				{
					if (GameObject.Find("GP_Manager").GetComponent<GP_animation>())
					{
						GameObject.Find("GP_Manager").GetComponent<GP_animation>().ExtraTaskCompleteHide();
					}
					this.ratesusandlevelcompletesave();
					// GameCompleted runs at 2 s and TimeControll stops time at 3 s, after the
					// complete screen is up.
					base.Invoke("GameCompleted", 2f);
					Debug.Log("(allkill = " + PlayerPref.KillEnemy);
					base.Invoke("TimeControll", 3f);
				}
				// All enemies are dead but no extra task is done yet, so the target task text is
				// shown.
				if (PlayerPref.ExtraTask_achivement == 0 && GameObject.Find("GP_Manager").GetComponent<GP_animation>())
				{
					GameObject.Find("GP_Manager").GetComponent<GP_animation>().TargetTaskTextShow();
				}
			}
			else
			{
				this.ratesusandlevelcompletesave();
				base.Invoke("GameCompleted", 2f);
				base.Invoke("TimeControll", 3f);
			}
		}
	}

	public void ratesusandlevelcompletesave()
	{
		// Offers the rate window only when online and not yet rated. RateUs sets IsRate to 1.
		if (Application.internetReachability != NetworkReachability.NotReachable && PlayerPrefs.GetInt("IsRate") == 0)
		{
			base.StartCoroutine(this.EnjoyingWindow_in());
		}
		// Unlocks the next mission only when the stored count has not passed this one. Mission 2
		// with a stored 2 writes 3, and a stored 5 stays 5.
		if (PlayerPrefs.GetInt("Total_unlock_levels") <= PlayerPref.MissionNo)
		{
			PlayerPrefs.SetInt("Total_unlock_levels", PlayerPref.MissionNo + 1);
		}
		// For mission 5 the count is set to 5, which also overrides the write above.
		if (PlayerPref.MissionNo == 5)
		{
			PlayerPrefs.SetInt("Total_unlock_levels", 5);
		}
	}

	private void TimeControll()
	{
		Time.timeScale = 0f;
	}

	public void saveTotalEnemiesInMission()
	{
		// Keeps the best kill count per mission. The key has no space before the number, so
		// mission 4 uses "Total Enemies Kill In Mission4".
		if (PlayerPref.KillEnemy > PlayerPrefs.GetInt("Total Enemies Kill In Mission" + PlayerPref.MissionNo))
		{
			PlayerPrefs.SetInt("Total Enemies Kill In Mission" + PlayerPref.MissionNo, PlayerPref.KillEnemy);
		}
	}

	public void SaveTotalEnemiesKillInAllMission()
	{
		// Each call adds exactly one kill to the lifetime counter.
		int kills = PlayerPrefs.GetInt("Total Enemies Kills In All Missions");
		kills++;
		PlayerPrefs.SetInt("Total Enemies Kills In All Missions", kills);
	}

	public void SaveTotalEnemiesKillByWeapon()
	{
		// Per-weapon counter, keyed by the current weapon name.
		int kills = PlayerPrefs.GetInt("Total Enemies Kills By Weapon " + PlayerPref.CurrentWeaponName);
		kills++;
		PlayerPrefs.SetInt("Total Enemies Kills By Weapon " + PlayerPref.CurrentWeaponName, kills);
	}

	/// <summary>
	/// The key is "Total " plus shottype, so "HeadShot" counts under "Total HeadShot" and also
	/// plays the ExtraItemADs headshot animation.
	/// </summary>
	public void SaveTotalHeadShoot(string shottype)
	{
		int shots = PlayerPrefs.GetInt("Total " + shottype);
		shots++;
		if (shottype == "HeadShot")
		{
			base.gameObject.GetComponent<ExtraItemADs>().headshoot_in();
		}
		PlayerPrefs.SetInt("Total " + shottype, shots);
	}

	public void saveTotalTime()
	{
		PlayerPref.TotalTimePlayed = PlayerPrefs.GetFloat("Total Time Played");
		PlayerPref.TotalTimePlayed += GP_manager.timer;
		PlayerPrefs.SetFloat("Total Time Played", PlayerPref.TotalTimePlayed);
		// Zeroing the timer stops a later call from adding the same time twice.
		GP_manager.timer = 0f;
	}

	public void GameCompleted()
	{
		base.StartCoroutine(Admob_Ads.instance.Delay_ShowInterStitial(1.5f));
		Admob_Ads.instance.show_BannerAds();
		AudioListener.volume = 0f;
		this.GPGamePause.music.Pause();
		// Setting IsGameOver halts Update's clock before time is stopped below.
		PlayerPref.IsGameOver = true;
		this.saveTotalTime();
		this.GPGameCompleted.Gamecompleted.SetActive(true);
		this.GPMain.Menu.SetActive(false);
		this.GPMain.Minimap.SetActive(false);
		this.GPMain.FPSMenu.SetActive(false);
		this.GPGameCompleted.Hint.text = this.hints[UnityEngine.Random.Range(0, this.hints.Length)];
		this.GPGameCompleted.TxtQuest.text = PlayerPref.TotalQuest.ToString();
		// The reward is 12 plus 2 per kill, so 5 kills adds 22. GameOver pays the same amount.
		PlayerPref.TotalDoller = PlayerPref.TotalDoller + 12 + PlayerPref.KillEnemy * 2;
		this.GPGameCompleted.TxtCash.text = "+" + (12 + PlayerPref.KillEnemy * 2);
		PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Refreshes the HUD texts from the static fields only, without reading PlayerPrefs. Unity also
	/// calls a method with this name in the editor when the component is reset.
	/// </summary>
	public void Reset()
	{
		this.GPMain.TxtCash.text = PlayerPref.TotalDoller.ToString();
		this.GPMain.TxtMedal.text = PlayerPref.TotalMedal.ToString();
		this.GPMain.TxtGarnade.text = PlayerPref.TotalGrenade.ToString("00");
		this.GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString("00");
	}

	public void CrossHairColer_red()
	{
		if (this.GPMain.crossHair1.GetComponent<Image>().color != Color.red)
		{
			this.GPMain.crossHair1.GetComponent<Image>().color = Color.red;
		}
		this.GPMain.crossHair1.GetComponent<Image>().color = Color.red;
	}

	public void CrossHairColer_white()
	{
		this.GPMain.crossHair1.GetComponent<Image>().color = Color.white;
		if (this.GPMain.crossHair1.GetComponent<Image>().color != Color.white)
		{
			this.GPMain.crossHair1.GetComponent<Image>().color = Color.white;
		}
	}

	public void CrossHairHide()
	{
		this.GPMain.crossHair1.SetActive(false);
	}

	public void CrossHairShow()
	{
		this.GPMain.crossHair1.SetActive(true);
	}

	/// <summary>
	/// Hides the on-screen controls and crosshair and sets the slider to 25. When this changes the
	/// value, the slider's listener also runs. The gun moves to layer 22 and the scope image
	/// appears only after 0.25 s.
	/// </summary>
	public void Zoom_in1()
	{
		this.GPZoom.MainMenu.SetActive(false);
		this.GPZoom.Jump.SetActive(false);
		this.GPZoom.garnade.SetActive(false);
		this.GPZoom.Gun.SetActive(false);
		this.GPZoom.MoveInput.SetActive(false);
		base.StartCoroutine(this.SetLayerOnAll(22, 0.25f));
		this.GPZoom.ZoomSlider.value = 25f;
		PlayerPref.Fov = (int)this.GPZoom.ZoomSlider.value;
		this.GPMain.crossHair1.GetComponent<Image>().enabled = false;
		this.GPMain.crossCentre.GetComponent<Image>().enabled = false;
		this.CrossHairHide();
		PlayerPref.IsZoom = true;
	}

	public void Zoom_out()
	{
		// Cleared first, so a zoom-in coroutine still waiting sees it and exits.
		PlayerPref.IsZoom = false;
		this.GPZoom.Zoomimage.SetActive(false);
		this.GPZoom.MainMenu.SetActive(true);
		this.GPZoom.Jump.SetActive(true);
		this.GPZoom.garnade.SetActive(true);
		this.GPZoom.Gun.SetActive(true);
		this.GPZoom.MoveInput.SetActive(true);
		// Moves the gun back to layer 8 after a zero-second wait.
		base.StartCoroutine(this.SetLayerOnAll(8, 0f));
		this.GPZoom.WeaponCamera.fieldOfView = 90f;
		this.GPMain.crossHair1.GetComponent<Image>().enabled = true;
		this.GPMain.crossCentre.GetComponent<Image>().enabled = true;
		this.CrossHairHide();
	}

	private IEnumerator SetLayerOnAll(int layer, float delay)
	{
		yield return new WaitForSeconds(delay);
		// A zoom out within the delay leaves the gun and the scope image as they are.
		if (layer == 22 && !PlayerPref.IsZoom)
		{
			yield break;
		}
		GameObject obj = PlayerPref.CurrentGun;
		this.CrossHairHide();
		obj.layer = layer;
		// With true, this returns inactive children as well as obj itself.
		Transform[] allChildren = obj.GetComponentsInChildren<Transform>(true);
		foreach (Transform child in allChildren)
		{
			child.gameObject.layer = layer;
		}
		if (layer == 22)
		{
			this.GPZoom.Zoomimage.SetActive(true);
		}
	}

	public void Replay()
	{
		Admob_Ads.instance.hide_BannerAds();
		// Time is restored before reloading, because the end and pause screens leave it at 0.
		Time.timeScale = 1f;
		this.saveTotalTime();
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void Resume()
	{
		AudioListener.volume = 1f;
		this.musiconnoff();
		Time.timeScale = 1f;
		PlayerPref.IsGamePause = false;
		Admob_Ads.instance.hide_BannerAds();
	}

	public void NextMission()
	{
		Admob_Ads.instance.hide_BannerAds();
		// The index used by LoadLevel and the arrays below both come from this single value.
		int nextMission = PlayerPref.MissionNo + 1;
		// This unlocks the next mission, unless the stored count is already higher.
		if (PlayerPrefs.GetInt("Total_unlock_levels") <= PlayerPref.MissionNo)
		{
			PlayerPrefs.SetInt("Total_unlock_levels", PlayerPref.MissionNo + 1);
		}
		PlayerPref.IsComeFromMenu = true;
		this.info = GameObject.Find("AllMissionInfo").gameObject.GetComponent<AllMissionInfo>();
		PlayerPref.LevelNo = nextMission;
		PlayerPref.MissionNo = nextMission;
		// Mission numbers are 1-based and the info arrays are 0-based. The scene index must match
		// the mission number.
		PlayerPref.MissionTask = this.info.MissionTask[nextMission - 1];
		PlayerPref.MissionName = this.info.MissionName[nextMission - 1];
		PlayerPref.TotalEnemy = this.info.TotalKillInMission[nextMission - 1];
		Debug.Log("Totalkillenmies==  " + PlayerPref.TotalEnemy);
		Time.timeScale = 1f;
		Application.LoadLevel(nextMission);
		// Set again after LoadLevel is requested.
		PlayerPref.IsComeFromMenu = true;
	}

	public void Home()
	{
		Admob_Ads.instance.hide_BannerAds();
		Time.timeScale = 1f;
		this.saveTotalTime();
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Sets only IsGamePause, which freezes Update's clock. It does not change timeScale.
	/// </summary>
	public void Pause()
	{
		base.StartCoroutine(Admob_Ads.instance.Delay_ShowInterStitial(0.25f));
		Admob_Ads.instance.show_BannerAds();
		AudioListener.volume = 0f;
		this.GPGamePause.music.Pause();
		this.GPGamePause.hint.text = this.hints[UnityEngine.Random.Range(0, this.hints.Length)];
		PlayerPref.IsGamePause = true;
		// Both bottom panels are hidden first, then the one matching the current connectivity is
		// shown.
		GameObject panel = this.GPGamePause.Pause.transform.FindChild("Panel").gameObject;
		panel.transform.FindChild("BOTTOM").gameObject.SetActive(false);
		panel.transform.FindChild("BOTTOM_withoutnet").gameObject.SetActive(false);
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			panel.transform.FindChild("BOTTOM_withoutnet").gameObject.SetActive(true);
		}
		else
		{
			panel.transform.FindChild("BOTTOM").gameObject.SetActive(true);
		}
	}

	public void setting()
	{
		Time.timeScale = 0f;
	}

	public void unsetting()
	{
		Time.timeScale = 1f;
	}

	public void GameOver()
	{
		Admob_Ads.instance.show_BannerAds();
		AudioListener.volume = 0f;
		// Needs a ColorCorrectionCurves component on the main camera, which is switched on for the
		// game-over look.
		Camera.main.transform.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = true;
		this.GPGamePause.music.Pause();
		PlayerPref.IsGameOver = true;
		this.GPMain.Menu.SetActive(false);
		this.GPMain.Minimap.SetActive(false);
		this.GPMain.FPSMenu.SetActive(false);
		this.GPGameOver.GameOver.SetActive(true);
		this.GPGameOver.Hint.text = this.hints[UnityEngine.Random.Range(0, this.hints.Length)];
		this.GPGameOver.Quest.text = PlayerPref.TotalQuest.ToString();
		PlayerPref.TotalDoller = PlayerPref.TotalDoller + 12 + PlayerPref.KillEnemy * 2;
		this.GPGameOver.Cash.text = "+" + (12 + PlayerPref.KillEnemy * 2);
		PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
		base.StartCoroutine(Admob_Ads.instance.Delay_ShowInterStitial(1.5f));
		Time.timeScale = 0f;
	}

	public void healthTextanimate()
	{
		base.gameObject.GetComponent<ExtraItemADs>().healthfull_in();
	}

	public void magzinefullanimation()
	{
		base.gameObject.GetComponent<ExtraItemADs>().Resetmagzine();
	}

	public void musiconnoff()
	{
		// With music set to 1, Play starts the track from the start. Otherwise UnPause resumes it
		// where Pause left it.
		if (PlayerPrefs.GetInt("music") == 1)
		{
			this.GPGamePause.music.Play();
		}
		else
		{
			this.GPGamePause.music.UnPause();
		}
	}

	private IEnumerator EnjoyingWindow_in()
	{
		// Real time is used because GameCompleted stops time at 2 s, before the window opens at
		// 2.7 s.
		yield return new WaitForSecondsRealtime(2.7f);
		base.gameObject.GetComponent<ExtraItemADs>().EnjoyingWindwoAnimate_in();
	}

	public void EnjoyingWindow_out()
	{
		base.gameObject.GetComponent<ExtraItemADs>().EnjoyingWindwoAnimate_out();
	}

	public void RateUs(string url)
	{
		// Storing 1 stops ratesusandlevelcompletesave from offering the window again.
		PlayerPrefs.SetInt("IsRate", 1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
		base.gameObject.GetComponent<ExtraItemADs>().RateusAnimate_out();
	}

	/// <summary>
	/// Inspector groups of HUD references that this manager switches and fills.
	/// </summary>
	[Serializable]
	public class GP_MainC
	{
		public Text TxtCash;

		public Text TxtMedal;

		public Text TxtTime;

		public Text TxtKill;

		public Text TxtAmmo;

		public Text TxtGarnade;

		public Text TxtArmor;

		public Image ImgArmor;

		public Image PowerBar;

		public GameObject crossHair1;

		public GameObject crossCentre;

		public GameObject Menu;

		public GameObject Pause;

		public GameObject Minimap;

		public GameObject FPSMenu;

		public GameObject GlowArmor;

		public GameObject powerbar;

		public GameObject ArmorAds;

		public GameObject healthanimation;
	}

	[Serializable]
	public class Zoom
	{
		public GameObject Zoomimage;

		public GameObject MainMenu;

		public GameObject Jump;

		public GameObject garnade;

		public GameObject Gun;

		public GameObject MoveInput;

		public Slider ZoomSlider;

		public Camera WeaponCamera;
	}

	[Serializable]
	public class GP_GameComplete
	{
		public Text TxtCash;

		public Text TxtQuest;

		public Text Hint;

		public GameObject Gamecompleted;
	}

	[Serializable]
	public class GP_GamePause
	{
		public Text hint;

		public GameObject Pause;

		public AudioSource music;
	}

	[Serializable]
	public class GP_GameOver
	{
		public GameObject GameOver;

		public Text Cash;

		public Text Quest;

		public Text Hint;
	}

	/// <summary>
	/// Per-scene mission settings copied into PlayerPref by Resetvalues. TotalExtraItemTime is in
	/// minutes.
	/// </summary>
	[Serializable]
	public class GP_MissionInfo
	{
		public int TotalExtraItemTime;

		public bool IsExtraItemPick;

		public int TotalExtraItemPick;
	}
}
