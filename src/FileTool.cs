/*
 * Turns a bare file name into a path inside Application.persistentDataPath and checks, reads or
 * writes the whole text there; writing creates the folder if needed and replaces any earlier
 * contents.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// Text files in the device's persistent data folder.
/// </summary>
public class FileTool
{
    static string GetPath(string fileName)
    {
        return Path.Combine(Application.persistentDataPath, fileName);
    }

    public static bool IsFileExists(string fileName)
    {
        return File.Exists(GetPath(fileName));
    }

    public static string ReadFile(string fileName)
    {
        return File.ReadAllText(GetPath(fileName));
    }

    public static void createORwriteFile(string fileName, string text)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(GetPath(fileName), text);
    }
}
