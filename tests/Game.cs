using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Launches the game through the host, each test in a data folder of its own, and plays it as a player would.
public abstract class Game
{
    private readonly string data = Path.Combine(Path.GetTempPath(), "tiles-tests", Guid.NewGuid().ToString());
    protected StringWriter log;

    // A new launch: the scripts' static state is gone, as when the app starts again.
    protected void launch(bool mobile = false, int versionCode = 0)
    {
        foreach (Type t in typeof(CanvasController).Assembly.GetTypes())
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            }
        }
        Application.persistentDataPath = data;
        Application.isMobilePlatform = mobile;
        AndroidUtils.versionCode = versionCode;
        BillingStore.answerPaid(false);
        Console.SetOut(log = new StringWriter());
        Host.start();
        WWW.mediaFolder = Path.Combine(Application.dataPath, "..", "stubs", "media");
    }

    protected static GameObject find(string name)
    {
        return Host.named(name).FirstOrDefault();
    }

    protected static string text(string name) { return find(name).GetComponent<Text>().text; }

    protected static List<SongInfo> songs() { return DatabaseHelper.getInstance().getAllSongs(); }

    protected static CanvasController canvas { get { return find("Menu").GetComponent<CanvasController>(); } }

    protected static RectangleParent board { get { return find("Board").GetComponent<RectangleParent>(); } }

    protected static AudioSource audio { get { return find("Audio").GetComponent<AudioSource>(); } }

    protected static T field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
    }

    protected void clearLog() { log.GetStringBuilder().Clear(); }

    protected void playSong(string button = "Row 0/Play")
    {
        Host.click(button);
        Host.wait(0.5f);
        Assert.Equal("PlayScene", Host.scene);
    }

    protected static void tap(GameObject o, bool mouseOnly = false)
    {
        Bounds b = o.GetComponent<SpriteRenderer>().bounds;
        Vector3 c = Camera.main.WorldToScreenPoint(b.min + b.size * 0.5f);
        Host.tap(c.x, c.y, mouseOnly);
    }

    protected void startGame()
    {
        tap(find("Board/Start"));
        Host.wait(0.3f);
        Assert.True(RectangleParent.isGameStart);
    }

    // The lowest tile on screen that is not tapped yet.
    protected static Rectangle lowestTile()
    {
        return Host.objects().Select(o => o.GetComponent<Rectangle>())
            .Where(r => r != null && !r.isHit && r.transform.position.x > -3 && r.transform.position.x < 3 && r.transform.position.y < 5)
            .OrderBy(r => r.transform.position.y).FirstOrDefault();
    }

    // Taps each tile once it is in the lower part of the screen, until the time is up or until holds.
    protected void play(float seconds, Func<bool> until = null)
    {
        for (int i = 0; i < seconds * 60 && (until == null || !until()); i++)
        {
            Rectangle r = lowestTile();
            if (r != null && r.transform.position.y < 1) tap(r.gameObject);
            else Host.wait(Engine.frameTime);
        }
    }
}
