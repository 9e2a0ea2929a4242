/*
 * Builds in code the scene the game boots into. Load makes the managers, then one inactive prefab
 * per screen, and fills every empty public reference field through Fill, Make and Carry: each
 * placeholder is a child object named after its field that carries the components the scripts look
 * for on it. The level screens get extra wiring in Level. MenuManager.Start opens StartScene from
 * the menus array, so Load has to finish before the first frame runs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The boot scene that the Unity editor would hold: the managers, and one inactive prefab per
/// screen whose every reference is a blank placeholder child named after its field, carrying
/// what the scripts look up on it.
/// </summary>
public static class Scene
{
    public static void Load()
    {
        // Fill is not called on these two managers, so their reference fields stay null.
        new GameObject("GameManager").AddComponent<GameManager>();
        new GameObject("AdManager").AddComponent<AdManager>();
        Fill(new GameObject("ParticleManager").AddComponent<ParticleManager>());
        Fill(new GameObject("SoundManager").AddComponent<SoundManager>());
        MenuManager menus = new GameObject("MenuManager").AddComponent<MenuManager>();

        // Program.Tap finds a button by its method name, so this button is aimed at the
        // selection's own OnStoneAgeClick method. It starts disabled.
        LevelSelction selection = Menu<LevelSelction>(GameManager.GameState.LevelSelection);
        selection.stoneButton.target = selection.gameObject;
        selection.stoneButton.method = "OnStoneAgeClick";
        selection.stoneButton.enabled = false;
        RateUs rateUs = Menu<RateUs>(GameManager.GameState.RateUs);
        // As a popup, RateUs is pushed without destroying the screen below it.
        rateUs.isPopup = true;
        SantaRunOne stoneAge = Level(Menu<SantaRunOne>(GameManager.GameState.SantaRunOne));
        stoneAge.spawnCounter = 1;
        // With a count of 1, the parallax field of this level gets one strip instead of the usual
        // three.
        SantaRunTwo futureAge = Level(Menu<SantaRunTwo>(GameManager.GameState.SantaRunTwo, 1));
        futureAge.spawnCounter = 1;
        // MenuManager.Open looks up each prefab by its state, so the order of this array does not
        // matter.
        menus.menus = new BaseMenu[]
        {
            Menu<StartScene>(GameManager.GameState.StartScene),
            Menu<LoadingScreen>(GameManager.GameState.LoadingScreen),
            selection,
            rateUs,
            Level(Menu<SantaRun>(GameManager.GameState.SantaRun)),
            stoneAge,
            futureAge,
            Menu<SelectionScene>(GameManager.GameState.SelectionScene),
            Menu<Gameplay>(GameManager.GameState.GamePlayScene)
        };
    }

    static T Menu<T>(GameManager.GameState state, int parallax = 3) where T : BaseMenu
    {
        // The prefab stays inactive, so its scripts get no Awake or Start. MenuManager.Open
        // activates a copy of it instead.
        GameObject prefab = new GameObject(state.ToString());
        prefab.SetActive(false);
        T menu = prefab.AddComponent<T>();
        menu.state = state;
        Fill(menu, null, parallax);
        return menu;
    }

    /// <summary>
    /// A SantaHit on the level's santa, wired to the level's popups and parallax; the rig's lead is
    /// the level's leader, and santa follows it.
    /// </summary>
    static T Level<T>(T menu) where T : BaseMenu
    {
        // The level classes are reached through dynamic by field name. A level that lacks one of
        // these fields throws when Load runs.
        dynamic level = menu;
        GameObject santa = level.santa;
        SantaHit hit = santa.AddComponent<SantaHit>();
        hit.santa = santa.AddComponent<BoxCollider2D>();
        hit.rainDeer = ((GameObject)level.rainDeerOne).AddComponent<BoxCollider2D>();
        hit.GameOverPopUp = level.GameOverPopUp;
        // Only SantaRun has a save-me popup. For the other levels this is null.
        hit.SaveMePopUp = (menu as SantaRun)?.saveMePopUp;
        hit.parallax = level.parallax;
        hit.clickOne = level.clickOne;
        hit.clickTwo = level.clickTwo;
        // The fields still empty on SantaHit get placeholders under the level's root instead of
        // under santa.
        Fill(hit, menu.transform);
        level.playerRigParts = new List<GameObject> { level._Leader, santa };
        // The speed field is private, so reflection sets it. If a level type has no such field,
        // GetField returns null and SetValue throws.
        typeof(T).GetField("movementSpeed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(menu, 200f);
        return menu;
    }

    /// <summary>Fills each empty reference field of the script with a placeholder.</summary>
    static void Fill(Component script, Transform parent = null, int parallax = 3)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // For example, SoundManager.backGrounds gets 5 clips, one for each index from 0 to 4.
            // A field named parallax uses the count passed in, and every other field gets 3.
            int count = field.Name == "backGrounds" ? 5 : field.Name == "parallax" ? parallax : 3;
            // Fields that already hold a value, such as the ones Level sets, are left alone. If
            // Make gives null for a type it cannot build, the field stays empty.
            object value = field.GetValue(script) == null ? Make(parent ?? script.transform, field.FieldType, field.Name, count) : null;
            if (value != null) field.SetValue(script, value);
        }
    }

    static object Make(Transform parent, Type type, string field, int count, string name = null)
    {
        bool list = type == typeof(List<GameObject>);
        if (type.IsArray || list)
        {
            Type item = list ? typeof(GameObject) : type.GetElementType();
            if (item.IsValueType) return null;
            Array items = Array.CreateInstance(item, count);
            // For example, obstic becomes obstic0, obstic1 and obstic2. Every item of a coin field
            // is named coin, which is the name Program.Touch looks for.
            for (int i = 0; i < count; i++) items.SetValue(Make(parent, item, field, count, field.StartsWith("coin") ? "coin" : field + i), i);
            return list ? new List<GameObject>((GameObject[])items) : items;
        }
        if (type == typeof(Sprite) || type == typeof(AudioClip))
        {
            Object asset = (Object)Activator.CreateInstance(type);
            asset.name = name ?? field;
            return asset;
        }
        // Strings, numbers and other non-Unity types are not built.
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return null;
        GameObject child = new GameObject(name ?? field);
        child.transform.SetParent(parent);
        Carry(child, field);
        if (type == typeof(GameObject)) return child;
        // A Transform cannot be added, so a Transform field gets the child's own transform.
        return type == typeof(Transform) ? child.transform : child.AddComponent(type);
    }

    /// <summary>What the scripts look up on a placeholder, by the name of its field.</summary>
    static void Carry(GameObject go, string field)
    {
        if (field.StartsWith("obstic"))
        {
            // The obstacle slides from x 1300 to x -1300 over 3 seconds. The hit tag is what
            // Program.Touch looks for.
            TweenPosition wave = go.AddComponent<TweenPosition>();
            wave.from = new Vector3(1300, 0, 0);
            wave.to = new Vector3(-1300, 0, 0);
            wave.duration = 3;
            go.tag = "hit";
        }
        if (field.StartsWith("obstic") || field.StartsWith("coin"))
        {
            // Program.Touch hands this collider to santa's OnTriggerEnter2D.
            go.AddComponent<BoxCollider2D>();
        }
        if (Regex.IsMatch(field, "^(One|Two|Three)_"))
        {
            go.AddComponent<Image>();
        }
        if (Regex.IsMatch(field, "^(wheelTween|wheenTweenReal|dino|airplane|drone|stick)"))
        {
            // Two tweens with 120 degrees each: the first turns from 0 to -120, the second from
            // -120 to -240.
            for (int i = 0; i < 2; i++)
            {
                TweenRotation turn = go.AddComponent<TweenRotation>();
                turn.from = new Vector3(0, 0, -120 * i);
                turn.to = new Vector3(0, 0, -120 * (i + 1));
            }
        }
        if (field == "bg")
        {
            ProceduralColorSwitcher colours = go.AddComponent<ProceduralColorSwitcher>();
            // Fill runs first, so the switcher's references exist before its three colours are
            // set.
            Fill(colours);
            colours._color1 = new Color(0.9f, 0.5f, 0.2f);
            colours._color2 = new Color(0.2f, 0.6f, 0.9f);
            colours._color3 = new Color(0.5f, 0.2f, 0.8f);
        }
        if (field == "parallax")
        {
            bgParalax strip = go.AddComponent<bgParalax>();
            Fill(strip);
            // The second strip starts 1275 to the right of the first one.
            strip.bgTwo.transform.localPosition = new Vector3(1275, 0, 0);
            strip.speed = 5;
        }
        if (field == "heartArray")
        {
            new GameObject("life").transform.SetParent(go.transform);
        }
        if (field.Contains("PopUp") || field == "LevelCompleted")
        {
            // Popups and the level-completed effect start hidden until a script shows them.
            go.SetActive(false);
        }
    }
}
