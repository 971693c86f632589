// Part of the stand-in for the Unity engine: Object.Instantiate (a GameObject cloned with its components and children, references inside the copy pointing to the copy; assets copied).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class StandInClone
    {
        sealed class Context
        {
            public readonly Dictionary<Object, Object> Map = new Dictionary<Object, Object>();
            public readonly Dictionary<object, object> Plain = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            public readonly List<KeyValuePair<Component, Component>> Pairs = new List<KeyValuePair<Component, Component>>();
        }

        const int MaxDepth = 10;

        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, bool placed, Vector3 position, Quaternion rotation)
        {
            if (original is null || original.m_Destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.m_GameObject;
            if (src == null) return CloneAsset(original);

            var ctx = new Context();
            GameObject root = Build(src, ctx);
            foreach (var p in ctx.Pairs) CopyComponent(p.Key, p.Value, ctx);
            root.m_Name = src.m_Name + "(Clone)";

            Transform rt = root.m_Transform, st = src.m_Transform;
            Vector3 wp = st.position, ws = st.lossyScale;
            Quaternion wr = st.rotation;
            StandInLoop.Relink(rt, parent);
            if (placed) { rt.rotation = rotation; rt.position = position; }
            else if (parent == null || worldSpace)
            {
                if (parent != null)
                {
                    Vector3 ps = parent.lossyScale;
                    rt.m_LocalScale = new Vector3(ps.x == 0f ? ws.x : ws.x / ps.x, ps.y == 0f ? ws.y : ws.y / ps.y, ps.z == 0f ? ws.z : ws.z / ps.z);
                }
                rt.rotation = wr;
                rt.position = wp;
            }
            root.m_ActiveSelf = src.m_ActiveSelf;
            if (root.m_ActiveSelf) StandInLoop.RefreshActivation(root);
            return original is GameObject ? root : ctx.Map[original];
        }

        // The copy's objects and components, made without messages.
        static GameObject Build(GameObject src, Context ctx)
        {
            GameObject go = GameObject.CreateDetached(src.m_Name, src.m_Transform is RectTransform, false);
            go.layer = src.layer;
            go.tag = src.tag;
            ctx.Map[src] = go;
            ctx.Map[src.m_Transform] = go.m_Transform;
            CopyTransform(src.m_Transform, go.m_Transform);
            foreach (Component sc in src.m_Components)
            {
                if (sc is Transform || sc.m_Destroyed) continue;
                var nc = (Component)StandInSerialized.NewInstance(sc.GetType());
                StandInLoop.Attach(go, nc);
                ctx.Map[sc] = nc;
                ctx.Pairs.Add(new KeyValuePair<Component, Component>(sc, nc));
            }
            foreach (Transform child in src.m_Transform.m_Children)
            {
                if (child.m_GameObject.m_Destroyed) continue;
                GameObject cg = Build(child.m_GameObject, ctx);
                cg.m_ActiveSelf = child.m_GameObject.m_ActiveSelf;
                cg.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(cg.m_Transform);
            }
            return go;
        }

        static void CopyTransform(Transform s, Transform d)
        {
            d.m_LocalPosition = s.m_LocalPosition;
            d.m_LocalRotation = s.m_LocalRotation;
            d.m_LocalScale = s.m_LocalScale;
            if (s is RectTransform a && d is RectTransform b)
            {
                b.m_AnchorMin = a.m_AnchorMin;
                b.m_AnchorMax = a.m_AnchorMax;
                b.m_AnchoredPosition = a.m_AnchoredPosition;
                b.m_SizeDelta = a.m_SizeDelta;
                b.m_Pivot = a.m_Pivot;
            }
        }

        static void CopyComponent(Component s, Component d, Context ctx)
        {
            if (s is Behaviour sb) ((Behaviour)d).m_Enabled = sb.m_Enabled;
            CopyFields(s, d, ctx, 0);
        }

        static void CopyFields(object s, object d, Context ctx, int depth)
        {
            foreach (FieldInfo f in StandInSerialized.CopiedFields(s.GetType()))
                f.SetValue(d, Copy(f.GetValue(s), ctx, depth + 1));
        }

        // Serialized values are copied as the engine's serializer copies them: inline classes and arrays anew,
        // references to objects inside the cloned hierarchy remapped, other references kept.
        static object Copy(object v, Context ctx, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return ctx.Map.TryGetValue(o, out Object m) ? m : o;
            Type t = v.GetType();
            // A delegate is shared with the original here; Unity's serializer does not copy
            // delegate fields at all.
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal || v is Delegate) return v;
            if (t.IsValueType)
            {
                if (StandInSerialized.IsEngine(t) || t.Namespace == "System" || depth > MaxDepth) return v;
                CopyFields(v, v, ctx, depth);
                return v;
            }
            if (ctx.Plain.TryGetValue(v, out object done)) return done;
            if (depth > MaxDepth) return v;
            if (v is Array arr)
            {
                // A multidimensional array is cloned shallowly here; Unity's serializer does not
                // copy such arrays at all.
                if (arr.Rank != 1) return arr.Clone();
                Type et = t.GetElementType();
                Array na = Array.CreateInstance(et, arr.Length);
                ctx.Plain[v] = na;
                if (et.IsPrimitive || et.IsEnum || et == typeof(string)) Array.Copy(arr, na, arr.Length);
                else for (int i = 0; i < arr.Length; i++) na.SetValue(Copy(arr.GetValue(i), ctx, depth + 1), i);
                return na;
            }
            if (StandInSerialized.IsList(t))
            {
                var src = (IList)v;
                var nl = (IList)Activator.CreateInstance(t, src.Count);
                ctx.Plain[v] = nl;
                foreach (object e in src) nl.Add(Copy(e, ctx, depth + 1));
                return nl;
            }
            // A dictionary or other System collection that is not a list is copied here; Unity's
            // serializer does not copy dictionaries, so its clones leave them out.
            if (t.Namespace != null && t.Namespace.StartsWith("System", StringComparison.Ordinal))
            {
                // Other collections of engine classes: a shallow copy of the container.
                ConstructorInfo cc = t.GetConstructor(new[] { t });
                if (cc == null && v is IEnumerable) foreach (Type i in t.GetInterfaces())
                        if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>)) { cc = t.GetConstructor(new[] { i }); if (cc != null) break; }
                object copy = cc != null ? cc.Invoke(new[] { v }) : v;
                ctx.Plain[v] = copy;
                return copy;
            }
            object n = StandInSerialized.NewInstance(t);
            ctx.Plain[v] = n;
            CopyFields(v, n, ctx, depth);
            return n;
        }

        static Object CloneAsset(Object o)
        {
            Type t = o.GetType();
            Object n;
            ConstructorInfo cc = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public, null, new[] { t }, null);
            if (cc != null) n = (Object)cc.Invoke(new object[] { o });
            else
            {
                n = o is ScriptableObject ? ScriptableObject.CreateRaw(t) : (Object)StandInSerialized.NewInstance(t);
                CopyFields(o, n, new Context(), 0);
            }
            n.m_HideFlags = o.m_HideFlags;
            n.m_Name = o.m_Name + "(Clone)";
            if (n is ScriptableObject so) ScriptableObject.SendCreated(so);
            return n;
        }
    }
}
