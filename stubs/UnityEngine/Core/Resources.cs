// Part of the stand-in for the Unity engine: Resources, loading from the "Resources" folder beside the build (JSON into ScriptableObjects, files into TextAssets, blank art and prefabs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly string[] s_TextExts = { ".txt", ".json", ".bytes", ".csv", ".xml", ".html", ".htm", ".yaml", ".fnt" };

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null || systemTypeInstance == null) return null;
            path = path.Replace('\\', '/').Trim('/');
            string key = path.ToLowerInvariant() + "|" + systemTypeInstance.FullName;
            if (s_Cache.TryGetValue(key, out Object cached) && cached != null) return cached;
            Object o = LoadNew(path, systemTypeInstance);
            if (o != null) s_Cache[key] = o;
            return o;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var list = new List<T>();
            foreach (Object o in LoadAll(path, typeof(T))) list.Add((T)o);
            return list.ToArray();
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }

        // Every asset of that type in the folder at path and below (or the single asset at path).
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var list = new List<Object>();
            path = (path ?? "").Replace('\\', '/').Trim('/');
            string dir = ResolveDir(path);
            if (dir != null)
            {
                var names = new SortedSet<string>(StringComparer.Ordinal);
                foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                {
                    if (f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                    string rel = Path.GetRelativePath(dir, f).Replace('\\', '/');
                    string noExt = rel.Substring(0, rel.Length - Path.GetExtension(rel).Length);
                    names.Add(path.Length == 0 ? noExt : path + "/" + noExt);
                }
                foreach (string n in names)
                {
                    Object o = Load(n, systemTypeInstance);
                    if (o != null) list.Add(o);
                }
            }
            else if (FindFile(path) != null)
            {
                Object o = Load(path, systemTypeInstance);
                if (o != null) list.Add(o);
            }
            return list.ToArray();
        }

        internal static void ClearCache() { s_Cache.Clear(); }

        static Object LoadNew(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            string file = FindFile(path);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
                return Prefab(path, name, type);
            // When a TextAsset is asked for, any file of that name is read as one, whatever its
            // extension. Unity gives a TextAsset only for files it imports as text.
            if (typeof(TextAsset).IsAssignableFrom(type) || (type == typeof(Object) && file != null && IsText(file)))
                return file == null ? null : new TextAsset(File.ReadAllBytes(file), name);
            // The file found at the path is read as JSON into the new object's fields, whatever
            // its extension. Unity loads a ScriptableObject from the asset its editor saved.
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                if (file == null || type.IsAbstract) return null;
                ScriptableObject so = ScriptableObject.CreateRaw(type);
                so.m_Name = name;
                JsonUtility.FromJsonOverwrite(new TextAsset(File.ReadAllBytes(file), name).text, so);
                ScriptableObject.SendCreated(so);
                return so;
            }
            // Asking for the base Object type gives null here for any file that is not text. Unity
            // returns the main asset at the path, whatever its type.
            if (type.IsAbstract || type == typeof(Object)) return null;
            // Art, audio and other assets: a blank placeholder of the asked type.
            return StandInSerialized.NewBlankAsset(type, name);
        }

        static bool IsText(string file) { return Array.IndexOf(s_TextExts, Path.GetExtension(file).ToLowerInvariant()) >= 0; }

        // A prefab is a blank object named after it, holding the behaviour of the same name if there is one.
        static Object Prefab(string path, string name, Type type)
        {
            string key = path.ToLowerInvariant() + "|prefab";
            GameObject go = s_Cache.TryGetValue(key, out Object cached) && cached != null ? (GameObject)cached : null;
            if (go == null)
            {
                Type named = FindComponentType(name);
                go = GameObject.CreateDetached(name, false, true);
                go.m_IsAsset = true;
                if (named != null) StandInLoop.AddComponent(go, named);
                if (type != typeof(GameObject) && !type.IsAbstract && go.GetComponent(type) == null) StandInLoop.AddComponent(go, type);
                StandInSerialized.FillHierarchy(go, 0);
                // A JSON file of the prefab's name holds the serialized fields of its behaviour.
                string json = FindFile(path);
                if (named != null && json != null && json.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
                    JsonUtility.FromJsonOverwrite(File.ReadAllText(json), go.GetComponent(named));
                s_Cache[key] = go;
            }
            if (type == typeof(GameObject)) return go;
            Component c = go.GetComponent(type);
            // A component the prefab lacks is added to it here on request. Unity returns null when
            // the prefab's root has no such component.
            if (c == null && !type.IsAbstract) { c = StandInLoop.AddComponent(go, type); StandInSerialized.FillHierarchy(go, 0); }
            return c;
        }

        static Type FindComponentType(string name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic) continue;
                Type t;
                try { t = a.GetType(name, false); } catch (Exception) { t = null; }
                if (t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) return t;
            }
            return null;
        }

        // ---- files (names matched without case, as the engine does) ----
        internal static string Root { get { return StandInHost.ResourcesFolder; } }

        static string ResolveDir(string path)
        {
            string dir = Root;
            if (!Directory.Exists(dir)) return null;
            if (path.Length == 0) return dir;
            foreach (string part in path.Split('/'))
            {
                string exact = Path.Combine(dir, part);
                if (Directory.Exists(exact)) { dir = exact; continue; }
                string found = null;
                foreach (string d in Directory.GetDirectories(dir))
                    if (string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase)) { found = d; break; }
                if (found == null) return null;
                dir = found;
            }
            return dir;
        }

        static string FindFile(string path)
        {
            int slash = path.LastIndexOf('/');
            string dir = ResolveDir(slash < 0 ? "" : path.Substring(0, slash));
            if (dir == null) return null;
            string name = path.Substring(slash + 1);
            string best = null;
            foreach (string f in Directory.GetFiles(dir))
            {
                if (f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                if (!string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) continue;
                if (best == null || (IsText(f) && !IsText(best)) || Path.GetExtension(f).Equals(".json", StringComparison.OrdinalIgnoreCase)) best = f;
            }
            return best;
        }
    }
}
