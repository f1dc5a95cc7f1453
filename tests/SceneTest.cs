/*
 * Resets the game's global state before every test, then drives levels through Host and reads the
 * resulting scene by slash-separated object paths. Because prefs, time scale, platform and network
 * state are all static, tests in this assembly run one at a time rather than in parallel. Load and
 * Open step frames, and Obj and the helpers built on it inspect what those frames produced.
 */
using System;
using System.Globalization;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh install of the game would: no saved prefs, default device.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        PlayerPrefs.DeleteAll();
        // Every public field of PlayerPref is set back to its type's default (zero, false or
        // null), so values an earlier test stored don't carry into the next.
        foreach (FieldInfo f in typeof(PlayerPref).GetFields())
        {
            f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        }
        MM_manager.add_fre = 2;
        Time.timeScale = 1f;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.platform = RuntimePlatform.WindowsEditor;
        Application.openedURLs.Clear();
        Scenes.Register();
    }

    /// <summary>Loads a level and runs its first frame.</summary>
    protected static void Load(int level)
    {
        Host.LoadLevel(level);
        // One frame of 1/30 s, about 0.033 s.
        Host.Frame(1f / 30f);
    }

    /// <summary>Opens a mission from the menu, as the player does, and runs its first frame.</summary>
    protected static void Open(int mission)
    {
        Load(0);
        GameObject.Find("MM_Manager").GetComponent<MM_manager>().OpenLevel(mission);
        Host.Frame(1f / 30f);
        Host.Frame(1f / 30f);
    }

    protected static void Wait(float seconds)
    {
        Host.Run(seconds);
    }

    protected static GameObject Obj(string path)
    {
        string[] names = path.Split('/');
        Transform t = GameObject.Find(names[0]).transform;
        // Names after the first are looked up among direct children: "A/B/C" finds A, then its
        // child B, then B's child C; a missing name fails with a null reference.
        for (int i = 1; i < names.Length; i++) t = t.FindChild(names[i]);
        return t.gameObject;
    }

    protected static string Text(string path)
    {
        return Obj(path).GetComponent<Text>().text;
    }

    protected static bool Active(string path)
    {
        return Obj(path).activeInHierarchy;
    }

    protected static MM_manager Menu { get { return GameObject.Find("MM_Manager").GetComponent<MM_manager>(); } }

    protected static GP_manager Mission { get { return GameObject.Find("GP_Manager").GetComponent<GP_manager>(); } }

    protected static Admob_Ads Ads(string manager)
    {
        return GameObject.Find(manager).GetComponent<Admob_Ads>();
    }

    protected static BannerView Banner(string manager)
    {
        // The bannerView field is private, so it is read through reflection.
        return (BannerView)typeof(Admob_Ads).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ads(manager));
    }
}
