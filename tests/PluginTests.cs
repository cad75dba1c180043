// Starts the plug-in as the host does, in an empty folder.
using System;
using System.IO;
using HarmonyLib;
using PoorlyTranslatedGungeon;
using UnityEngine;
using Xunit;
using static StringTableManager;

public class PluginTests : IDisposable
{
    /// <summary>
    /// Each test gets its own new temp folder as current directory, so the relative config and
    /// Resources paths start out empty.
    /// </summary>
    public PluginTests()
    {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
    }

    public void Dispose()
    {
        // Plugin patches and the static language would otherwise carry over into the next test;
        // Tables is not reset here.
        new Harmony(Plugin.GUID).UnpatchAll(Plugin.GUID);
        CurrentLanguage = GungeonSupportedLanguages.ENGLISH;
    }

    [Fact]
    public void ReloadsEnglishFromTheBundleAfterOneFrame()
    {
        new Plugin().Awake();
        new GameManager().Awake();
        // No Resources folder exists, so every table the stub loads is null right after Awake;
        // text appears only after one frame.
        Assert.All(Tables, Assert.Null);
        MonoBehaviour.NextFrame();
        Assert.Equal(new[] { "#ENGLISH", "#UI", "#ENEMIES", "#INTRO", "#ITEMS", "#SYNERGIES" }, Array.ConvertAll(Tables, table => table.text.Split('\n')[0]));
    }

    [Fact]
    public void PatchesOnlyEnglishAtOnceWithoutTheDelay()
    {
        Directory.CreateDirectory("BepInEx/config");
        File.WriteAllText("BepInEx/config/" + Plugin.GUID + ".cfg", "[Delay]\nPostInitDelay = false");
        Directory.CreateDirectory("Resources/strings");
        File.WriteAllText("Resources/strings/spanish.txt", "game");
        new Plugin().Awake();
        new GameManager().Awake();
        // With the delay off in the config, the English tables are replaced inside
        // GameManager.Awake itself, with no frame needed.
        Assert.StartsWith("#UI", Tables[1].text);
        SetNewLanguage(GungeonSupportedLanguages.SPANISH, true);
        // The Spanish table comes straight from the file on disk, untouched by the plug-in.
        Assert.Equal("game", Tables[0].text);
    }

    [Fact]
    public void LeavesAnotherLanguageLoaded()
    {
        CurrentLanguage = GungeonSupportedLanguages.SPANISH;
        new Plugin().Awake();
        new GameManager().Awake();
        // Clearing Tables makes any reload visible; it stays null because nothing reloads a
        // language other than English.
        Tables = null;
        MonoBehaviour.NextFrame();
        Assert.Null(Tables);
    }
}
