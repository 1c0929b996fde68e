// Stand-in for the phone's data channels: each table is a text file in the phone folder's tables/
// (a header line of column names, then one row a line, tab-separated, with \t, \n, \r and \\ escaped).
// Queries answer rows from the file; commands insert, update and delete rows in it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PriviZo.Devices
{
    public class FolderChannelManager : IChannelManager
    {
        private readonly string folder;

        public FolderChannelManager(string folder)
        {
            this.folder = folder;
        }

        public bool IsDisposed { get; private set; }

        public IChannel CreateChannel(BusinessType business)
        {
            return CreateChannel((int)business);
        }

        public IChannel CreateChannel(int business)
        {
            if (IsDisposed || !Directory.Exists(folder))
            {
                throw new ChannelException("No channel " + business);
            }
            return new FolderChannel(folder);
        }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }

    /// <summary>
    /// A query answers: the row count, then each row's requested columns as strings. A command is
    /// written as: "insert", "update" or "delete"; the table; the condition; the number of
    /// column/value pairs and the pairs. It answers the new row's _id (insert) or the number of
    /// rows changed.
    /// </summary>
    public class FolderChannel : IChannel
    {
        private readonly string folder;

        public FolderChannel(string folder)
        {
            this.folder = folder;
        }

        public event EventHandler<NotifyEventArgs> Notify;

        public int TimeOut { get; set; }

        public ChannelException LastException { get; private set; }

        public T QueryEntities<T>(string tableName, string[] columns, string condition, string sort) where T : IStreamData
        {
            T result = Activator.CreateInstance<T>();
            result.FromStream(QueryEntities(tableName, columns, condition, sort));
            return result;
        }

        public ByteReader QueryEntities(string tableName, string[] columns, string condition, string sort)
        {
            Table table = Table.Load(Path.Combine(folder, tableName + ".txt"));
            List<Dictionary<string, string>> rows = table.Where(condition).ToList();
            if (!string.IsNullOrEmpty(sort))
            {
                rows = rows.OrderBy(r => Table.Get(r, sort), Comparer<string>.Create(CompareValues)).ToList();
            }
            ByteWriter writer = new ByteWriter();
            writer.Write(rows.Count);
            foreach (Dictionary<string, string> row in rows)
            {
                foreach (string column in columns)
                {
                    writer.Write(Table.Get(row, column));
                }
            }
            byte[] data = writer.Buffer;
            return new ByteReader(ref data);
        }

        private static int CompareValues(string a, string b)
        {
            long x, y;
            return long.TryParse(a, out x) && long.TryParse(b, out y) ? x.CompareTo(y) : string.CompareOrdinal(a, b);
        }

        public void Execute(IStreamData entity)
        {
            ByteWriter writer = new ByteWriter();
            entity.ToStream(writer);
            ExecuteVoid(writer);
        }

        public T Execute<T>(IStreamData entity) where T : IStreamData
        {
            ByteWriter writer = new ByteWriter();
            entity.ToStream(writer);
            T result = Activator.CreateInstance<T>();
            result.FromStream(Execute(writer));
            return result;
        }

        public void ExecuteVoid(ByteWriter writer)
        {
            Execute(writer);
        }

        public ByteReader Execute(ByteWriter writer)
        {
            byte[] request = writer.Buffer;
            ByteReader reader = new ByteReader(ref request);
            string command = reader.ReadString();
            string file = Path.Combine(folder, reader.ReadString() + ".txt");
            string condition = reader.ReadString();
            Dictionary<string, string> values = new Dictionary<string, string>();
            for (int count = reader.ReadInt32(); count > 0; count--)
            {
                values[reader.ReadString()] = reader.ReadString();
            }

            Table table = Table.Load(file);
            int answer;
            switch (command)
            {
                case "insert":
                    answer = table.Rows.Select(r => int.Parse(Table.Get(r, "_id"))).DefaultIfEmpty(0).Max() + 1;
                    values["_id"] = answer.ToString();
                    table.Rows.Add(values);
                    break;
                case "update":
                    List<Dictionary<string, string>> changed = table.Where(condition).ToList();
                    changed.ForEach(row => { foreach (KeyValuePair<string, string> v in values) { row[v.Key] = v.Value; } });
                    answer = changed.Count;
                    break;
                case "delete":
                    answer = table.Rows.RemoveAll(table.Where(condition).ToList().Contains);
                    break;
                default:
                    LastException = new ChannelException("Unknown command " + command);
                    throw LastException;
            }
            table.Save(file);
            ByteWriter reply = new ByteWriter();
            reply.Write(answer);
            byte[] data = reply.Buffer;
            return new ByteReader(ref data);
        }
    }

    internal class Table
    {
        public List<string> Columns = new List<string>();
        public List<Dictionary<string, string>> Rows = new List<Dictionary<string, string>>();

        public static string Get(Dictionary<string, string> row, string column)
        {
            string value;
            return row.TryGetValue(column.Trim(), out value) ? value : "";
        }

        /// <summary>
        /// The condition is empty (every row) or "column=value" terms joined by " and ".
        /// </summary>
        public IEnumerable<Dictionary<string, string>> Where(string condition)
        {
            string[] terms = string.IsNullOrEmpty(condition) ? new string[0] : condition.Split(new[] { " and " }, StringSplitOptions.RemoveEmptyEntries);
            return Rows.Where(row => terms.All(term =>
            {
                string[] pair = term.Split(new[] { '=' }, 2);
                return Get(row, pair[0]) == pair[1].Trim().Trim('\'');
            }));
        }

        public static Table Load(string file)
        {
            Table table = new Table();
            if (!File.Exists(file))
            {
                return table;
            }
            string[] lines = File.ReadAllLines(file);
            if (lines.Length > 0)
            {
                table.Columns = lines[0].Split('\t').ToList();
            }
            foreach (string line in lines.Skip(1).Where(l => l.Length > 0))
            {
                string[] cells = line.Split('\t');
                Dictionary<string, string> row = new Dictionary<string, string>();
                for (int i = 0; i < table.Columns.Count && i < cells.Length; i++)
                {
                    row[table.Columns[i]] = Unescape(cells[i]);
                }
                table.Rows.Add(row);
            }
            return table;
        }

        public void Save(string file)
        {
            foreach (string column in Rows.SelectMany(r => r.Keys).Where(c => !Columns.Contains(c)).Distinct().ToList())
            {
                Columns.Add(column);
            }
            IEnumerable<string> lines = new[] { string.Join("\t", Columns) }
                .Concat(Rows.Select(row => string.Join("\t", Columns.Select(c => Escape(Get(row, c))))));
            File.WriteAllLines(file, lines.ToArray());
        }

        private static string Escape(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string value)
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length)
                {
                    char next = value[++i];
                    text.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next);
                }
                else
                {
                    text.Append(value[i]);
                }
            }
            return text.ToString();
        }
    }
}
