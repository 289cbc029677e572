/*
 * Drives the game from text commands. start finds the nearest ancestor of the program's folder
 * that holds src/Resources and sets Application.dataPath to its src folder. It routes every scene
 * load through a builder that records the name in scene and calls Scenes.build, then opens the
 * menu and runs one frame. run maps each command onto click, tap, press, wait or screen, and the
 * input commands then run Engine frames so the scripts can react. Objects are addressed by their
 * slash-separated path below the scene root, the same form that screen prints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Runs the frames, builds the scenes that the scripts load and hands in the player's input.
public static class Host
{
    public static string scene { get; private set; }

    public static void start()
    {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "src", "Resources"))) dir = Path.GetDirectoryName(dir);
        Application.dataPath = Path.Combine(dir, "src");
        Engine.sceneBuilder = name =>
        {
            scene = name;
            Debug.Log("Scene " + name);
            Scenes.build(name);
        };
        Engine.LoadScene("MenuScene");
        Engine.Step();
    }

    public static void run(string line)
    {
        // With a limit of two, everything after the first space is the argument: 'tap 10 20' gives
        // verb tap and argument '10 20', and a click name may itself contain spaces.
        string[] words = line.Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click": click(arg); break;
            case "tap":
            case "press":
                string[] xy = arg.Split(' ');
                tap(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), words[0] == "press");
                break;
            case "wait": wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "screen": Console.Write(screen()); break;
            case "": break;
            default: Console.WriteLine("Commands: click NAME, tap X Y, press X Y, wait SECONDS, screen"); break;
        }
    }

    /// <summary>A click on the active button whose path ends with name: its onClick, or OnPointerDown.</summary>
    public static void click(string name)
    {
        GameObject go = named(name).FirstOrDefault(o => o.GetComponent<Button>() != null || o.GetComponent<IPointerDownHandler>() != null);
        if (go == null)
        {
            Console.WriteLine("No button " + name);
            return;
        }
        if (go.GetComponent<Button>() != null) go.GetComponent<Button>().onClick.Invoke();
        else go.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
        Engine.Step();
    }

    public static void tap(float x, float y, bool mouseOnly = false)
    {
        if (mouseOnly) Input.press(x, y);
        else Input.tap(x, y);
        Engine.Step();
    }

    public static void wait(float seconds)
    {
        // The loop runs the seconds rounded to whole frames: 0.5 s at 1/60 s a frame gives 30
        // steps, and anything under half a frame gives none.
        for (int i = 0; i < Math.Round(seconds / Engine.frameTime); i++) Engine.Step();
    }

    /// <summary>What the player sees: the active texts, buttons, and tiles with their screen rectangles.</summary>
    public static string screen()
    {
        var s = new System.Text.StringBuilder("Scene " + scene + "\n");
        foreach (GameObject o in objects())
        {
            if (o.GetComponent<Text>() != null) s.Append("text " + path(o) + ": " + o.GetComponent<Text>().text + "\n");
            if (o.GetComponent<Button>() != null) s.Append("button " + path(o) + (o.GetComponent<RawImage>() != null ? " [" + o.GetComponent<RawImage>().texture.name + "]" : "") + "\n");
            SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
            if (sprite == null || (o.GetComponent<Rectangle>() == null && o.GetComponent<IPointerDownHandler>() == null)) continue;
            Vector3 min = Camera.main.WorldToScreenPoint(sprite.bounds.min), max = Camera.main.WorldToScreenPoint(sprite.bounds.max);
            // Tiles lying wholly outside the screen's pixel area are left out; partly visible ones
            // keep their unclipped corners.
            if (max.x <= 0 || max.y <= 0 || min.x >= Screen.width || min.y >= Screen.height) continue;
            string kind = o.GetComponent<Rectangle>() != null ? "tile " : "button ";
            s.Append(kind + path(o) + " " + (int)min.x + "," + (int)min.y + " to " + (int)max.x + "," + (int)max.y + "\n");
        }
        return s.ToString();
    }

    /// <summary>The active objects of the scene, parents first.</summary>
    public static List<GameObject> objects()
    {
        // Each root gives itself and its active descendants, depth first; an inactive object and
        // its whole subtree are skipped.
        return Engine.rootObjects.SelectMany(r => r.transform.GetComponentsInChildren<Transform>()).Select(t => t.gameObject).ToList();
    }

    /// <summary>The active objects whose path, below the scene's root, is name or ends with it.</summary>
    public static IEnumerable<GameObject> named(string name)
    {
        return objects().Where(o => path(o) == name || path(o).EndsWith("/" + name));
    }

    private static string path(GameObject o)
    {
        string p = o.name;
        // The loop stops below the root, so the root's name is left off: Sound under Settings
        // under Menu prints as Settings/Sound, and a root alone prints its own name.
        for (Transform t = o.transform.parent; t != null && t.parent != null; t = t.parent) p = t.name + "/" + p;
        return p;
    }
}
