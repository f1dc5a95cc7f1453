/*
 * Shows a timed intro panel. newsd plays music, animates title and skip, opens Missioninfosimple
 * after skiptime seconds and destroys this object one second after that.
 */
using System;
using UnityEngine;

public class Info : MonoBehaviour
{
	public Canvas m_Canvas;

	public GAui title;

	public GAui skip;

	public AudioSource music;

	public GameObject Missioninfosimple;

	public int skiptime = 20;

	private void Start()
	{
		GUIAnimSystem.Instance.SetGraphicRaycasterEnable(this.m_Canvas, true);
	}

	private void Awake()
	{
		if (base.enabled)
		{
			// Turns off automatic animation so that newsd starts the moves.
			GUIAnimSystem.Instance.m_AutoAnimation = false;
		}
	}

	public void newsd()
	{
		base.Invoke("startotherinfo", this.skiptime);
		this.music.Play();
		this.title.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
		this.skip.MoveIn(GUIAnimSystem.eGUIMove.Self);
		UnityEngine.Object.Destroy(base.gameObject, this.skiptime + 1f);
	}

	public void startotherinfo()
	{
		this.Missioninfosimple.SetActive(true);
	}

	public void skipinfo()
	{
		// Only cancels the delayed panel. The destroy from newsd still happens.
		base.CancelInvoke("startotherinfo");
	}
}
