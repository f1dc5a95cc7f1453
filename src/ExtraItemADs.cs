/*
 * Shows the mission's pop-up messages and grants the two video rewards, working through the
 * GP_manager on the same object. Each _in method moves its element in, which switches it and all
 * its children on, and each _out method switches it off. The health reward calls Health(100) and
 * then shows the full-health pop-up. The bullet reward refills the magazine, calls
 * GP_manager.Ammo, and then shows the magazine pop-up.
 */
using System;
using UnityEngine;

/// <summary>
/// The mission's pick-up and window animations, and the rewards of the health and bullet videos.
/// </summary>
public class ExtraItemADs : MonoBehaviour
{
	public GAui FreeGrenade;

	public GAui ArmorPick;

	public GAui HeadShoot;

	public GAui HealthFull;

	public GAui Magzine;

	public GAui EnjoyingWindow;

	/// <summary>
	/// In the mission scene this is the same element as EnjoyingWindow, so RateusAnimate_out hides
	/// that window.
	/// </summary>
	public GAui RateusWindow;

	public void HealthAdsByVedioAds()
	{
		base.GetComponent<GP_manager>().Health(100f);
		this.healthfull_in();
	}

	public void BulletAdsByVedioAds()
	{
		// With Ammo 30 and 4 rounds left, BulletLeft becomes 30 before GP_manager.Ammo is called.
		PlayerPref.BulletLeft = PlayerPref.Ammo;
		base.GetComponent<GP_manager>().Ammo();
		this.Resetmagzine();
	}

	public void FreeGrenade_in()
	{
		this.FreeGrenade.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	/// <summary>
	/// Shows the armour and starts its drain.
	/// </summary>
	public void armorPick_in()
	{
		this.ArmorPick.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
		PlayerPref.IsStartArmor = true;
		base.GetComponent<GP_manager>().StartArmor();
	}

	public void headshoot_in()
	{
		this.HeadShoot.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void healthfull_in()
	{
		this.HealthFull.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void Resetmagzine()
	{
		this.Magzine.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void EnjoyingWindwoAnimate_in()
	{
		this.EnjoyingWindow.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void EnjoyingWindwoAnimate_out()
	{
		this.EnjoyingWindow.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void RateusAnimate_out()
	{
		this.RateusWindow.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}
}
