// Stand-in for the Unity engine (not available here): Resources.Load from the Resources folder beside the program.
// A .txt file is a TextAsset; a blank placeholder's extension gives its kind (.prefab, .mat, .ttf, .ogg, .png).
// A prefab lists, one a line, its components ("Animation Clip1 Clip2", "Camera orthographic"), "tag T", "layer N",
// "position X Y Z" and "child NAME" ("#" starts a comment); two more spaces of indent put a line on the child above it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset))
            {
                return asset;
            }
            string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
            string file = null;
            if (Directory.Exists(dir))
            {
                foreach (string candidate in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
                {
                    file = candidate;
                }
            }
            if (file == null)
            {
                return null;
            }
            string name = Path.GetFileName(path);
            switch (Path.GetExtension(file))
            {
                case ".txt":
                    asset = new TextAsset { text = File.ReadAllText(file) };
                    break;
                case ".prefab":
                    asset = LoadPrefab(name, File.ReadAllLines(file));
                    break;
                // A .mat gives a plain white material whatever the file holds; Unity loads its
                // saved properties.
                case ".mat":
                    asset = new Material();
                    break;
                case ".ttf":
                    asset = new Font();
                    break;
                case ".ogg":
                    asset = new AudioClip();
                    break;
                // Every image becomes a 1×1 texture whatever the file holds; Unity gives the image
                // its own size.
                case ".png":
                    asset = new Texture2D(1, 1);
                    break;
                default:
                    return null;
            }
            asset.name = name;
            loaded[path] = asset;
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        /// <summary>
        /// Nothing is freed and the cache keeps every asset, where Unity releases the assets no
        /// longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }

        private static GameObject LoadPrefab(string name, string[] lines)
        {
            GameObject root = new GameObject(name, true);
            List<GameObject> levels = new List<GameObject> { root };
            foreach (string raw in lines)
            {
                string line = raw.TrimStart(' ');
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                int depth = (raw.Length - line.Length) / 2;
                GameObject target = levels[Math.Min(depth, levels.Count - 1)];
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                switch (words[0])
                {
                    case "child":
                        GameObject child = new GameObject(line.Substring(6), true);
                        child.transform.SetParentLocal(target.transform);
                        levels.RemoveRange(depth + 1, levels.Count - depth - 1);
                        levels.Add(child);
                        break;
                    case "tag":
                        target.tag = words[1];
                        break;
                    case "layer":
                        target.layer = int.Parse(words[1]);
                        break;
                    case "position":
                        target.transform.localPosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
                        break;
                    default:
                        AddAssetComponent(target, words);
                        break;
                }
            }
            return root;
        }

        private static void AddAssetComponent(GameObject target, string[] words)
        {
            Type type = typeof(Object).Assembly.GetType("UnityEngine." + (words[0] == "Renderer" ? "MeshRenderer" : words[0]));
            Component c = target.Attach((Component)Activator.CreateInstance(type));
            if (c is Renderer renderer)
            {
                // A prefab's renderer comes with its material, shared by every copy.
                renderer.sharedMaterial = new Material { name = target.name };
            }
            for (int i = 1; i < words.Length; i++)
            {
                if (c is Animation animation)
                {
                    animation.AddClip(new AnimationClip(), words[i]);
                }
                else if (c is Camera camera && words[i] == "orthographic")
                {
                    camera.orthographic = true;
                }
            }
        }
    }
}
