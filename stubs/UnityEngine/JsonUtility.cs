// Stand-in for UnityEngine's JsonUtility and ISerializationCallbackReceiver (Unity engine, not available
// here): the fields of StandIn.SerializedFields to and from JSON. A UnityEngine.Object field is read from
// a string, the asset's resource path (Resources.Load), and written as null.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using StandIn;

namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public static class JsonUtility
    {
        private const int MaxDepth = 10;

        internal static readonly JsonDocumentOptions Options =
            new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };

        public static string ToJson(object obj)
        {
            if (obj == null)
            {
                return "";
            }
            var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
            {
                WriteObject(writer, obj, 0);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                throw new ArgumentException($"Cannot deserialize JSON to new instances of type '{type.Name}.'");
            }
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            using var doc = JsonDocument.Parse(json, Options);
            // If the root is not a JSON object, ReadInto sets no fields and the result keeps its
            // default values, while Unity's FromJson throws an ArgumentException.
            return ReadInto(doc.RootElement, SerializedFields.New(type), 0);
        }

        private static void WriteObject(Utf8JsonWriter w, object obj, int depth)
        {
            (obj as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            w.WriteStartObject();
            foreach (FieldInfo f in SerializedFields.Of(obj.GetType()))
            {
                w.WritePropertyName(f.Name);
                WriteValue(w, f.FieldType, f.GetValue(obj), depth + 1);
            }
            w.WriteEndObject();
        }

        private static void WriteValue(Utf8JsonWriter w, Type type, object value, int depth)
        {
            switch (value)
            {
                case null when type == typeof(string):
                    w.WriteStringValue("");
                    break;
                case null when type.IsArray || SerializedFields.IsList(type):
                    w.WriteStartArray();
                    w.WriteEndArray();
                    break;
                case null:
                case Object:
                    w.WriteNullValue();
                    break;
                case string s:
                    w.WriteStringValue(s);
                    break;
                case bool b:
                    w.WriteBooleanValue(b);
                    break;
                case float f:
                    w.WriteNumberValue(f);
                    break;
                case double d:
                    w.WriteNumberValue(d);
                    break;
                case ulong u:
                    w.WriteNumberValue(u);
                    break;
                case Enum:
                case IConvertible when type.IsPrimitive:
                    w.WriteNumberValue(Convert.ToInt64(value));
                    break;
                case IList list:
                    Type item = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                    w.WriteStartArray();
                    foreach (object o in list)
                    {
                        WriteValue(w, item, o, depth + 1);
                    }
                    w.WriteEndArray();
                    break;
                default:
                    if (depth > MaxDepth)
                    {
                        w.WriteNullValue();
                    }
                    else
                    {
                        WriteObject(w, value, depth);
                    }
                    break;
            }
        }

        // Sets the fields named in e (others keep their values), then fills nulls, then OnAfterDeserialize.
        internal static object ReadInto(JsonElement e, object obj, int depth)
        {
            if (e.ValueKind == JsonValueKind.Object)
            {
                FieldInfo[] fields = SerializedFields.Of(obj.GetType());
                foreach (JsonProperty p in e.EnumerateObject())
                {
                    FieldInfo f = Array.Find(fields, x => x.Name == p.Name);
                    if (f != null)
                    {
                        f.SetValue(obj, Read(p.Value, f.FieldType, f.GetValue(obj), depth + 1));
                    }
                }
            }
            SerializedFields.FillNulls(obj);
            (obj as ISerializationCallbackReceiver)?.OnAfterDeserialize();
            return obj;
        }

        private static object Read(JsonElement e, Type t, object existing, int depth)
        {
            if (e.ValueKind == JsonValueKind.Null)
            {
                return t.IsValueType ? existing : null;
            }
            if (t == typeof(string))
            {
                return e.GetString();
            }
            if (t == typeof(bool))
            {
                return e.GetBoolean();
            }
            if (t.IsEnum)
            {
                // Accepts an enum name as well as a number, while Unity's JsonUtility reads and
                // writes enums only as numbers.
                return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString(), true) : Enum.ToObject(t, e.GetInt64());
            }
            if (t == typeof(float))
            {
                return e.GetSingle();
            }
            if (t == typeof(double))
            {
                return e.GetDouble();
            }
            if (t == typeof(ulong))
            {
                return e.GetUInt64();
            }
            if (t.IsPrimitive)
            {
                return Convert.ChangeType(e.GetInt64(), t);
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                return e.ValueKind == JsonValueKind.String ? Resources.Load(e.GetString(), t) : null;
            }
            if (t.IsArray || SerializedFields.IsList(t))
            {
                Type item = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                IList list = t.IsArray ? Array.CreateInstance(item, e.GetArrayLength()) : (IList)Activator.CreateInstance(t);
                int i = 0;
                foreach (JsonElement x in e.EnumerateArray())
                {
                    object value = Read(x, item, null, depth + 1);
                    if (t.IsArray)
                    {
                        list[i++] = value;
                    }
                    else
                    {
                        list.Add(value);
                    }
                }
                return list;
            }
            return depth > MaxDepth ? existing : ReadInto(e, existing ?? SerializedFields.New(t), depth);
        }
    }
}
