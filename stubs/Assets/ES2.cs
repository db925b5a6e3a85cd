// Stand-in for the Easy Save 2 asset (ES2): raw bytes kept as files named by key under Application.persistentDataPath.
using System.IO;
using UnityEngine;

public static class ES2
{
    static string PathOf(string name)
    {
        string folder = Application.persistentDataPath;
        Directory.CreateDirectory(folder);
        return Path.Combine(folder, name);
    }

    public static void SaveRaw(byte[] bytes, string name)
    {
        File.WriteAllBytes(PathOf(name), bytes);
    }

    public static byte[] LoadRaw(string name)
    {
        return File.ReadAllBytes(PathOf(name));
    }

    public static bool Exists(string name)
    {
        return File.Exists(PathOf(name));
    }
}
