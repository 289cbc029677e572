// The host: does the engine's part for the scripts of src/. It reads its settings from the
// environment, opens the menu, then takes the player's commands from standard input, one a line.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Application.persistentDataPath = Environment.GetEnvironmentVariable("TILES_DATA") ?? "data";
        Application.isMobilePlatform = Environment.GetEnvironmentVariable("TILES_MOBILE") == "1";
        AndroidUtils.versionCode = int.Parse(Environment.GetEnvironmentVariable("TILES_VERSION_CODE") ?? "0");
        WWW.mediaFolder = Environment.GetEnvironmentVariable("TILES_MEDIA");
        Host.start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Host.run(line.Trim());
        }
    }
}
