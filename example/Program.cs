// The host's part: starts the engine stand-in on scene "home" and reads commands, one a line:
// tap PATH, type PATH TEXT, slide PATH VALUE, wait SECONDS, screen, quit.
// Arguments: [--prefs FILE] [extra Resources folders...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        string prefs = Path.Combine(AppContext.BaseDirectory, "game.prefs");
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs") prefs = args[++i];
            else Resources.Roots.Add(Path.GetFullPath(args[i]));
        }
        PlayerPrefs.FilePath = prefs;
        PointServersHere();
        Host.ScenesDir = Path.Combine(AppContext.BaseDirectory, "scenes");
        try
        {
            Host.Start("home");
            Host.Frame();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                int space = line.IndexOf(' ');
                string cmd = space < 0 ? line : line.Substring(0, space);
                string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
                PointServersHere();
                try
                {
                    switch (cmd)
                    {
                        case "tap": Host.Tap(rest); Host.Frame(); break;
                        case "type":
                            int s = rest.IndexOf(' ');
                            Host.Type(rest.Substring(0, s), rest.Substring(s + 1)); Host.Frame(); break;
                        case "slide":
                            int l = rest.LastIndexOf(' ');
                            Host.Slide(rest.Substring(0, l), float.Parse(rest.Substring(l + 1), CultureInfo.InvariantCulture)); Host.Frame(); break;
                        case "wait": Host.Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
                        case "screen": Console.WriteLine(Host.Screen()); break;
                        case "quit": return 0;
                        case "": break;
                        default: Console.WriteLine("unknown command: " + cmd); break;
                    }
                }
                catch (ArgumentException e) { Console.WriteLine(e.Message); }
            }
        }
        catch (ApplicationQuitException) { }
        return 0;
    }

    /// <summary>
    /// The two fixed server addresses point at this machine unless the prefs file names others
    /// (again after the menu's reset wipes every key).
    /// </summary>
    static void PointServersHere()
    {
        if (!PlayerPrefs.HasKey("configUrl")) PlayerPrefs.SetString("configUrl", "http://127.0.0.1:8619/getgameinfo.php?gameid=619");
        if (!PlayerPrefs.HasKey("moreGameServer")) PlayerPrefs.SetString("moreGameServer", "http://127.0.0.1:8619/eescape_room/");
    }
}
