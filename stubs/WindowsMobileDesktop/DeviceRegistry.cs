using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace WindowsMobile
{
    /// <summary>
    /// The stand-in device's registry, kept in its folder: registry/&lt;root&gt;/&lt;key&gt;/... one
    /// folder a key, the key's values in its values.txt, a line each: name, type (1 text, 3 bytes,
    /// 4 number) and data (the text, the number, or the bytes in hex), tab-separated. Names are
    /// compared without case, as the device does.
    /// </summary>
    public static class DeviceRegistry
    {
        public const int REG_SZ = 1;
        public const int REG_BINARY = 3;
        public const int REG_DWORD = 4;
        private const string ValuesFile = "values.txt";

        public class Value
        {
            public string Name;
            public int Type;
            public byte[] Data;
        }

        public static string Root(string deviceFolder, string root)
        {
            return Path.Combine(Path.Combine(deviceFolder, "registry"), root);
        }

        /// <summary>
        /// The folder of the key under the given one (path parts split by \), whether or not it exists.
        /// </summary>
        public static string SubKey(string folder, string path)
        {
            foreach (string part in path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string found = Directory.Exists(folder) ? Directory.GetDirectories(folder).FirstOrDefault(d => string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase)) : null;
                folder = found ?? Path.Combine(folder, part);
            }
            return folder;
        }

        public static Dictionary<string, Value> Values(string folder)
        {
            Dictionary<string, Value> values = new Dictionary<string, Value>();
            string file = Path.Combine(folder, ValuesFile);
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file).Where(l => l.Length > 0))
                {
                    string[] cells = line.Split('\t');
                    Value value = new Value { Name = cells[0], Type = int.Parse(cells[1]) };
                    value.Data = value.Type == REG_SZ ? Encoding.Unicode.GetBytes(cells[2] + "\0")
                        : value.Type == REG_DWORD ? BitConverter.GetBytes(int.Parse(cells[2]))
                        : Enumerable.Range(0, cells[2].Length / 2).Select(i => Convert.ToByte(cells[2].Substring(i * 2, 2), 16)).ToArray();
                    values[value.Name.ToLowerInvariant()] = value;
                }
            }
            return values;
        }

        public static void Save(string folder, Dictionary<string, Value> values)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, ValuesFile), values.Values.Select(v => v.Name + "\t" + v.Type + "\t" +
                (v.Type == REG_SZ ? Text(v.Data) : v.Type == REG_DWORD ? BitConverter.ToInt32(v.Data, 0).ToString() : string.Concat(v.Data.Select(b => b.ToString("X2"))))).ToArray());
        }

        /// <summary>
        /// A text value's data as text, without its closing zero.
        /// </summary>
        public static string Text(byte[] data)
        {
            return Encoding.Unicode.GetString(data).TrimEnd('\0');
        }
    }
}
