/*
 * Reads one typed line, splits it into words and acts as a player through EngineHost. wait
 * advances time, click and press drive a named active object, tap and drag act on the battle
 * field, and show prints what is on screen. Execute returns false only for quit, so a caller can
 * loop until then; blank lines and unknown commands return true. Each input is followed by a step
 * or a run of the host, so the next command sees its effects. Objects are found by exact name
 * among EngineHost.LiveObjects, and the first match wins.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using PicaVoxel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Turns the typed commands into a player's input: wait, click, press, tap, drag, show, quit.
public static class Commands
{
    public static bool Execute(string line, TextWriter output)
    {
        // RemoveEmptyEntries makes several spaces count as one.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        switch (words[0])
        {
            case "wait":
                EngineHost.Run(Number(words, 1, 1f));
                break;
            case "click":
                Click(Name(words), output);
                break;
            case "press":
                // With three or more words, the last one is read as seconds: "press UnitIcon1 2"
                // holds for 2 seconds, and "press UnitIcon1" holds for the default of 1.
                Press(Name(words, words.Length > 2 ? 1 : 0), Number(words, 2, 1f), output);
                break;
            case "tap":
                // tap defaults to the screen centre, wait to 1 second and drag to 100 pixels.
                Tap(Number(words, 1, Screen.width / 2f), Number(words, 2, Screen.height / 2f), output);
                break;
            case "drag":
                Drag(Number(words, 1, 100f));
                break;
            case "show":
                Show(output);
                break;
            case "quit":
                return false;
            default:
                output.WriteLine("unknown command: " + words[0]);
                break;
        }
        return true;
    }

    /// <summary>
    /// Joins the words from index 1 and leaves off trailing ones: "click Pause Button" gives "Pause
    /// Button". Math.Max gives a bare command an empty name instead of a negative count.
    /// </summary>
    static string Name(string[] words, int trailing = 0)
    {
        return string.Join(" ", words, 1, Math.Max(0, words.Length - 1 - trailing));
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse the same on every machine; a missing or unparsable
    /// word gives the fallback.
    /// </summary>
    static float Number(string[] words, int index, float fallback)
    {
        float value;
        if (words.Length > index && float.TryParse(words[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            return value;
        }
        return fallback;
    }

    /// <summary>
    /// The Unity bool test skips destroyed objects; returns null when nothing active has this exact
    /// name.
    /// </summary>
    public static GameObject FindActive(string name)
    {
        foreach (GameObject go in EngineHost.LiveObjects)
        {
            if (go && go.activeInHierarchy && go.name == name)
            {
                return go;
            }
        }
        return null;
    }

    public static void Click(string name, TextWriter output)
    {
        GameObject go = FindActive(name);
        Button button = go ? go.GetComponent<Button>() : null;
        // A disabled or non-interactable button is reported as missing, as a player could not
        // press it.
        if (button == null || !button.enabled || !button.interactable)
        {
            output.WriteLine("no button: " + name);
            return;
        }
        button.onClick.Invoke();
        EngineHost.Step();
    }

    public static void Press(string name, float seconds, TextWriter output)
    {
        GameObject go = FindActive(name);
        if (go == null)
        {
            output.WriteLine("nothing to press: " + name);
            return;
        }
        // Each pointer-down handler gets a new event with no event system, the host runs for the
        // held time, and then each pointer-up handler gets the release.
        foreach (IPointerDownHandler handler in go.GetComponents<IPointerDownHandler>())
        {
            handler.OnPointerDown(new PointerEventData(null));
        }
        EngineHost.Run(seconds);
        foreach (IPointerUpHandler handler in go.GetComponents<IPointerUpHandler>())
        {
            handler.OnPointerUp(new PointerEventData(null));
        }
        EngineHost.Step();
    }

    // A tap on the battle field: the pointer goes down on the tap area at that screen point.
    public static void Tap(float x, float y, TextWriter output)
    {
        // Set before the pointer-down, so code that reads Input.mousePosition during the tap sees
        // (x, y).
        Input.mousePosition = new Vector3(x, y, 0f);
        BattleTapHitArea area = UnityEngine.Object.FindObjectOfType<BattleTapHitArea>();
        if (area == null)
        {
            output.WriteLine("nothing to tap");
            return;
        }
        area.OnPointerDown(new PointerEventData(null));
        EngineHost.Step();
    }

    // A horizontal swipe in steps of 10 pixels from the middle of the screen.
    public static void Drag(float dx)
    {
        Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
        IT_Gesture.RaiseDraggingStart(new DragInfo(start));
        // dx 25 gives ceil(2.5) = 3 moves of about 8.3 pixels; dx 0 still gives one move, because
        // Max keeps it at 1.
        int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(dx) / 10f));
        for (int i = 1; i <= steps; i++)
        {
            Vector2 pos = start + new Vector2(dx * i / steps, 0f);
            IT_Gesture.RaiseDragging(new DragInfo(pos));
            EngineHost.Step();
        }
        // The end is raised at the last point, with no further step.
        IT_Gesture.RaiseDraggingEnd(new DragInfo(start + new Vector2(dx, 0f)));
    }

    // What a player would see: the scene, then every active text, gauge, picture and voxel model, and what can be tapped.
    public static void Show(TextWriter output)
    {
        output.WriteLine("[scene " + EngineHost.SceneName + "]");
        // The walk runs over a copy of LiveObjects, not over the live list itself.
        foreach (GameObject go in new List<GameObject>(EngineHost.LiveObjects))
        {
            if (!go || !go.activeInHierarchy)
            {
                continue;
            }
            Text text = go.GetComponent<Text>();
            // A button's own label is skipped, because the button is listed as [name] below.
            if (text != null && text.enabled && !string.IsNullOrEmpty(text.text) && !IsButtonLabel(go))
            {
                output.WriteLine("  " + text.text.Replace("\n", " / "));
            }
            EnergyBar bar = go.GetComponent<EnergyBar>();
            if (bar != null)
            {
                output.WriteLine("  " + go.name + " " + bar.valueCurrent + "/" + bar.valueMax);
            }
            Slider slider = go.GetComponent<Slider>();
            if (slider != null)
            {
                output.WriteLine("  " + go.name + " " + slider.value.ToString("0.##", CultureInfo.InvariantCulture));
            }
            Image image = go.GetComponent<Image>();
            if (image != null && image.enabled && image.sprite != null)
            {
                output.WriteLine("  image " + image.sprite.name);
            }
            if (go.GetComponent<Volume>() != null)
            {
                output.WriteLine("  model " + go.name);
            }
            // Buttons to click, and what takes a press (icons, the battle field), by name.
            Button button = go.GetComponent<Button>();
            // A button is listed only when enabled and interactable; an object without a Button is
            // listed when it has any pointer-down handler.
            if (button != null ? button.enabled && button.interactable : go.GetComponent<IPointerDownHandler>() != null)
            {
                output.WriteLine("  [" + go.name + "]");
            }
        }
    }

    /// <summary>
    /// True for a child named after its Button parent plus "Label": a text named ResumeButtonLabel
    /// directly under ResumeButton matches.
    /// </summary>
    static bool IsButtonLabel(GameObject go)
    {
        Transform parent = go.transform.parent;
        return parent != null && parent.GetComponent<Button>() != null && go.name == parent.name + "Label";
    }
}
