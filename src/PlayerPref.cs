/*
 * Keeps run-wide game state in static fields, so every scene and script reads and writes the same
 * values without passing them around. The mission scene sets CurrentGun, CurrentWeaponName, Ammo
 * and BulletLeft as it is built, and the console's pref command can set any public field by name
 * through reflection. Nothing in this class resets the fields between levels.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// State shared by the scenes for the whole run. What must outlive the run is saved with PlayerPrefs.
/// </summary>
public static class PlayerPref
{
	public static bool is_apply_chang;

	public static bool IsGameOver;

	public static bool IsGamePause;

	public static bool isMinesTextShow;

	public static bool isGarnadeThrough;

	public static bool isExtraItemPick;

	public static bool IsPickArmor;

	public static bool IsStartArmor;

	public static bool IsZoom;

	public static bool IsComeFromMenu;

	public static int TotalDoller;

	public static int TotalMedal;

	public static int TotalGrenade;

	public static int TotalArmor;

	public static int KillEnemy;

	public static int TotalEnemy;

	/// <summary>
	/// ExtraItemADs refills BulletLeft to Ammo, and the mission scene starts both at 30.
	/// </summary>
	public static int BulletLeft;

	public static int Ammo;

	public static int MissionNo;

	public static int LevelNo;

	public static int DefuseBombTime;

	public static int ExtraTask_achivement;

	public static int TotalExtraTask;

	public static int Fov;

	public static int Health;

	public static int TotalQuest;

	public static int primarygun;

	public static int secondarygun;

	public static float TotalTimePlayed;

	public static string RewardedBonusType;

	public static string CurrentWeaponName;

	public static string MissionName;

	public static string MissionTask;

	public static GameObject CurrentGun;

	public static Slider Menu_Loading;
}
