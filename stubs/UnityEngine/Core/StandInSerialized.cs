// Part of the stand-in for the Unity engine: the serialized-field rules, and the fill that stands in for scene and prefab data (blank references, empty arrays and strings).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class StandInSerialized
    {
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        const int PlainDepth = 10;

        static readonly Assembly s_Engine = typeof(Object).Assembly;
        static readonly Dictionary<Type, FieldInfo[]> s_Serialized = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> s_Copied = new Dictionary<Type, FieldInfo[]>();

        internal static bool IsEngine(Type t) { return t.Assembly == s_Engine; }

        // The stand-in's own bases hold bookkeeping, never serialized data.
        static bool IsCore(Type k)
        {
            return k == null || k == typeof(object) || k == typeof(ValueType) || k == typeof(Object) || k == typeof(Component)
                || k == typeof(Behaviour) || k == typeof(MonoBehaviour) || k == typeof(ScriptableObject) || k == typeof(Transform) || k == typeof(GameObject);
        }

        static List<FieldInfo> AllFields(Type t)
        {
            var chain = new List<Type>();
            for (Type k = t; !IsCore(k); k = k.BaseType) chain.Insert(0, k);
            var list = new List<FieldInfo>();
            foreach (Type k in chain) list.AddRange(k.GetFields(Declared));
            return list;
        }

        internal static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        static Type ElementOf(Type t) { return t.IsArray ? t.GetElementType() : IsList(t) ? t.GetGenericArguments()[0] : null; }

        internal static bool IsDelegateLike(Type t)
        {
            if (typeof(Delegate).IsAssignableFrom(t)) return true;
            Type e = ElementOf(t);
            return e != null && IsDelegateLike(e);
        }

        static bool IsSystem(Type t) { return t.Namespace != null && (t.Namespace == "System" || t.Namespace.StartsWith("System.", StringComparison.Ordinal)); }

        // The engine serializer's type rule.
        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsPointer || t.IsByRef || typeof(Delegate).IsAssignableFrom(t)) return false;
            Type e = ElementOf(t);
            if (e != null) return (!t.IsArray || t.GetArrayRank() == 1) && !e.IsArray && !IsList(e) && IsSerializableType(e);
            if (t.IsArray || t.IsInterface || t.IsAbstract || IsSystem(t)) return false;
            if (IsEngine(t)) return true;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        // A class (or struct) the serializer keeps inline.
        internal static bool IsPlainSerializable(Type t)
        {
            return !t.IsPrimitive && !t.IsEnum && t != typeof(string) && !t.IsArray && !IsList(t)
                && !typeof(Object).IsAssignableFrom(t) && IsSerializableType(t);
        }

        internal static bool IsNonSerialized(FieldInfo f) { return f.IsDefined(typeof(NonSerializedAttribute), false); }

        internal static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsLiteral || f.IsInitOnly || IsNonSerialized(f)) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return IsSerializableType(f.FieldType);
        }

        // Fields the serializer writes (public or [SerializeField], not [NonSerialized]), base classes first.
        internal static FieldInfo[] SerializedFields(Type t)
        {
            lock (s_Serialized)
            {
                if (s_Serialized.TryGetValue(t, out FieldInfo[] r)) return r;
                r = AllFields(t).FindAll(IsSerializedField).ToArray();
                s_Serialized[t] = r;
                return r;
            }
        }

        // Fields Instantiate copies: serialized ones for script classes, all state but callbacks for engine classes.
        internal static FieldInfo[] CopiedFields(Type t)
        {
            lock (s_Copied)
            {
                if (s_Copied.TryGetValue(t, out FieldInfo[] r)) return r;
                r = AllFields(t).FindAll(f => IsEngine(f.DeclaringType)
                    ? !f.IsStatic && !f.IsLiteral && !IsNonSerialized(f) && !IsDelegateLike(f.FieldType)
                    : IsSerializedField(f)).ToArray();
                s_Copied[t] = r;
                return r;
            }
        }

        // A new instance: through a parameterless constructor (private too) when there is one.
        internal static object NewInstance(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null)
            {
                try { return ctor.Invoke(null); }
                catch (TargetInvocationException e) when (e.InnerException != null) { throw e.InnerException; }
            }
            object o = RuntimeHelpers.GetUninitializedObject(t);
            if (o is Object uo) uo.InitObject();
            return o;
        }

        // A blank asset of an engine type (sprite, material, texture...), made by whatever constructor works.
        internal static Object NewBlankAsset(Type t, string name)
        {
            if (t.IsAbstract || !typeof(Object).IsAssignableFrom(t)) return null;
            Object o = null;
            if (typeof(ScriptableObject).IsAssignableFrom(t))
            {
                var so = ScriptableObject.CreateRaw(t);
                so.m_Name = name ?? "";
                ScriptableObject.SendCreated(so);
                return so;
            }
            if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                try { o = (Object)NewInstance(t); } catch (Exception) { o = null; }
            }
            if (o == null)
            {
                var ctors = new List<ConstructorInfo>(t.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
                ctors.Sort((a, b) => a.GetParameters().Length.CompareTo(b.GetParameters().Length));
                foreach (ConstructorInfo c in ctors)
                {
                    ParameterInfo[] ps = c.GetParameters();
                    var args = new object[ps.Length];
                    for (int i = 0; i < ps.Length; i++)
                        args[i] = ps[i].HasDefaultValue ? ps[i].DefaultValue : ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
                    try { o = (Object)c.Invoke(args); break; } catch (Exception) { o = null; }
                }
            }
            if (o == null)
            {
                o = (Object)RuntimeHelpers.GetUninitializedObject(t);
                o.InitObject();
            }
            o.m_Name = name ?? "";
            return o;
        }

        // What the serializer leaves in a fresh object: strings "", arrays and lists empty, inline classes new.
        internal static void InitDefaults(object target)
        {
            Fill(target, target.GetType(), null, null, 0, 0, new List<Type>(), false);
        }

        internal static void FillHierarchy(GameObject root, int depth)
        {
            var comps = new List<Component>();
            Collect(root, comps);
            foreach (Component c in comps)
                if (!c.m_Destroyed && !(c is Transform)) Fill(c, c.GetType(), c.m_GameObject, c, depth, 0, new List<Type>(), true);
        }

        static void Collect(GameObject go, List<Component> list)
        {
            list.AddRange(go.m_Components);
            foreach (Transform child in go.m_Transform.m_Children) Collect(child.m_GameObject, list);
        }

        static void Fill(object target, Type type, GameObject owner, Component ownerComp, int depth, int plain, List<Type> chain, bool refs)
        {
            foreach (FieldInfo f in SerializedFields(type))
            {
                Type ft = f.FieldType;
                object v = f.GetValue(target);
                if (v == null)
                {
                    object nv = null;
                    if (ft == typeof(string)) nv = "";
                    else if (ft.IsArray) nv = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (IsList(ft)) nv = Activator.CreateInstance(ft);
                    else if (typeof(Object).IsAssignableFrom(ft))
                    {
                        // Unity loads an unassigned reference field as null, but this stub fills
                        // it through Resolve. For a GameObject field it uses a child matched or
                        // made by the field's name. For a component field it takes the owner's own
                        // transform when the name looks like "transform", "rt" or "self…".
                        // Otherwise it looks for a match on the owner, its parents and the scene
                        // roots, or adds one on such a child. Script fields of ScriptableObject or
                        // other asset types get a new blank object, and asset fields declared by
                        // engine classes stay null.
                        if (refs) nv = Resolve(ft, f.Name, owner, ownerComp, depth, IsEngine(f.DeclaringType));
                    }
                    else if (IsPlainSerializable(ft) && plain < PlainDepth && !chain.Contains(ft) && HasDefaultCtor(ft))
                    {
                        nv = NewInstance(ft);
                        chain.Add(ft);
                        Fill(nv, ft, owner, ownerComp, depth, plain + 1, chain, refs);
                        chain.RemoveAt(chain.Count - 1);
                    }
                    if (nv != null) f.SetValue(target, nv);
                }
                else if (ft.IsValueType)
                {
                    if (!ft.IsPrimitive && !ft.IsEnum && !IsEngine(ft) && IsPlainSerializable(ft) && plain < PlainDepth && !chain.Contains(ft))
                    {
                        chain.Add(ft);
                        Fill(v, ft, owner, ownerComp, depth, plain + 1, chain, refs);
                        chain.RemoveAt(chain.Count - 1);
                        f.SetValue(target, v);
                    }
                }
                else if (!(v is Object) && IsPlainSerializable(v.GetType()) && plain < PlainDepth && !chain.Contains(v.GetType()))
                {
                    chain.Add(v.GetType());
                    Fill(v, v.GetType(), owner, ownerComp, depth, plain + 1, chain, refs);
                    chain.RemoveAt(chain.Count - 1);
                }
            }
        }

        static bool HasDefaultCtor(Type t)
        {
            return t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        // Transform fields with these names mean the owner's own transform.
        static bool IsSelfName(string name)
        {
            string n = name.TrimStart('_').ToLowerInvariant();
            if (n.StartsWith("m_")) n = n.Substring(2);
            if (n.StartsWith("self")) return true;
            switch (n)
            {
                case "recttrans": case "recttransform": case "trans": case "transform": case "rt": case "rect":
                case "tr": case "rectt": case "recttran":
                    return true;
            }
            return false;
        }

        static GameObject ChildNamed(GameObject owner, string name)
        {
            foreach (Transform c in owner.m_Transform.m_Children)
                if (c.m_GameObject.m_Name == name && !c.m_GameObject.m_Destroyed) return c.m_GameObject;
            return null;
        }

        static GameObject NewChild(GameObject owner, string name, bool rect, bool active)
        {
            GameObject go = GameObject.CreateDetached(name, rect || owner.m_Transform is RectTransform, active);
            go.layer = owner.layer;
            StandInLoop.Relink(go.m_Transform, owner.m_Transform);
            return go;
        }

        // The blank object a null reference field gets (see StandInHost.FillSerializedReferences).
        static Object Resolve(Type ft, string name, GameObject owner, Component ownerComp, int depth, bool engineField)
        {
            if (ft == typeof(GameObject))
            {
                if (owner == null) return null;
                GameObject named = ChildNamed(owner, name);
                if (named != null) return named;
                return depth < StandInHost.FillDepth ? NewChild(owner, name, false, true) : null;
            }
            if (typeof(Component).IsAssignableFrom(ft))
            {
                if (owner == null) return null;
                if (typeof(Transform).IsAssignableFrom(ft))
                {
                    bool wantRect = ft == typeof(RectTransform);
                    if (IsSelfName(name))
                    {
                        if (wantRect) StandInLoop.MakeRect(owner);
                        return ft.IsInstanceOfType(owner.m_Transform) ? owner.m_Transform : null;
                    }
                    GameObject named = ChildNamed(owner, name);
                    if (named == null)
                    {
                        if (depth >= StandInHost.FillDepth) return null;
                        named = NewChild(owner, name, wantRect, true);
                    }
                    if (wantRect) StandInLoop.MakeRect(named);
                    return ft.IsInstanceOfType(named.m_Transform) ? named.m_Transform : null;
                }
                if (ft == typeof(Component) || ft == typeof(Behaviour) || ft == typeof(MonoBehaviour)) return null;
                foreach (Component c in owner.m_Components)
                    if (c != ownerComp && ft.IsInstanceOfType(c)) return c;
                for (Transform p = owner.m_Transform.m_Parent; p != null; p = p.m_Parent)
                    foreach (Component c in p.m_GameObject.m_Components)
                        if (ft.IsInstanceOfType(c)) return c;
                if (!owner.m_Transform.root.m_GameObject.m_IsAsset)
                    foreach (GameObject root in StandInLoop.s_Roots)
                        foreach (Component c in root.m_Components)
                            if (c != ownerComp && ft.IsInstanceOfType(c)) return c;
                GameObject existing = ChildNamed(owner, name);
                if (existing != null)
                {
                    Component c = existing.GetComponent(ft);
                    if (c != null) return c;
                }
                if (ft.IsAbstract || depth >= StandInHost.FillDepth) return null;
                GameObject child = existing ?? NewChild(owner, name, false, false);
                bool wasActive = child.m_ActiveSelf;
                child.m_ActiveSelf = false;
                Component added = StandInLoop.AddComponent(child, ft);
                // A renderer of the scene holds its material: a blank one.
                if (added is Renderer renderer && renderer.sharedMaterial == null) renderer.sharedMaterial = new Material((Shader)null) { name = name };
                // A blank button is drawn by an image on its object, as a UI button is made.
                if (added is UI.Button button && child.GetComponent<UI.Image>() == null)
                    button.targetGraphic = (UI.Image)StandInLoop.AddComponent(child, typeof(UI.Image));
                FillHierarchy(child, depth + 1);
                child.m_ActiveSelf = wasActive || existing == null;
                if (child.m_ActiveSelf) StandInLoop.RefreshActivation(child);
                return added;
            }
            if (engineField) return null;
            if (typeof(ScriptableObject).IsAssignableFrom(ft))
            {
                if (ft.IsAbstract || depth >= StandInHost.FillDepth) return null;
                var so = ScriptableObject.CreateRaw(ft);
                so.m_Name = name;
                Fill(so, ft, null, null, depth + 1, 0, new List<Type>(), true);
                ScriptableObject.SendCreated(so);
                return so;
            }
            return NewBlankAsset(ft, name);
        }
    }
}
