using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace StandIn
{
    /// <summary>
    /// The HTTP server: each request is answered by the service its path names.
    /// </summary>
    public partial class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string signKey;
        private readonly HashSet<string> spaceKeys;
        private readonly Dictionary<string, DataSet> spaces = new Dictionary<string, DataSet>();
        private readonly object sync = new object();
        private Thread thread;

        public Server(int port, string dataFolder, string signKey, string spaceKeys)
        {
            Port = port;
            DataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(DataFolder);
            this.signKey = signKey;
            this.spaceKeys = new HashSet<string>(spaceKeys.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public int Port { get; private set; }
        public string DataFolder { get; private set; }

        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port; }
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }) { IsBackground = true };
            thread.Start();
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                string path = context.Request.Url.AbsolutePath;
                if (path.StartsWith("/files/"))
                {
                    SendFile(context, Path.Combine(Path.Combine(DataFolder, "files"), Path.GetFileName(path)));
                    return;
                }
                if (path.EndsWith(".aspx", StringComparison.OrdinalIgnoreCase))
                {
                    BackupSite(context, Path.GetFileName(path).ToLowerInvariant());
                    return;
                }
                if (path.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    SoapCall call = new SoapCall(body);
                    object result;
                    if (path.EndsWith("/MonbileQuestionService.asmx", StringComparison.OrdinalIgnoreCase))
                    {
                        result = Question(call);
                    }
                    else if (path.EndsWith("/PhoneService.asmx", StringComparison.OrdinalIgnoreCase))
                    {
                        Cookie login = context.Request.Cookies["LoginInfo"];
                        result = Space(call, login == null ? null : login.Value);
                    }
                    else if (path.EndsWith("/ResBackupService.asmx", StringComparison.OrdinalIgnoreCase))
                    {
                        result = BackupService(call);
                    }
                    else
                    {
                        throw new NotSupportedException(path);
                    }
                    Send(response, 200, "text/xml; charset=utf-8", call.Reply(result));
                }
                else
                {
                    Send(response, 404, "text/plain", "not found");
                }
            }
            catch (Exception ex)
            {
                Send(response, 500, "text/xml; charset=utf-8", SoapCall.Fault(ex.Message));
            }
        }

        private static void Send(HttpListenerResponse response, int status, string type, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = type;
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }

        /// <summary>
        /// A stored file, or the part of it a Range header asks for.
        /// </summary>
        private static void SendFile(HttpListenerContext context, string file)
        {
            HttpListenerResponse response = context.Response;
            if (!File.Exists(file))
            {
                Send(response, 404, "text/plain", "not found");
                return;
            }
            byte[] data = File.ReadAllBytes(file);
            long start = 0;
            string range = context.Request.Headers["Range"];
            if (range != null && range.StartsWith("bytes="))
            {
                // Only the first byte of the Range is read, and the reply always runs to the end
                // of the file, where HTTP would send just the requested range.
                start = long.Parse(range.Substring(6).Split('-')[0]);
                response.StatusCode = 206;
                response.AddHeader("Content-Range", string.Format("bytes {0}-{1}/{2}", start, data.Length - 1, data.Length));
            }
            response.AddHeader("Accept-Ranges", "bytes");
            response.ContentType = "application/octet-stream";
            response.ContentLength64 = data.Length - start;
            response.OutputStream.Write(data, (int)start, (int)(data.Length - start));
            response.Close();
        }

        /// <summary>
        /// The feedback question service: a question whose sign matches the shared key is kept in
        /// questions/ and answered with its id; a wrong sign gets -1.
        /// </summary>
        private object Question(SoapCall call)
        {
            if (call.Method != "MobileQuestionAdd_91ZS")
            {
                throw new NotSupportedException(call.Method);
            }
            string[] signed = { "itemCode", "itemName", "addAccount", "phoneModelName", "softVersion", "phoneVersion", "linkman", "linkTelNo", "linkEmail" };
            string text = string.Concat(signed.Select(call.Text)) + signKey;
            if (Md5(text) != call.Text("sign"))
            {
                return -1;
            }
            lock (sync)
            {
                string folder = Path.Combine(DataFolder, "questions");
                Directory.CreateDirectory(folder);
                int id = Directory.GetFiles(folder).Length + 1;
                File.WriteAllLines(Path.Combine(folder, id + ".txt"), signed.Concat(new[] { "remark", "ip" }).Select(name => name + ": " + call.Text(name)).ToArray());
                return id;
            }
        }

        /// <summary>
        /// The space service: every call but CheckLogin needs a known LoginInfo key. What an
        /// account is given is kept in its own tables and handed back.
        /// </summary>
        private object Space(SoapCall call, string key)
        {
            bool known = key != null && spaceKeys.Contains(key);
            if (call.Method == "CheckLogin")
            {
                return known;
            }
            if (!known)
            {
                throw new UnauthorizedAccessException("Not logged in");
            }
            lock (sync)
            {
                DataSet space;
                if (!spaces.TryGetValue(key, out space))
                {
                    spaces[key] = space = new DataSet("space");
                }
                switch (call.Method)
                {
                    case "AddPic":
                        return Append(space, "pic", call.DataSet("ds"));
                    case "AddPicAlbum":
                        DataTable albums = Table(space, "album", "id", "name", "accessType");
                        albums.Rows.Add(albums.Rows.Count + 1, call.Text("albumName"), call.Text("accessType"));
                        return albums.Rows.Count;
                    case "LoadPicAlbum":
                        return Copy(space, "album");
                    case "AddMusicHistory":
                        return Append(space, "music", call.DataSet("ds"));
                    case "AddBookReadHistory":
                        return Append(space, "book", call.DataSet("ds"));
                    case "AddDownNovelHistory":
                        Table(space, "novelDownload", "bookId").Rows.Add(call.Text("bookId"));
                        return null;
                    case "AddDownMusicHistory":
                        Table(space, "musicDownload", "songname", "singername", "albumname").Rows.Add(call.Text("songname"), call.Text("singername"), call.Text("albumname"));
                        return null;
                    case "GetCalendarData":
                    case "ExportMyCalDatas":
                    case "ExportSpecifyCalDatas":
                        return Copy(space, "calendar");
                    case "ImportMyCalDatas":
                        if (space.Tables.Contains("calendar"))
                        {
                            space.Tables.Remove("calendar");
                        }
                        Append(space, "calendar", call.DataSet("ds"));
                        return true;
                    case "ImportOneWord":
                        return Append(space, "oneword", call.DataSet("ds"));
                    case "ExportOneWord":
                        return Copy(space, "oneword");
                    case "InviteStatic":
                        return call.Int("num");
                    case "GetBookDownloadAddress":
                        DataSet books = new DataSet();
                        DataTable urls = Table(books, "book", "bookid", "url");
                        foreach (string id in call.Text("bookids").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            urls.Rows.Add(id, BaseUrl + "/files/book" + id + ".txt");
                        }
                        return books;
                    default:
                        throw new NotSupportedException(call.Method);
                }
            }
        }

        private static DataTable Table(DataSet set, string name, params string[] columns)
        {
            if (!set.Tables.Contains(name))
            {
                DataTable table = set.Tables.Add(name);
                foreach (string column in columns)
                {
                    table.Columns.Add(column);
                }
            }
            return set.Tables[name];
        }

        /// <summary>
        /// Adds the rows of the given tables to the account's table; returns how many.
        /// </summary>
        private static int Append(DataSet space, string name, DataSet given)
        {
            int count = 0;
            foreach (DataTable table in given.Tables)
            {
                if (!space.Tables.Contains(name))
                {
                    DataTable copy = table.Clone();
                    copy.TableName = name;
                    space.Tables.Add(copy);
                }
                space.Tables[name].Merge(table, false, MissingSchemaAction.Add);
                count += table.Rows.Count;
            }
            return count;
        }

        private static DataSet Copy(DataSet space, string name)
        {
            DataSet result = new DataSet();
            if (space.Tables.Contains(name))
            {
                result.Tables.Add(space.Tables[name].Copy());
            }
            return result;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
