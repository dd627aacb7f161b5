// Stand-in for Unity's editor: menu items, and assets written as plain text under the working folder. Not Unity itself.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace UnityEditor
{
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public class MenuItem : System.Attribute
    {
        public readonly string menuItem;

        public MenuItem(string itemName) { menuItem = itemName; }
    }

    public static class AssetDatabase
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void CreateAsset(Object asset, string path)
        {
            assets[path] = asset;
            asset.name = Path.GetFileNameWithoutExtension(path);
            Write(asset, path);
        }

        // The path while no file holds it, else the first free "NAME 1", "NAME 2", ... beside it.
        public static string GenerateUniqueAssetPath(string path)
        {
            string free = path;
            for (int i = 1; File.Exists(free); i++)
            {
                free = Path.GetDirectoryName(path) + "/" + Path.GetFileNameWithoutExtension(path) + " " + i + Path.GetExtension(path);
            }
            return free;
        }

        public static void SaveAssets()
        {
            foreach (KeyValuePair<string, Object> a in assets) Write(a.Value, a.Key);
        }

        private static void Write(Object asset, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            var lines = new List<string> { asset.GetType().Name + ":" };
            // Only public instance fields are written here, as plain text; Unity also serializes
            // private fields marked SerializeField.
            foreach (FieldInfo f in asset.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                lines.Add("  " + f.Name + ": " + f.GetValue(asset));
            }
            File.WriteAllLines(path, lines);
        }
    }

    public static class EditorUtility
    {
        // There is no project window to focus.
        public static void FocusProjectWindow() { }
    }

    public static class Selection
    {
        public static Object activeObject;
    }
}
