using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>What the player does, as the host passes it on: taps, the joystick, the back key and
/// waiting; and what the screen shows.</summary>
public static class Player
{
    public const float FrameTime = 1 / 30f;

    public static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++) EngineLoop.Step(FrameTime, i == 0 ? keys : new KeyCode[0]);
    }

    public static void Wait(float seconds) => Frames((int)Math.Ceiling(seconds / FrameTime));

    /// <summary>The active objects in scene order: last is topmost.</summary>
    public static IEnumerable<GameObject> Scene() =>
        SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(Walk).Where(g => g.activeInHierarchy);

    static IEnumerable<GameObject> Walk(GameObject g) =>
        new[] { g }.Concat(Enumerable.Range(0, g.transform.childCount).SelectMany(i => Walk(g.transform.GetChild(i).gameObject)));

    /// <summary>Taps the topmost active button with that name or label; false if there is none or it
    /// isn't interactable. A frame then runs, so what the tap started shows.</summary>
    public static bool Tap(string nameOrLabel)
    {
        var button = Scene().Select(g => g.GetComponent<Button>())
            .LastOrDefault(b => Visible(b) && (b.name == nameOrLabel ||
                b.GetComponentsInChildren<Text>().Any(t => t.enabled && t.gameObject.activeInHierarchy && t.text == nameOrLabel)));
        bool tapped = button != null && button.interactable;
        if (tapped) button.onClick.Invoke();
        Frames(1);
        return tapped;
    }

    /// <summary>A button without its image shown can't be seen or tapped.</summary>
    static bool Visible(Button b) => b != null && b.enabled && (b.image == null || b.image.enabled);

    public static void Move(float x, float y)
    {
        CnInputManager.SetAxis("Horizontal", x);
        CnInputManager.SetAxis("Vertical", y);
        Frames(1);
    }

    public static void Back() => Frames(1, KeyCode.Escape);

    /// <summary>The active texts, by object name.</summary>
    public static List<(string name, string text)> Texts() =>
        Scene().SelectMany(g => g.GetComponents<Text>()).Where(t => t.enabled).Select(t => (t.name, t.text)).ToList();

    public static string Text(string name) => Texts().First(t => t.name == name).text;

    /// <summary>Runs one line of input; false for a line it doesn't know.</summary>
    public static bool Run(string line)
    {
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            case "wait" when words.Length == 2: Wait(Number(1)); return true;
            case "move" when words.Length == 3: Move(Number(1), Number(2)); return true;
            case "back" when words.Length == 1: Back(); return true;
            default: return Tap(line.Trim());
        }
    }

    /// <summary>The active texts, each button with its own texts and image, the rest by name.</summary>
    public static string Screen()
    {
        var lines = new List<string>();
        foreach (var g in Scene())
        {
            var button = g.GetComponent<Button>();
            if (Visible(button))
            {
                var labels = button.GetComponentsInChildren<Text>().Where(t => t.enabled && t.gameObject.activeInHierarchy).Select(t => t.text);
                var sprite = button.image?.sprite;
                lines.Add("[" + g.name + (button.interactable ? "" : ", off") + "] " + string.Join(" | ", labels) + (sprite != null ? " (" + sprite.name + ")" : ""));
            }
            else if (g.GetComponentInParent<Button>() == null)
            {
                lines.AddRange(g.GetComponents<Text>().Where(t => t.enabled).Select(t => g.name + ": " + t.text));
                lines.AddRange(g.GetComponents<Slider>().Select(s => g.name + ": " + s.value + "/" + s.maxValue));
            }
        }
        return string.Join("\n", lines);
    }
}
