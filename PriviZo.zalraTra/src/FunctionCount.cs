using System;
using System.Collections.Generic;
using System.IO;

namespace PriviZo.zalraTra
{
    /// <summary>
    /// The function number of each counted feature, by its name.
    /// </summary>
    public static class FunctionMapping
    {
        public static readonly Dictionary<string, int> PCSuiteFunctionDic = new Dictionary<string, int>
        {
            { "Alarm", 1 },
            { "WebBackup", 2 },
            { "WebRestore", 3 },
        };
    }

    /// <summary>
    /// How often each function was used, kept in a binary file of (function, count) pairs.
    /// </summary>
    public class BinReader
    {
        private static BinReader instance;
        private readonly string file;
        private readonly Dictionary<int, int> counts = new Dictionary<int, int>();

        private BinReader(string file)
        {
            this.file = file;
            if (File.Exists(file))
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
                {
                    while (reader.BaseStream.Position < reader.BaseStream.Length)
                    {
                        counts[reader.ReadInt32()] = reader.ReadInt32();
                    }
                }
            }
        }

        public static BinReader GetInstance()
        {
            return instance ?? (instance = new BinReader(Path.Combine(Path.GetTempPath(), "FunctionCount.bin")));
        }

        public int GetpCount(int function)
        {
            int count;
            return counts.TryGetValue(function, out count) ? count : 0;
        }

        public void AddpCount(int function)
        {
            counts[function] = GetpCount(function) + 1;
            using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
            {
                foreach (KeyValuePair<int, int> pair in counts)
                {
                    writer.Write(pair.Key);
                    writer.Write(pair.Value);
                }
            }
        }
    }
}
