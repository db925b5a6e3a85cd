/*
 * Packs save data to MessagePack bytes and reads it back. The options try the built-in, enum and
 * generic resolvers first, then fall back to FieldObjectResolver. That resolver builds a
 * FieldObjectFormatter for each class type, which writes a map from field name to value. The map
 * covers the public and private fields of the type and of its base classes. When reading, each
 * field value is serialized with these same options, and unknown names are skipped.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using MessagePack;
using MessagePack.Formatters;
using MessagePack.Resolvers;

namespace Generic.Util
{
    /// <summary>
    /// セーブデータのMessagePack変換.
    /// </summary>
    public class MessagePackUtil
    {
        // 保存クラスはprivateフィールドに状態を持つので、フィールド単位で読み書きする
        static readonly MessagePackSerializerOptions options = MessagePackSerializerOptions.Standard.WithResolver(
            CompositeResolver.Create(
                BuiltinResolver.Instance,
                DynamicEnumResolver.Instance,
                DynamicGenericResolver.Instance,
                FieldObjectResolver.Instance));

        public static byte[] Pack<T>(T value)
        {
            return MessagePackSerializer.Serialize(value, options);
        }

        public static T Unpack<T>(byte[] bytes)
        {
            return MessagePackSerializer.Deserialize<T>(bytes, options);
        }
    }

    /// <summary>
    /// フィールド単位のリゾルバ.
    /// </summary>
    sealed class FieldObjectResolver : IFormatterResolver
    {
        public static readonly FieldObjectResolver Instance = new FieldObjectResolver();

        public IMessagePackFormatter<T> GetFormatter<T>()
        {
            Type type = typeof(T);
            // Interfaces, abstract types, pointers and delegates return null, so this resolver
            // gives them no formatter.
            if (type.IsInterface || type.IsAbstract || type.IsPointer || typeof(Delegate).IsAssignableFrom(type))
            {
                return null;
            }
            return new FieldObjectFormatter<T>();
        }
    }

    /// <summary>
    /// フィールド名 -> 値 のマップとして読み書きする.
    /// </summary>
    sealed class FieldObjectFormatter<T> : IMessagePackFormatter<T>
    {
        /// <summary>
        /// The field table is built once for each T, the first time this formatter type is used.
        /// </summary>
        static readonly Dictionary<string, FieldInfo> fields = CollectFields(typeof(T));

        static Dictionary<string, FieldInfo> CollectFields(Type type)
        {
            Dictionary<string, FieldInfo> result = new Dictionary<string, FieldInfo>();
            // 基底クラスのprivateフィールドも含める
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Fields of the derived type are collected first, so a base class field with
                    // the same name is left out of the map.
                    if (result.ContainsKey(field.Name))
                    {
                        continue;
                    }
                    result[field.Name] = field;
                }
            }
            return result;
        }

        public void Serialize(ref MessagePackWriter writer, T value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }
            // The map always has one entry for every collected field, and null fields are written
            // as values too.
            writer.WriteMapHeader(fields.Count);
            foreach (FieldInfo field in fields.Values)
            {
                writer.Write(field.Name);
                // Each value is serialized using the field's declared type, not its runtime type.
                MessagePackSerializer.Serialize(field.FieldType, ref writer, field.GetValue(value), options);
            }
        }

        public T Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return default(T);
            }
            // コンストラクタを呼ばずに作る(UserConfigのようにそこで保存するクラスがあるため)
            object result = RuntimeHelpers.GetUninitializedObject(typeof(T));
            int count = reader.ReadMapHeader();
            for (int i = 0; i < count; i++)
            {
                string name = reader.ReadString();
                FieldInfo field;
                // Keys that are not fields of T are skipped. Fields that are missing from the data
                // keep the zero or null value of the uninitialized object.
                if (name == null || !fields.TryGetValue(name, out field))
                {
                    reader.Skip();
                    continue;
                }
                field.SetValue(result, MessagePackSerializer.Deserialize(field.FieldType, ref reader, options));
            }
            return (T)result;
        }
    }
}
