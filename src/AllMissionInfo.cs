using System;
using UnityEngine;

/// <summary>
/// Every mission's name, task and enemy count, indexed by mission number - 1.
/// </summary>
public class AllMissionInfo : MonoBehaviour
{
	public string[] MissionName;

	public string[] MissionTask;

	public int[] TotalKillInMission;
}
