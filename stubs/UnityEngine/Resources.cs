// Stand-in for UnityEngine's Resources (Unity engine, not available here): assets registered through
// StandIn.Assets, else data files <app dir>/Resources/<path>.json holding a ScriptableObject whose class
// the "$type" member names; Sprite, Texture2D, AudioClip and Material paths without a file give blank
// placeholders. One instance per path until StandIn.Player.Reset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        static Resources()
        {
            StandIn.Player.Resetting += cache.Clear;
        }

        private static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            if (!StandIn.Assets.TryGet(path, out Object asset) && !cache.TryGetValue(path, out asset))
            {
                string file = Path.Combine(Root, path + ".json");
                if (File.Exists(file))
                {
                    asset = LoadFile(path, file, type);
                }
                else if (type == typeof(Sprite) || type == typeof(Texture2D) || type == typeof(AudioClip) || type == typeof(Material))
                {
                    // Placeholders are cached per type and path, so asking for one missing path as
                    // Sprite and then as Texture2D gives two separate objects. Unity's Load
                    // returns null for a path that has no asset.
                    string key = type.Name + ":" + path;
                    if (!cache.TryGetValue(key, out asset))
                    {
                        asset = (Object)StandIn.SerializedFields.New(type);
                        asset.name = NameOf(path);
                        cache[key] = asset;
                    }
                }
            }
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        // The data files in the folder and below it, in path order.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var found = new List<T>();
            string dir = Path.Combine(Root, path);
            if (Directory.Exists(dir))
            {
                string[] files = Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories);
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    string assetPath = Path.GetRelativePath(Root, file).Replace('\\', '/');
                    if (Load(assetPath.Substring(0, assetPath.Length - 5), typeof(T)) is T asset)
                    {
                        found.Add(asset);
                    }
                }
            }
            return found.ToArray();
        }

        private static Object LoadFile(string path, string file, Type requested)
        {
            using var doc = JsonDocument.Parse(File.ReadAllText(file), JsonUtility.Options);
            Type type = doc.RootElement.TryGetProperty("$type", out JsonElement name) ? FindType(name.GetString()) : requested;
            if (type == null || type.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(type))
            {
                throw new InvalidOperationException($"Resources/{path}.json: \"$type\" must name a ScriptableObject class");
            }
            ScriptableObject asset = ScriptableObject.CreateInstance(type);
            asset.name = NameOf(path);
            cache[path] = asset;
            JsonUtility.ReadInto(doc.RootElement, asset, 0);
            return asset;
        }

        internal static Type FindType(string fullName)
        {
            if (!types.TryGetValue(fullName, out Type found))
            {
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    found ??= assembly.GetType(fullName);
                }
                if (found != null)
                {
                    types[fullName] = found;
                }
            }
            return found;
        }

        private static string NameOf(string path) => path.Substring(path.LastIndexOf('/') + 1);
    }
}
