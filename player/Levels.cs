// The start's level assets: each data file Resources/Maps/N.txt becomes the AssetLevelData asset "Maps/N";
// levels 1..450 with no file of their own get the placeholder layout Resources/Maps/Placeholder.txt.
using System.Globalization;
using System.IO;
using UnityEngine;

static class Levels
{
    public static void RegisterAll()
    {
        string maps = Path.Combine(System.AppContext.BaseDirectory, "Resources", "Maps");
        AssetLevelData placeholder = Read(Path.Combine(maps, "Placeholder.txt"));
        for (int i = 1; i <= 450; i++)
        {
            string file = Path.Combine(maps, i + ".txt");
            Resources.Register("Maps/" + i, File.Exists(file) ? Read(file) : placeholder);
        }
    }

    static AssetLevelData Read(string file)
    {
        AssetLevelData level = ScriptableObject.CreateInstance<AssetLevelData>();
        foreach (string line in File.ReadAllLines(file))
        {
            //prefab area x y w h scale xOffset yOffset width height index
            string[] f = line.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (f.Length == 0 || f[0].StartsWith("#"))
                continue;
            RectTransform data = new GameObject(f[0]).GetComponent<RectTransform>();
            data.anchoredPosition = new Vector2(N(f[2]), N(f[3]));
            data.sizeDelta = new Vector2(N(f[4]), N(f[5]));
            data.localScale = Vector3.one * N(f[6]);
            level.Add(LevelObject.Create(Views.Pieces[f[0]], data, f[1], N(f[7]), N(f[8]), (int)N(f[9]), (int)N(f[10]), (int)N(f[11])));
        }
        return level;
    }

    static float N(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }
}
