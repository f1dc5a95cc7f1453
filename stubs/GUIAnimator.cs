// Stand-in for the GUI Animator package (GUIAnimSystem, GAui): moving in shows an element, moving
// out hides it; no tweening is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace GUIAnimator { }
namespace GUIAnimatorInternals { }

public class GUIAnimSystem
{
    public enum eGUIMove { Self, SelfAndChildren }

    public static readonly GUIAnimSystem Instance = new GUIAnimSystem();

    public bool m_AutoAnimation = true;

    /// <summary>The canvases whose graphic raycaster takes input.</summary>
    public readonly HashSet<Canvas> raycastCanvases = new HashSet<Canvas>();

    public void SetGraphicRaycasterEnable(Canvas canvas, bool enable)
    {
        if (enable) raycastCanvases.Add(canvas);
        else raycastCanvases.Remove(canvas);
    }
}

public class GAui : MonoBehaviour
{
    public void MoveIn(GUIAnimSystem.eGUIMove how)
    {
        gameObject.SetActive(true);
        if (how != GUIAnimSystem.eGUIMove.SelfAndChildren) return;
        foreach (Transform t in gameObject.GetComponentsInChildren<Transform>(true)) t.gameObject.SetActive(true);
    }

    public void MoveOut(GUIAnimSystem.eGUIMove how)
    {
        gameObject.SetActive(false);
    }
}
