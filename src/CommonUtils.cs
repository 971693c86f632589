/*
 * Static helpers shared by the rest of the program: cloning prefabs or primitives under a parent,
 * resetting and searching transforms, reusing pooled UI components, loading several Resources
 * folders at once, cleaning and checking file and directory names, and picking a free file or
 * folder name on disk. Most members are extension methods on Transform, GameObject, Component or
 * string. No member keeps state between calls, so they can be called in any order. The name checks
 * work on single characters only, while the path helpers touch the disk through System.IO and hand
 * back a name or a flag.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using System.Collections.Generic;

public static class CommonUtils
{
    /// <summary>
    /// Clones res and renames the clone only when name is non-null. It parents with
    /// worldPositionStays false, so the clone keeps its local position and rotation values rather
    /// than its world placement. It then copies the prefab's local scale onto the clone.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static GameObject CreateGameObject(GameObject res, string name, Transform parent)
    {
        GameObject ob = GameObject.Instantiate(res) as GameObject;
        if(name != null) ob.name = name;
        ob.transform.SetParent(parent, false);
        ob.transform.localScale = res.transform.localScale;
        return ob;
    }
    /// <summary>
    /// Same steps as the non-generic overload, but returns the clone's component of type T. That is
    /// null when the clone has no such component, and the clone is still created and parented
    /// either way.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static T CreateGameObject<T>(GameObject res, string name, Transform parent) where T: Component
    {
        GameObject ob = GameObject.Instantiate(res) as GameObject;
        if(name != null) ob.name = name;
        ob.transform.SetParent(parent, false);
        ob.transform.localScale = res.transform.localScale;
        return ob.GetComponent<T>();
    }

    /// <summary>
    /// Builds a Unity primitive with its mesh, renderer and collider under parent. Unlike the
    /// prefab overloads, no scale is copied, so the primitive keeps its own scale.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static GameObject CreateGameObject(PrimitiveType primitive, string name, Transform parent)
    {
        GameObject ob = GameObject.CreatePrimitive(primitive);
        if(name != null) ob.name = name;
        ob.transform.SetParent(parent, false);
        return ob;
    }

    #region transform
    /// <summary>
    /// Depth-first search that tests each direct child's name before searching that child's
    /// subtree. A match deep under an earlier child wins over a later sibling with the same name.
    /// The parent itself is never tested, and null comes back when nothing matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Transform FindChildRecur(this Transform parent, string childName)
    {
        int cnt = parent.childCount;
        for(int i = 0; i < cnt; ++i) {
            Transform child = parent.GetChild(i);
            if(child.name == childName) return child;
            child = child.FindChildRecur(childName);
            if(child) return child;
        }
        return null;
    }
    /// <summary>
    /// Resets local position, rotation and scale, so the transform sits exactly on its parent's
    /// origin with the parent's orientation and size.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetIdentity(this Transform trans)
    {
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetTransformIdentity(this GameObject go)
    {
        go.transform.SetIdentity();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetTransformIdentity(this Component com)
    {
        com.transform.SetIdentity();
    }
    /// <summary>
    /// Reparents without keeping the world pose, then zeroes the local pose, leaving trans at the
    /// new parent's origin whatever its old placement was.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetIdentity(this Transform trans, Transform parent)
    {
        trans.SetParent(parent, false);
        trans.SetIdentity();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetTransformIdentity(this GameObject go, Transform parent)
    {
        go.transform.SetIdentity(parent);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetTransformIdentity(this Component com, Transform parent)
    {
        com.transform.SetIdentity(parent);
    }
    #endregion

    /// <summary>
    /// Returns the pooled component at index when index lies inside pool. Past the end it clones
    /// prefab instead, and that clone is neither added to pool nor parented, so the caller must
    /// place and keep it. For example, with a pool of 3, index 2 reuses pool[2] and index 3 creates
    /// a new clone.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static T GetOrCreateUI<T>(T prefab, int index, T[] pool) where T: Component
    {
        T g;
        if(index >= pool.Length) {
            g = GameObject.Instantiate(prefab) as T;
        } else {
            g = pool[index];
        }
        return g;
    }

    /// <summary>
    /// Deactivates every pool entry from startIndex to the end, so startIndex 2 with a pool of 5
    /// hides entries 2, 3 and 4. A startIndex at or past pool.Length does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DisableTailUIs<T>(int startIndex, T[] pool) where T: Component
    {
        for(int i = startIndex; i < pool.Length; ++i) {
            pool[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Splits format on commas and loads everything under path plus each piece, in order, with no
    /// separator inserted: path "UI/" and format "a,b" loads "UI/a" and then "UI/b". The results
    /// are concatenated, and with emptyNull an empty total becomes null instead of an empty array.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static T[] ResourcesLoadArray<T>(string path, string format, bool emptyNull) where T: UnityEngine.Object
    {
        string[] arr = format.Split(',');
        List<T> res = new List<T>();
        for(int i = 0; i < arr.Length; ++i) {
            T[] r = Resources.LoadAll<T>(path + arr[i]);
            res.AddRange(r);
        }
        if(emptyNull && res.Count == 0) return null;
        return res.ToArray();
    }

    /// <summary>
    /// Destroys each child through BuildUtility.Destroy and then detaches all children. Detaching
    /// comes after the loop so the foreach over the transform's children is not changed while it
    /// runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyChild(GameObject gameObject)
    {
        foreach(Transform n in gameObject.transform) {
            BuildUtility.Destroy(n.gameObject);
        }
        gameObject.transform.DetachChildren();
    }

    /// <summary>
    /// The characters &lt; &gt; : " | ? * always make the name invalid, while / and \ are accepted
    /// only when allowSlash is true. The check stops at the first bad character, and an empty
    /// string counts as valid.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsValidFileName(this string name, bool allowSlash)
    {
        bool valid = true;
        for(int i = 0, imax = name.Length; i < imax; ++i) {
            char c = name[i];
            switch(c) {
            case '/':
            case '\\':
                valid = allowSlash;
                break;
            case '<':
            case '>':
            case ':':
            case '"':
            case '|':
            case '?':
            case '*':
                valid = false;
                break;
            }
            if(!valid) break;
        }
        return valid;
    }

    /// <summary>
    /// Copies the name with each of the nine characters &lt; &gt; : " | ? * / \ turned into '_', so
    /// "a:b/c" becomes "a_b_c" and the length never changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string ValidFileName(this string name)
    {
        StringBuilder sb = new StringBuilder();
        for(int i = 0, imax = name.Length; i < imax; ++i) {
            char c = name[i];
            switch(c) {
            case '<':
            case '>':
            case ':':
            case '"':
            case '|':
            case '?':
            case '*':
            case '/':
            case '\\':
                c = '_';
                break;
            }
            sb.Append(c);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Like ValidFileName but keeps / and \ so folder separators survive. The colon is still
    /// replaced, so "C:/x?y" becomes "C_/x_y".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string ValidPathedFileName(this string name)
    {
        StringBuilder sb = new StringBuilder();
        for(int i = 0, imax = name.Length; i < imax; ++i) {
            char c = name[i];
            switch(c) {
            case '<':
            case '>':
            case ':':
            case '"':
            case '|':
            case '?':
            case '*':
                c = '_';
                break;
            }
            sb.Append(c);
        }
        return sb.ToString();
    }

    /// <summary>
    /// A directory name must end in / or \ and must not contain &lt; &gt; | ? *, though colon and
    /// quote are allowed here. The last character is read before anything else, so name must be
    /// non-empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsValidDirectoryName(this string name)
    {
        if(name[name.Length - 1] != '\\' && name[name.Length - 1] != '/')
            return false;
        bool valid = true;
        for(int i = 0, imax = name.Length; i < imax; ++i) {
            char c = name[i];
            switch(c) {
            case '<':
            case '>':
            case '|':
            case '?':
            case '*':
                valid = false;
                break;
            }
            if(!valid) break;
        }
        return valid;
    }

    /// <summary>
    /// Rejects a name ending in / or \ at once, then any of the nine reserved characters anywhere,
    /// so "a.txt" passes and "dir/a.txt" fails. As with IsValidDirectoryName, name must be
    /// non-empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsValidFileName(this string name)
    {
        if(name[name.Length - 1] == '\\' || name[name.Length - 1] == '/')
            return false;
        bool valid = true;
        for(int i = 0, imax = name.Length; i < imax; ++i) {
            char c = name[i];
            switch(c) {
            case '/':
            case '\\':
            case '<':
            case '>':
            case ':':
            case '"':
            case '|':
            case '?':
            case '*':
                valid = false;
                break;
            }
            if(!valid) break;
        }
        return valid;
    }

    /// <summary>
    /// Only "\n" is replaced, so "a\r\nb" becomes "a\r b" with the carriage return kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string SingleLine(this string s)
    {
	    return s.Replace("\n", " ");
    }
    /// <summary>
    /// Turns every &lt; and &gt; into a space, so "&lt;b&gt;hi&lt;/b&gt;" becomes " b hi /b " and
    /// the length is unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string AntiCode(this string s)
    {
        return s.Replace("<", " ").Replace(">", " ");
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string ChatFilter(this string s)
    {
        return s.AntiCode();
    }
    /// <summary>
    /// Appends "/" unless the path already ends in / or \, so "data" becomes "data/" and "data\"
    /// stays as it is. Null or empty gives "" rather than "/".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string SlashDirectory(this string dir)
    {
        if(string.IsNullOrEmpty(dir)) return "";
        char c = dir[dir.Length - 1];
        if(c == '/' || c == '\\') {
            return dir;
        }
        return dir + "/";
    }
    /// <summary>
    /// Removes one trailing / or \ only, so "data//" becomes "data/". Null or empty gives "".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string SlashFilename(this string dir)
    {
        if(string.IsNullOrEmpty(dir)) return "";
        char c = dir[dir.Length - 1];
        if(c != '/' && c != '\\') {
            return dir;
        }
        return dir.Substring(0, dir.Length - 1);
    }

    /// <summary>
    /// An existing folder at try_path is deleted with all its contents, and false is returned only
    /// when that delete throws. A path with no folder returns true without touching the disk.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool CheckPathForNewProject(string try_path)
    {
        if(Directory.Exists(try_path)) {
            try {
                Directory.Delete(try_path, true);
            } catch {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Cuts s to its first maxlength characters and adds "...", so the result can be maxlength + 3
    /// long: "abcdef" with 4 gives "abcd...".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string ClampByDot(this string s, int maxlength)
    {
        int len = s.Length;
        if(len <= maxlength)
            return s;
        return s.Substring(0, maxlength) + "...";
    }

    /// <summary>
    /// The first test looks for a directory named path + filename, ignoring ext. If one exists, it
    /// tries "filename(1)ext", "filename(2)ext" and so on up to 998, returning the first free one
    /// or the last tried when all are taken. When the first test finds nothing, filename comes back
    /// without ext.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string NewFileName(string path, string filename, string ext)
    {
        string fn = filename;
        if(Directory.Exists(path + filename)) {
            for(int i = 1; i < 999; ++i) {
                fn = string.Format("{0}({1}){2}", filename, i, ext);
                if(!Directory.Exists(path + fn)) {
                    break;
                }
            }
        }
        return fn;
    }

    /// <summary>
    /// Appends ".1", ".2" and so on to path until no directory exists there, so "out" becomes
    /// "out.1" when "out" exists. After 998 tries it returns the last candidate.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string NewFilePath(string path)
    {
        string np = path;
        if(Directory.Exists(path)) {
            for(int i = 1; i < 999; ++i) {
                np = string.Format("{0}.{1}", path, i);
                if(!Directory.Exists(np)) {
                    break;
                }
            }
        }
        return np;
    }

    /// <summary>
    /// Checks files rather than directories and always returns the name with ext. Numbers use at
    /// least two digits: "shot" with ".png" becomes "shot01.png", then "shot02.png", and three
    /// digits from 100 on, with the same 998 limit as the others.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string NewFileName01(string path, string filename, string ext)
    {
        string fn = filename + ext;
        if(File.Exists(path + filename + ext)) {
            for(int i = 1; i < 999; ++i) {
                fn = string.Format("{0}{1:00}{2}", filename, i, ext);
                if(!File.Exists(path + fn)) {
                    break;
                }
            }
        }
        return fn;
    }
}
