/*
 * Shared helpers for persisting objects to files with BinaryFormatter and for laying out key/value
 * report lines. Deserialize attaches RestrictedBinder, so reading back only resolves types from
 * the core library or from this assembly, which includes the serializable phone-info records.
 * Serialize writes without a binder. Both catch every exception and report failure only as
 * default(T) or false. FormatInfo pads each key by its encoded byte count so that values line up
 * in a column.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.IO.Compression;

namespace Feedback
{
    /// <summary>
    /// 一般变量类
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// 限制反序列化可加载的类型
        /// </summary>
        private sealed class RestrictedBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Resolves each type name found in the stream. Throwing SerializationException here
            /// aborts the whole Deserialize call, which then returns default(T).
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                // Rejects names that cannot be resolved, delegate types, the
                // delegate-serialization holder (matched by name), and any type from an assembly
                // other than the core library or the one defining Common.
                if (type == null
                    || typeof(Delegate).IsAssignableFrom(type)
                    || typeName.StartsWith("System.DelegateSerializationHolder", StringComparison.Ordinal)
                    || (type.Assembly != typeof(object).Assembly && type.Assembly != typeof(Common).Assembly))
                {
                    throw new System.Runtime.Serialization.SerializationException("Type not allowed: " + typeName);
                }
                return type;
            }
        }

        /// <summary>
        /// 反序列化委托
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="file"></param>
        /// <returns></returns>
        public static T Deserialize<T>(string file)
        {
            T tResult = default(T);
            try
            {
                System.Runtime.Serialization.IFormatter formatter =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Binder = new RestrictedBinder();
                using (System.IO.Stream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // The cast throws if the file holds a different type. The catch below turns
                    // that, a missing file or a rejected type into default(T), which is null for
                    // reference types.
                    tResult = (T)formatter.Deserialize(stream);
                };
            }
            catch
            {

            }
            return tResult;
        }

        /// <summary>
        /// 序列化委托
        /// </summary>
        /// <param name="file"></param>
        /// <param name="tObj"></param>
        /// <returns></returns>
        public static bool Serialize<T>(string file, T tObj)
        {
            try
            {
                System.Runtime.Serialization.IFormatter formatter =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // FileMode.Create replaces any existing file at this path, and FileShare.None
                // blocks other readers while it is written.
                System.IO.Stream stream = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.None);

                formatter.Serialize(stream, tObj);

                stream.Close();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 格式化Key:Value对,信息
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static string FormatInfo(string strKey, string strValue)
        {
            int intPad = 25;
            return FormatInfo(strKey, strValue, intPad);
        }

        /// <summary>
        /// 格式化Key:Value对,信息
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="strValue"></param>
        /// <param name="intPad"></param>
        /// <returns></returns>
        public static string FormatInfo(string strKey, string strValue, int intPad)
        {
            // Pads to intPad minus the key's byte count in Encoding.Default plus its character
            // count, so a key whose characters take two bytes each gets fewer spaces. With intPad
            // 25, "Name" (4 bytes, 4 chars) pads to 25 chars, while a two-character key stored as
            // 4 bytes pads to 23 chars. A key already wider than that is left as is.
            string strTmp = strKey.PadRight(intPad - System.Text.Encoding.Default.GetBytes(strKey).Length + strKey.Length);
            return strTmp + strValue + "\r\n";
        }
    }
}
