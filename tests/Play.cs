using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>Runs the built start in a folder of its own with a command script on standard input,
/// and gives back what it printed and the prefs it kept.</summary>
public class Run
{
    public string Output;
    public Dictionary<string, int> Prefs = new Dictionary<string, int>();

    public Run(string script, string prefs = null)
    {
        string dir = Directory.CreateTempSubdirectory("play").FullName;
        string file = Path.Combine(dir, "PlayerPrefs.txt");
        if (prefs != null) File.WriteAllText(file, prefs.Replace(' ', '\n'));
        var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Play.dll") + "\"")
        {
            WorkingDirectory = dir,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using (Process process = Process.Start(start))
        {
            process.StandardInput.Write(script);
            process.StandardInput.Close();
            Output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
        }
        if (File.Exists(file))
        {
            Prefs = File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        }
        Directory.Delete(dir, true);
    }

    public string[] Lines => Output.Split('\n').Select(l => l.Trim()).ToArray();

    /// <summary>Prefs of a player who has claimed today's reward, with the given ones
    /// added.</summary>
    public static string Today(string prefs = "")
    {
        return "Year=" + DateTime.Now.Year + " Day=" + DateTime.Now.DayOfYear + " Daily1=1 " + prefs;
    }

    /// <summary>From the menu to the game scene of the given mode on court 1, before the count
    /// down ends.</summary>
    public static string ToGame(string mode)
    {
        return "wait 1\nclick " + mode + "\nwait 0.5\nclick Court1\nwait 1\n";
    }

    public int Pref(string key) { return Prefs.TryGetValue(key, out int v) ? v : 0; }

    /// <summary>The printed lines that follow the last line that starts with marker.</summary>
    public string[] After(string marker)
    {
        return Lines.Skip(Array.FindLastIndex(Lines, l => l.StartsWith(marker)) + 1).ToArray();
    }

    /// <summary>The digit sprites under a line that names the object (the last one, or the nth),
    /// or null.</summary>
    public string Digits(string name, int nth = -1)
    {
        int[] at = Enumerable.Range(0, Lines.Length).Where(i => Lines[i].Split(' ')[0] == name).ToArray();
        if (at.Length == 0) return null;
        return string.Join(" ", Lines.Skip(at[nth < 0 ? at.Length - 1 : nth] + 1).TakeWhile(l => l.StartsWith("Digit")).Select(l => l.Split(' ')[1].Substring(7)));
    }

    public int Count(string line) { return Lines.Count(l => l == line); }
}
