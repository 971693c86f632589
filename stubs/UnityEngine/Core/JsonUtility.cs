// Part of the stand-in for the Unity engine: JsonUtility (public and [SerializeField] fields, not [NonSerialized]; through System.Text.Json).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            return JsonSerializer.Serialize(obj, obj.GetType(), StandInJson.Options(prettyPrint));
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (typeof(Object).IsAssignableFrom(type))
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            if (string.IsNullOrEmpty(json)) return type.IsValueType ? Activator.CreateInstance(type) : null;
            return JsonSerializer.Deserialize(json, type, StandInJson.Options(false));
        }

        // Only the fields present in the JSON change.
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (objectToOverwrite == null) throw new ArgumentNullException(nameof(objectToOverwrite));
            if (string.IsNullOrEmpty(json)) return;
            JsonSerializerOptions options = StandInJson.Options(false);
            using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) return;
                var fields = new Dictionary<string, FieldInfo>();
                foreach (FieldInfo f in StandInJson.Fields(objectToOverwrite.GetType())) fields[f.Name] = f;
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                    if (fields.TryGetValue(p.Name, out FieldInfo f))
                        f.SetValue(objectToOverwrite, p.Value.Deserialize(f.FieldType, options));
            }
        }
    }

    internal static class StandInJson
    {
        static readonly JsonSerializerOptions s_Compact = Make(false), s_Pretty = Make(true);
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        internal static JsonSerializerOptions Options(bool pretty) { return pretty ? s_Pretty : s_Compact; }

        static JsonSerializerOptions Make(bool pretty)
        {
            var o = new JsonSerializerOptions
            {
                WriteIndented = pretty,
                IncludeFields = true,
                AllowTrailingCommas = true,
                ReadCommentHandling = JsonCommentHandling.Skip,
                NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals,
                MaxDepth = 256,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                TypeInfoResolver = new Resolver(),
            };
            o.Converters.Add(new EnumAsNumber());
            return o;
        }

        static bool IsSystem(Type t) { return t.Namespace != null && (t.Namespace == "System" || t.Namespace.StartsWith("System.", StringComparison.Ordinal)); }

        // Types written as JSON values: numbers, strings, arrays and lists of them, and classes/structs made of fields.
        static bool IsJsonType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t) || t.IsPointer) return false;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsJsonType(t.GetElementType()) && !t.GetElementType().IsArray;
            if (StandInSerialized.IsList(t)) return IsJsonType(t.GetGenericArguments()[0]);
            if (t.IsInterface || t.IsAbstract || IsSystem(t)) return false;
            // Any class or struct outside the System namespaces passes here, with or without
            // [Serializable]. Unity serializes a nested custom class or struct only when it is
            // marked [Serializable].
            return true;
        }

        static bool IsPoco(Type t)
        {
            return !t.IsPrimitive && !t.IsEnum && t != typeof(string) && !t.IsArray && !t.IsInterface && !t.IsAbstract
                && !IsSystem(t) && !typeof(Delegate).IsAssignableFrom(t) && !t.IsPointer && !t.IsGenericTypeDefinition;
        }

        // Script classes: public or [SerializeField] fields; engine structs and classes: all their instance fields.
        internal static FieldInfo[] Fields(Type t)
        {
            lock (s_Fields)
            {
                if (s_Fields.TryGetValue(t, out FieldInfo[] r)) return r;
                var chain = new List<Type>();
                for (Type k = t; k != null && k != typeof(object) && k != typeof(ValueType) && k != typeof(Object)
                    && k != typeof(Component) && k != typeof(Behaviour) && k != typeof(MonoBehaviour) && k != typeof(ScriptableObject); k = k.BaseType)
                    chain.Insert(0, k);
                var byName = new Dictionary<string, int>();
                var list = new List<FieldInfo>();
                foreach (Type k in chain)
                    foreach (FieldInfo f in k.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (StandInSerialized.IsNonSerialized(f) || f.IsInitOnly || !IsJsonType(f.FieldType)) continue;
                        bool engine = StandInSerialized.IsEngine(k);
                        if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), true) || engine)) continue;
                        if (engine && f.Name.IndexOf('<') >= 0 && !k.IsValueType) continue;
                        if (byName.TryGetValue(f.Name, out int at)) list[at] = f;
                        else { byName[f.Name] = list.Count; list.Add(f); }
                    }
                r = list.ToArray();
                s_Fields[t] = r;
                return r;
            }
        }

        sealed class Resolver : IJsonTypeInfoResolver
        {
            readonly DefaultJsonTypeInfoResolver m_Default = new DefaultJsonTypeInfoResolver();

            public JsonTypeInfo GetTypeInfo(Type type, JsonSerializerOptions options)
            {
                if (!IsPoco(type)) return m_Default.GetTypeInfo(type, options);
                JsonTypeInfo ti = JsonTypeInfo.CreateJsonTypeInfo(type, options);
                if (ti.Kind != JsonTypeInfoKind.Object) return m_Default.GetTypeInfo(type, options);
                foreach (FieldInfo f in Fields(type))
                {
                    FieldInfo field = f;
                    JsonPropertyInfo p = ti.CreateJsonPropertyInfo(field.FieldType, field.Name);
                    p.Get = o => field.GetValue(o) ?? EmptyOf(field.FieldType);
                    p.Set = (o, v) => field.SetValue(o, v);
                    ti.Properties.Add(p);
                }
                ti.CreateObject = () => StandInSerialized.NewInstance(type);
                return ti;
            }

            // The serializer writes null strings, arrays and lists as empty ones.
            static object EmptyOf(Type t)
            {
                if (t == typeof(string)) return "";
                if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
                if (StandInSerialized.IsList(t)) return Activator.CreateInstance(t);
                return null;
            }
        }

        // Enums are numbers, as the engine writes them; names are read too.
        sealed class EnumAsNumber : JsonConverterFactory
        {
            public override bool CanConvert(Type t) { return t.IsEnum; }

            public override JsonConverter CreateConverter(Type t, JsonSerializerOptions options)
            {
                return (JsonConverter)Activator.CreateInstance(typeof(Conv<>).MakeGenericType(t));
            }

            sealed class Conv<T> : JsonConverter<T> where T : struct, Enum
            {
                public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
                {
                    if (reader.TokenType == JsonTokenType.String)
                    {
                        string s = reader.GetString();
                        if (Enum.TryParse(s, true, out T named)) return named;
                        if (long.TryParse(s, out long n)) return (T)Enum.ToObject(typeof(T), n);
                        throw new JsonException("Unknown " + typeof(T).Name + " value '" + s + "'");
                    }
                    if (reader.TryGetInt64(out long v)) return (T)Enum.ToObject(typeof(T), v);
                    return (T)Enum.ToObject(typeof(T), (long)reader.GetUInt64());
                }

                public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
                {
                    Type u = Enum.GetUnderlyingType(typeof(T));
                    if (u == typeof(ulong)) writer.WriteNumberValue(Convert.ToUInt64(value));
                    else writer.WriteNumberValue(Convert.ToInt64(value));
                }
            }
        }
    }
}
