// Stand-in for the Unity engine; an asset bundle is a zip of text assets.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AssetBundle
    {
        private readonly Dictionary<string, Object> assets = new();

        public static AssetBundle LoadFromStream(Stream stream)
        {
            var bundle = new AssetBundle();
            foreach (var entry in new ZipArchive(stream).Entries)
            {
                bundle.assets[entry.FullName] = new TextAsset { text = new StreamReader(entry.Open()).ReadToEnd() };
            }
            return bundle;
        }

        public Object LoadAsset(string name)
        {
            return assets.GetValueOrDefault(name);
        }
    }

    public class MonoBehaviour : Object
    {
        private static readonly List<IEnumerator> running = new();

        public void StartCoroutine(IEnumerator routine)
        {
            routine.MoveNext();
            running.Add(routine);
        }

        public static void NextFrame()
        {
            // Unlike Unity, this stub ignores what a routine yields, so even a timed wait advances
            // one step per call.
            running.RemoveAll(routine => !routine.MoveNext());
        }
    }
}
