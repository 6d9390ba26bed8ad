using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the built player as a user does: a command script on standard input, its own PlayerPrefs file.
public class Player
{
    // PlayerPrefs of a player who has seen the select guide (and the level 1 tutorial), and the scripts to the wheel and into level 1
    public const string Played = "i|xinshou1|1\ni|PlayerFirst|1\n";
    public const string Tutored = Played + "i|isStart|1\n";
    public const string ToWheel = "wait 4\nclick Button_Start\nwait 3\n";
    public const string InLevel1 = ToWheel + "click Button_Play\nwait 1\n";

    public string Out;
    public string Err;
    public Dictionary<string, string> Prefs = new Dictionary<string, string>();

    public static Player Run(string script, string prefs = "", int seed = 1)
    {
        string file = Path.GetTempFileName();
        // Each prefs line is type, key and value. Tests write them with "|", and the player file
        // uses tabs.
        File.WriteAllText(file, prefs.Replace("|", "\t"));
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "player.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
        };
        // The player takes its prefs from this file. A fixed RANDOM_SEED makes random rewards
        // repeat from run to run.
        start.Environment["PLAYERPREFS_PATH"] = file;
        start.Environment["RANDOM_SEED"] = seed.ToString();
        Process p = Process.Start(start);
        // stderr is read in the background before stdin is written, so a full pipe cannot block
        // the other streams.
        System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
        p.StandardInput.Write(script);
        // Closing stdin ends the command script.
        p.StandardInput.Close();
        Player run = new Player { Out = p.StandardOutput.ReadToEnd(), Err = err.Result };
        // The prefs file is read only after exit, once the player has written it.
        p.WaitForExit();
        foreach (string line in File.ReadAllLines(file))
        {
            string[] f = line.Split('\t');
            // Every line needs three tab-separated fields. f[0], the type letter, is dropped.
            run.Prefs[f[1]] = f[2];
        }
        File.Delete(file);
        return run;
    }

    // every `show` starts with the kept root Audio (after the first scene's camera)
    public string[] Shows => ("\n" + Out).Split("\nAudio\n");

    /// <summary>
    /// Shows[0] is the output before the first show, so Shows[1] is the first show. With no show,
    /// LastShow is all of Out.
    /// </summary>
    public string LastShow => Shows[Shows.Length - 1];

    public string Pref(string key) => Prefs.TryGetValue(key, out string v) ? v : null;

    // the wheel item (Wheel1..7) whose number is level, in the last `show`
    public string WheelItem(int level)
    {
        string[] lines = Out.Split('\n');
        // There must be a Wheel1 line, because with none, last is -1 and lines[-1] is out of
        // range.
        int last = Array.FindLastIndex(lines, l => l.Trim() == "Wheel1");
        // The stop is one short of the end because the number must be on the very next line.
        for (int i = last; i < lines.Length - 1; i++)
            if (lines[i].Trim().StartsWith("Wheel") && lines[i + 1].Trim() == "Number \"" + level + "\"")
                return lines[i].Trim();
        return null;
    }
}
