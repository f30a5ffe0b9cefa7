// Stand-in for JsonFx.Json: not the real library; it hands on to System.Text.Json (fields included,
// members marked JsonIgnore left out).
using System;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace JsonFx.Json
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonIgnoreAttribute : Attribute { }

    public static class JsonWriter
    {
        internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { SkipIgnored } }
        };

        static void SkipIgnored(JsonTypeInfo info)
        {
            for (int i = info.Properties.Count - 1; i >= 0; i--)
            {
                ICustomAttributeProvider member = info.Properties[i].AttributeProvider;
                if (member != null && member.IsDefined(typeof(JsonIgnoreAttribute), true)) info.Properties.RemoveAt(i);
            }
        }

        public static string Serialize(object value) { return JsonSerializer.Serialize(value, value == null ? typeof(object) : value.GetType(), Options); }
    }

    public static class JsonReader
    {
        public static T Deserialize<T>(string value) { return JsonSerializer.Deserialize<T>(value, JsonWriter.Options); }
    }
}
