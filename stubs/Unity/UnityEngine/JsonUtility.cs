// Stand-in for UnityEngine.JsonUtility (Unity's engine is not available here), handed to
// Newtonsoft.Json with Unity's rules: public or [SerializeField] fields, no properties, no
// dictionaries, lists replaced rather than added to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private class UnityContractResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> members = new List<MemberInfo>();
                for (Type t = objectType; null != t && t != typeof(object); t = t.BaseType)
                {
                    int first = 0;
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // The class of a field is not checked for [Serializable] here, so fields
                        // of unmarked custom classes are written; Unity's JsonUtility skips them.
                        if (field.IsInitOnly || field.IsNotSerialized || !(field.IsPublic || field.IsDefined(typeof(SerializeField), true))
                            || (typeof(IDictionary).IsAssignableFrom(field.FieldType) && !field.FieldType.IsSerializable) || typeof(Delegate).IsAssignableFrom(field.FieldType))
                        {
                            continue;
                        }
                        members.Insert(first++, field);
                    }
                }
                return members;
            }

            // a [Serializable] class deriving from a dictionary is written by its fields, as Unity does
            protected override JsonContract CreateContract(Type objectType)
            {
                JsonContract contract = typeof(IDictionary).IsAssignableFrom(objectType) && objectType.IsSerializable && !objectType.Namespace.StartsWith("System")
                    ? CreateObjectContract(objectType)
                    : base.CreateContract(objectType);
                if (typeof(ISerializationCallbackReceiver).IsAssignableFrom(objectType))
                {
                    contract.OnSerializingCallbacks.Add((o, context) => ((ISerializationCallbackReceiver)o).OnBeforeSerialize());
                    contract.OnDeserializedCallbacks.Add((o, context) => ((ISerializationCallbackReceiver)o).OnAfterDeserialize());
                }
                return contract;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }
        }

        private static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        };

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            return null == obj ? string.Empty : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, s_Settings);
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            // Newtonsoft also reads a top-level array or primitive here, which Unity's FromJson
            // does not support.
            return string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject(json, type, s_Settings);
        }
    }
}
