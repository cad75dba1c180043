// Stand-in for the BepInEx loader.
using System;
using System.IO;
using System.Reflection;
using Microsoft.Extensions.Configuration;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin(string guid, string name, string version) : Attribute
    {
        public string GUID = guid;
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
        public ConfigFile Config;

        public BaseUnityPlugin()
        {
            Config = new ConfigFile("BepInEx/config/" + GetType().GetCustomAttribute<BepInPlugin>().GUID + ".cfg");
        }
    }

    public class ConfigFile(string path)
    {
        private readonly IConfiguration configuration = new ConfigurationBuilder().AddIniFile(Path.GetFullPath(path), true).Build();

        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            // Unlike BepInEx, this stub only reads the file and never writes defaults or
            // descriptions back to it.
            return new ConfigEntry<T> { Value = configuration.GetValue(section + ":" + key, defaultValue) };
        }
    }

    public class ConfigEntry<T>
    {
        public T Value;
    }
}
