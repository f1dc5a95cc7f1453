// The start: loads the menu, then reads lines from standard input until it ends and does the
// engine's part for each (button presses, frames, device state), as README.md describes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    private const float Frame = 1f / 30f;

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Host.LoadLevel(0);
        Host.Frame(Frame);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            string mistake = Do(line.Trim(), words);
            if (mistake != null) Console.WriteLine(mistake);
        }
    }

    /// <summary>Does one line; returns what was wrong with it, or null.</summary>
    private static string Do(string line, string[] words)
    {
        int at = line.LastIndexOf(" SetActive ");
        if (at > 0) return SetActive(line.Substring(0, at), line.Substring(at + 11).Trim());
        switch (words[0])
        {
            case "wait":
                float seconds;
                if (words.Length < 2 || !float.TryParse(words[1], out seconds)) return "wait takes a number of seconds";
                Host.Run(seconds);
                return null;
            case "key":
                KeyCode key;
                if (words.Length < 2 || !Enum.TryParse(words[1], out key)) return "key takes one of " + string.Join(", ", Enum.GetNames(typeof(KeyCode)));
                Host.PressKey(key);
                Step(null);
                return null;
            case "online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; return null;
            case "offline": Application.internetReachability = NetworkReachability.NotReachable; return null;
            case "android": Application.platform = RuntimePlatform.Android; return null;
            case "pref": return words.Length < 3 ? "pref takes a field and a value" : SetPref(words[1], words[2]);
            case "show": Show(); return null;
            default: return words.Length < 2 ? "a press takes an object and a method" : Press(words[0], words[1], words.Length > 2 ? words[2] : null);
        }
    }

    /// <summary>Sets a PlayerPref field as the FPS kit's weapon and enemy code would.</summary>
    private static string SetPref(string field, string value)
    {
        FieldInfo f = typeof(PlayerPref).GetField(field);
        if (f == null) return "no PlayerPref field " + field;
        object v = Argument(value, f.FieldType);
        if (v == null) return "cannot set " + field + " (" + f.FieldType.Name + ") to " + value;
        f.SetValue(null, v);
        return null;
    }

    /// <summary>A button press: the handler on the object, with its one argument, in a frame.</summary>
    private static string Press(string objectName, string method, string argument)
    {
        GameObject go = GameObject.Find(objectName);
        if (go == null) return "no active object " + objectName;
        foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(false))
        {
            if (b.gameObject != go) continue;
            foreach (MethodInfo m in b.GetType().GetMethods())
            {
                ParameterInfo[] p = m.GetParameters();
                if (m.Name != method || p.Length != (argument == null ? 0 : 1)) continue;
                object arg = argument == null ? null : Argument(argument, p[0].ParameterType);
                if (argument != null && arg == null) return "cannot pass " + argument + " to " + method + " (" + p[0].ParameterType.Name + ")";
                Step(() =>
                {
                    try
                    {
                        m.Invoke(b, argument == null ? null : new[] { arg });
                    }
                    catch (TargetInvocationException e)
                    {
                        Host.LogException(b, method, e.InnerException);
                    }
                });
                return null;
            }
        }
        return "no handler " + objectName + "." + method;
    }

    /// <summary>
    /// Runs a frame with the input handled in it, as the engine handles a press; when that frame loads a level, runs the
    /// level's first frame too, after which the engine first draws it.
    /// </summary>
    private static void Step(Action input)
    {
        if (Host.Frame(Frame, input)) Host.Frame(Frame);
    }

    /// <summary>The argument as the handler's type: an active object by name, a number, or the text; null when it is none.</summary>
    private static object Argument(string text, Type type)
    {
        if (type == typeof(GameObject)) return GameObject.Find(text);
        if (type == typeof(string)) return text;
        try
        {
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
        {
            return null;
        }
    }

    /// <summary>Sets an object on or off, found by its path even while hidden, as a button's click list does.</summary>
    private static string SetActive(string path, string value)
    {
        bool on;
        if (!bool.TryParse(value, out on)) return "SetActive takes true or false";
        string[] names = path.Split('/');
        foreach (GameObject root in Host.scene)
        {
            Transform t = root.transform.parent == null && root.name == names[0] ? root.transform : null;
            for (int i = 1; i < names.Length && t != null; i++) t = t.FindChild(names[i]);
            if (t == null) continue;
            Step(() => t.gameObject.SetActive(on));
            return null;
        }
        return "no object " + path;
    }

    /// <summary>Prints each active object of the scene by its path, with the state of its parts, then the level.</summary>
    private static void Show()
    {
        foreach (GameObject root in Host.scene)
        {
            if (root.transform.parent == null) Show(root, root.name);
        }
        Console.WriteLine("  level " + Application.loadedLevel + " " + Application.loadedLevelName + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume);
    }

    private static void Show(GameObject go, string path)
    {
        if (!go.activeSelf) return;
        List<string> parts = new List<string>();
        foreach (Component c in go.components)
        {
            string state = State(c);
            if (c is Behaviour b && !b.enabled) state = (state ?? c.GetType().Name) + " off";
            if (state != null) parts.Add(state);
        }
        if (go.layer != 0) parts.Add("layer " + go.layer);
        Vector3 p = go.transform.position;
        if (p.x != 0f || p.y != 0f || p.z != 0f) parts.Add("position " + p);
        Console.WriteLine("  " + path + (parts.Count > 0 ? ": " + string.Join(", ", parts) : string.Empty));
        foreach (Transform child in go.transform.children) Show(child.gameObject, path + "/" + child.gameObject.name);
    }

    /// <summary>The state of a part that has one, or null.</summary>
    private static string State(Component c)
    {
        if (c is Text t) return "Text \"" + t.text + "\"" + (t.color != Color.white ? " " + t.color : string.Empty);
        if (c is Slider s) return "Slider " + s.value;
        if (c is Camera cam) return "Camera fov " + cam.fieldOfView;
        if (c is AudioSource a) return a.isPlaying ? "AudioSource playing" : null;
        if (c is Animator anim) return anim.state.Length > 0 ? "Animator " + anim.state : null;
        if (!(c is Image i)) return null;
        string image = (i.fillAmount < 1f ? " fill " + i.fillAmount.ToString("0.###") : string.Empty) + (i.sprite ? " " + i.sprite.name : string.Empty)
            + (i.color != Color.white ? " " + i.color : string.Empty);
        return image.Length > 0 ? "Image" + image : null;
    }
}
