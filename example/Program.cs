using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: loads the boot scene, runs the frames and turns typed lines into taps,
/// the back key and santa's touches.
/// </summary>
public static class Program
{
    public static void Main()
    {
        PlayerPrefs.UseFile("playerprefs.txt");
        Scene.Load();
        Engine.Run(2 / 60f);
        Print();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Play(line);
            Print();
        }
        PlayerPrefs.Save();
    }

    public static BaseMenu Top
    {
        get { return MenuManager.Instance.menuStack.Peek(); }
    }

    /// <summary>
    /// wait N, back, touch coin, touch hit, show NAME, or the name of a public method of the top
    /// menu: a tap on its button. All but wait and show are followed by one frame, back by two.
    /// </summary>
    public static void Play(string line)
    {
        string[] words = line.Trim().Split(' ');
        switch (words[0])
        {
            case "wait":
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "show":
                GameObject shown = Below(Top.transform).FirstOrDefault(go => go.name == words[1]);
                Console.WriteLine(shown == null ? "No " + words[1] : words[1] + (shown.activeInHierarchy ? " is active " : " is inactive ") + shown.GetComponent<Text>()?.text);
                return;
            case "back":
                // The key is seen in the next frame; a menu it opens starts in the one after.
                Engine.PressBack();
                Engine.Run(1 / 60f);
                break;
            case "touch":
                Touch(words[1]);
                break;
            default:
                Tap(words[0]);
                break;
        }
        Engine.Run(1 / 60f);
    }

    /// <summary>Through the button wired to the method where the scene has one.</summary>
    static void Tap(string method)
    {
        BaseMenu top = Top;
        if (top.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes) == null)
        {
            Console.WriteLine("No button for " + method + " on " + top.state);
            return;
        }
        SpriteButton button = Below(top.transform).Select(go => go.GetComponent<SpriteButton>()).FirstOrDefault(b => b != null && b.method == method);
        if (button != null) button.OnClick();
        else top.gameObject.SendMessage(method);
    }

    /// <summary>Santa meets a coin or an obstacle of the open level only while santa is there to be hit.</summary>
    static void Touch(string what)
    {
        SantaHit santa = Below(Top.transform).Select(go => go.GetComponent<SantaHit>()).FirstOrDefault(s => s != null);
        GameObject other = Below(Top.transform).FirstOrDefault(go => go.activeInHierarchy && (what == "coin" ? go.name == "coin" : go.CompareTag("hit")));
        if (santa == null || other == null || !santa.gameObject.activeInHierarchy || !santa.santa.enabled)
        {
            Console.WriteLine("Santa meets no " + what);
            return;
        }
        santa.gameObject.SendMessage("OnTriggerEnter2D", other.GetComponent<BoxCollider2D>());
    }

    static IEnumerable<GameObject> Below(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            yield return child;
            foreach (GameObject below in Below(child.transform)) yield return below;
        }
    }

    /// <summary>The open menus, bottom to top, and the top menu's active texts.</summary>
    static void Print()
    {
        Console.WriteLine("[" + string.Join(" > ", MenuManager.Instance.menuStack.Reverse().Select(m => m.state)) + "]");
        foreach (GameObject go in Below(Top.transform))
        {
            Text text = go.GetComponent<Text>();
            if (text != null && go.activeInHierarchy && text.text != "") Console.WriteLine("  " + go.name + ": " + text.text);
        }
    }
}
