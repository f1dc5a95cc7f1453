/*
 * Plays the menu's three counter pop-ups, the quest medal gain and the shop's cash and medal
 * spending, each by moving its element in with its children.
 */
using System;
using UnityEngine;

// Menu counter animations
public class MM_Animation : MonoBehaviour
{
    public GAui QuestMedal;
    public GAui ShopCash;
    public GAui ShopMedal;

    public void QuestMedalA()
    {
        QuestMedal.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }
    public void ShopCashA()
    {
        ShopCash.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }
    public void ShopMedalA()
    {
        ShopMedal.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }
}
