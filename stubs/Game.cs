// Stand-in for the game and its mod API.
using System;
using System.IO;
using UnityEngine;

public static class BraveResources
{
    public static UnityEngine.Object Load(string path, Type type, string extension)
    {
        var file = "Resources/" + path + extension;
        return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } : null;
    }
}

public static class StringTableManager
{
    public enum GungeonSupportedLanguages
    {
        ENGLISH,
        SPANISH
    }

    public static GungeonSupportedLanguages CurrentLanguage;

    public static TextAsset[] Tables;

    public static void SetNewLanguage(GungeonSupportedLanguages language, bool force)
    {
        CurrentLanguage = language;
        var root = "strings/" + language.ToString().ToLowerInvariant();
        Tables = Array.ConvertAll(new[] { "", "_items/ui", "_items/enemies", "_items/intro", "_items/items", "_items/synergies" }, part => (TextAsset)BraveResources.Load(root + part, typeof(TextAsset), ".txt"));
    }
}

public class GameManager : MonoBehaviour
{
    public void Awake()
    {
        StringTableManager.SetNewLanguage(StringTableManager.CurrentLanguage, true);
        ETGModMainBehaviour.Waiting?.Invoke(this);
        ETGModMainBehaviour.Waiting = null;
    }
}

public static class ETGModMainBehaviour
{
    internal static Action<GameManager> Waiting;

    public static void WaitForGameManagerAwake(Action<GameManager> action)
    {
        Waiting += action;
    }
}
