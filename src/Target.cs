using System;
using UnityEngine;

/// <summary>
/// Hands each kill of the mission on to its hostage.
/// </summary>
public class Target : MonoBehaviour
{
	public Hostage hostage;

	public void checkClearArea()
	{
		this.hostage.Rescue_hostage();
	}
}
