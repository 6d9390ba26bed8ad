// Stand-in for Unity's engine (UnityEngine): PlayerPrefs, typed values kept in a text file (TYPE<TAB>KEY<TAB>VALUE a line).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt";
        static Dictionary<string, object> d;
        static string from;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static Dictionary<string, object> D
        {
            get
            {
                if (d != null && from == path) return d;
                d = new Dictionary<string, object>();
                from = path;
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path))
                    {
                        var p = line.Split('\t');
                        if (p.Length != 3) continue;
                        var v = Un(p[2]);
                        d[Un(p[1])] = p[0] == "i" ? int.Parse(v, Inv) : p[0] == "f" ? float.Parse(v, Inv) : (object)v;
                    }
                return d;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => D.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => D.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => D.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => D[key] = value;
        public static void SetFloat(string key, float value) => D[key] = value;
        public static void SetString(string key, string value) => D[key] = value ?? "";
        public static bool HasKey(string key) => D.ContainsKey(key);
        public static void DeleteKey(string key) => D.Remove(key);
        public static void DeleteAll() => D.Clear();
        /// <summary>
        /// Values reach the file only when Save is called. Unity also writes PlayerPrefs to disk by
        /// itself when the application quits, and this stub has no such step.
        /// </summary>
        public static void Save() => File.WriteAllText(path, string.Concat(D.Select(kv =>
            (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Esc(kv.Key) + "\t" + Esc(Convert.ToString(kv.Value is float f ? f.ToString("R", Inv) : kv.Value, Inv)) + "\n")));

        static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t").Replace("\r", "\\r");
        static string Un(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
                if (s[i] == '\\' && i + 1 < s.Length) { char c = s[++i]; b.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c == 'r' ? '\r' : c); }
                else b.Append(s[i]);
            return b.ToString();
        }
    }
}
