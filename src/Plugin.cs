/*
 * Replaces the game's English string tables with alternate text assets from an asset bundle
 * embedded in this assembly. Awake loads the bundle into a static field that the Harmony prefix
 * reads later, so the bundle is loaded before any patching. A config value chooses between
 * patching at once, or patching after the game manager wakes and one frame passes, then reloading
 * English so the new text is used.
 */
using System;
using System.Collections;
using System.Reflection;

using UnityEngine;
using BepInEx;
using HarmonyLib;

namespace PoorlyTranslatedGungeon
{
    [BepInPlugin(GUID, NAME, VERSION)]
    [HarmonyPatch]
    public class Plugin : BaseUnityPlugin
    {
        public const string GUID = "norrivia.etg.poorlytranslatedgungo";
        public const string NAME = "Poorly Translated Gungeon";
        public const string VERSION = "1.0.3";

        /// <summary>
        /// Set once in Awake and read by ReplaceFile for every redirected path.
        /// </summary>
        public static AssetBundle bundle;

        public void Awake()
        {
            var useDelay = Config.Bind("Delay", "PostInitDelay", true, "When enabled, Poorly Translated Gungeon will wait until all other mods are loaded to apply the language changes.");
            using (var bundleStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("PoorlyTranslatedGungeon.PoorlyTranslatedGungo.AssetBundles.poorlytranslatedgungo"))
            {
                bundle = AssetBundle.LoadFromStream(bundleStream);
            }

            if (useDelay.Value)
            {
                ETGModMainBehaviour.WaitForGameManagerAwake(x =>
                {
                    StartCoroutine(PostStartDelay());
                });
            }
            else
            {
                new Harmony(GUID).PatchAll();
            }
        }

        public IEnumerator PostStartDelay()
        {
            // Resuming a frame later lets other plugins' startup run before the patch goes in.
            yield return null;
            new Harmony(GUID).PatchAll();
            // Only English paths are redirected, so a reload is needed only when English is the
            // active language.
            if (StringTableManager.CurrentLanguage == StringTableManager.GungeonSupportedLanguages.ENGLISH)
            {
                StringTableManager.SetNewLanguage(StringTableManager.CurrentLanguage, true);
            }
        }

        [HarmonyPatch(typeof(BraveResources), "Load", new[] { typeof(string), typeof(Type), typeof(string) })]
        [HarmonyPrefix]
        public static bool ReplaceFile(ref UnityEngine.Object __result, string path)
        {
            if (path == "strings/english_items/ui")
            {
                __result = bundle.LoadAsset("assets/ui_weird.txt");
                return false;
            }
            if (path == "strings/english_items/enemies")
            {
                __result = bundle.LoadAsset("assets/enemies_weird.txt");
                return false;
            }
            if (path == "strings/english")
            {
                __result = bundle.LoadAsset("assets/english_weird.txt");
                return false;
            }
            if (path == "strings/english_items/intro")
            {
                __result = bundle.LoadAsset("assets/intro_weird.txt");
                return false;
            }
            if (path == "strings/english_items/items")
            {
                __result = bundle.LoadAsset("assets/items_weird.txt");
                return false;
            }
            if (path == "strings/english_items/synergies")
            {
                __result = bundle.LoadAsset("assets/synergies_weird.txt");
                return false;
            }
            return true;
        }

    }
}
