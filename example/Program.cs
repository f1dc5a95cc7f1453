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
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            switch (words[0])
            {
                case "wait": Host.Run(float.Parse(words[1])); break;
                case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); Host.Frame(Frame); break;
                case "online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
                case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
                case "android": Application.platform = RuntimePlatform.Android; break;
                case "pref": SetPref(words[1], words[2]); break;
                case "show": Show(); break;
                default: Press(words[0], words[1], words.Length > 2 ? words[2] : null); break;
            }
        }
    }

    /// <summary>Sets a PlayerPref field as the FPS kit's weapon and enemy code would.</summary>
    private static void SetPref(string field, string value)
    {
        FieldInfo f = typeof(PlayerPref).GetField(field);
        f.SetValue(null, f.FieldType == typeof(GameObject) ? GameObject.Find(value) : Convert.ChangeType(value, f.FieldType));
    }

    /// <summary>A button press: the handler on the object, with its one argument, then a frame.</summary>
    private static void Press(string objectName, string method, string argument)
    {
        GameObject go = GameObject.Find(objectName);
        if (go == null)
        {
            Console.WriteLine("no active object " + objectName);
            return;
        }
        foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(false))
        {
            if (b.gameObject != go) continue;
            foreach (MethodInfo m in b.GetType().GetMethods())
            {
                ParameterInfo[] p = m.GetParameters();
                if (m.Name != method || p.Length != (argument == null ? 0 : 1)) continue;
                object arg = argument == null ? null : Argument(argument, p[0].ParameterType);
                m.Invoke(b, argument == null ? null : new[] { arg });
                Host.Frame(Frame);
                return;
            }
        }
        Console.WriteLine("no handler " + objectName + "." + method);
    }

    private static object Argument(string text, Type type)
    {
        if (type == typeof(GameObject)) return GameObject.Find(text);
        if (type == typeof(string)) return text;
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>Prints each active Text with its object path, then the loaded level.</summary>
    private static void Show()
    {
        foreach (GameObject root in Roots())
        {
            foreach (Text t in root.GetComponentsInChildren<Text>(false))
            {
                string path = t.gameObject.name;
                for (Transform p = t.transform.parent; p != null; p = p.parent) path = p.gameObject.name + "/" + path;
                Console.WriteLine("  " + path + ": " + t.text);
            }
        }
        Console.WriteLine("  level " + Application.loadedLevel + " " + Application.loadedLevelName);
    }

    private static IEnumerable<GameObject> Roots()
    {
        foreach (string name in new[] { "Canvas", "HUD", "Info" })
        {
            GameObject go = GameObject.Find(name);
            if (go != null) yield return go;
        }
    }
}
