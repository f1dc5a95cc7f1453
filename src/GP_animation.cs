/*
 * Shows the target-task prompt and hides the extra-task prompt, moving each element in or out
 * together with its children.
 */
using System;
using UnityEngine;

/// <summary>
/// The mission's task prompts.
/// </summary>
public class GP_animation : MonoBehaviour
{
	public GAui ExtraTaskComplete;

	public GAui TargetTaskText;

	public void ExtraTaskCompleteHide()
	{
		this.ExtraTaskComplete.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void TargetTaskTextShow()
	{
		this.TargetTaskText.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}
}
