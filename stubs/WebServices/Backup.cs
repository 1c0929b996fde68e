// Stand-in for the backup web site and its SOAP service (ResBackupService).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace StandIn
{
    /// <summary>
    /// The backup site: a phone's backups, each a descriptor (.xml) and a zip, are kept in
    /// backups/&lt;IMEI&gt;/. Its pages hold the links that the program's web backup window acts on
    /// (?action=upload, create, restore, restoreItem) and, in the element "viewstate", the
    /// session; an upload must carry a session of this site and the sign of its user.
    /// </summary>
    public partial class Server
    {
        /// <summary>
        /// How many backups a phone may keep.
        /// </summary>
        public const int BackupLimit = 5;

        private readonly Dictionary<string, string> sessions = new Dictionary<string, string>();

        /// <summary>
        /// The key that an upload's sign is made with: the same value as the program's own.
        /// </summary>
        public string BackupSignKey { get; set; }

        private string Backups(string imei)
        {
            return Path.Combine(Path.Combine(DataFolder, "backups"), Path.GetFileName(imei));
        }

        private string[] Descriptors(string imei)
        {
            string folder = Backups(imei);
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xml").OrderBy(f => f).ToArray() : new string[0];
        }

        private object BackupService(SoapCall call)
        {
            if (call.Method != "ExistCanBackup")
            {
                throw new NotSupportedException(call.Method);
            }
            return Descriptors(call.Text("imei")).Length < BackupLimit;
        }

        private void BackupSite(HttpListenerContext context, string page)
        {
            HttpListenerRequest request = context.Request;
            string imei = request.QueryString["MobileKey"];
            switch (page + "/" + request.QueryString["action"])
            {
                case "backup.aspx/":
                    string session = Session(imei);
                    SendPage(context.Response, session, "<a href=\"Backup.aspx?action=upload&sessionid=" + session + "\">Upload</a>");
                    break;
                case "backup.aspx/create":
                    string sessionImei;
                    lock (sync)
                    {
                        sessions.TryGetValue(request.QueryString["sessionid"] ?? "", out sessionImei);
                    }
                    if (sessionImei == null || request.QueryString["sign"] != Md5(sessionImei + BackupSignKey))
                    {
                        Send(context.Response, 403, "text/plain", "0");
                        break;
                    }
                    string name;
                    byte[] data = UploadedFile(request, out name);
                    Directory.CreateDirectory(Backups(sessionImei));
                    File.WriteAllBytes(Path.Combine(Backups(sessionImei), Path.GetFileName(name)), data);
                    Send(context.Response, 200, "text/plain", "1");
                    break;
                case "list.aspx/":
                    StringBuilder links = new StringBuilder("<a href=\"List.aspx?action=create\">New backup</a>\n");
                    foreach (string descriptor in Descriptors(imei))
                    {
                        string stem = imei + "/" + Path.GetFileNameWithoutExtension(descriptor);
                        links.AppendFormat("<a href=\"List.aspx?action=restore&url=Download.aspx?file={0}.zip&infourl=Download.aspx?file={0}.xml\">Restore</a>\n", stem);
                        DataSet info = new DataSet();
                        info.ReadXml(descriptor);
                        string device = info.Tables["backupinfo"].Rows[0]["device"].ToString();
                        foreach (DataRow item in info.Tables["iteminfo"].Rows)
                        {
                            links.AppendFormat("<a href=\"List.aspx?action=restoreItem&url=Download.aspx?file={0}.zip/{1}&zipName={1}&device={2}&crossPhone={3}&crossVersion={4}\">{5}</a>\n",
                                stem, item["file"], device, item["CrossPhone"], item["CrossVersion"], item["name"]);
                        }
                    }
                    SendPage(context.Response, Session(imei), links.ToString());
                    break;
                case "download.aspx/":
                    string[] parts = (request.QueryString["file"] ?? "").Split('/').Select(Path.GetFileName).ToArray();
                    string file = Path.Combine(Backups(parts[0]), parts.Length > 1 ? parts[1] : "");
                    if (parts.Length < 3 || !File.Exists(file))
                    {
                        SendFile(context, file);
                        break;
                    }
                    using (ZipArchive zip = ZipFile.OpenRead(file))
                    using (MemoryStream entry = new MemoryStream())
                    {
                        zip.GetEntry(parts[2]).Open().CopyTo(entry);
                        context.Response.ContentType = "application/octet-stream";
                        context.Response.ContentLength64 = entry.Length;
                        entry.WriteTo(context.Response.OutputStream);
                        context.Response.Close();
                    }
                    break;
                default:
                    Send(context.Response, 404, "text/plain", "not found");
                    break;
            }
        }

        private static void SendPage(HttpListenerResponse response, string session, string body)
        {
            Send(response, 200, "text/html; charset=utf-8", "<html><body>\n<input type=\"hidden\" id=\"viewstate\" value=\"" + session + "\" />\n" + body + "</body></html>");
        }

        /// <summary>
        /// A new session of the phone's user (the phone itself), in the form the program reads:
        /// imei, time, name and their sign, as UTF-16 in Base64 whose halves are swapped and whose
        /// +, / and = are written !, @ and $.
        /// </summary>
        private string Session(string imei)
        {
            string time = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            string text = string.Format("imei={0}&time={1}&name={0}&sign={2}", imei, time, Md5(imei + "@!#" + time + "@!#" + imei));
            string base64 = Convert.ToBase64String(Encoding.Unicode.GetBytes(text));
            int tail = base64.Length - base64.Length / 2;
            string session = (base64.Substring(tail) + base64.Substring(0, tail)).Replace("+", "!").Replace("/", "@").Replace("=", "$");
            lock (sync)
            {
                sessions[session] = imei;
            }
            return session;
        }

        /// <summary>
        /// The file part (named "file") of a multipart/form-data request, and its file name.
        /// </summary>
        private static byte[] UploadedFile(HttpListenerRequest request, out string name)
        {
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            byte[] data = body.ToArray();
            Encoding bytes = Encoding.GetEncoding(28591);
            string text = bytes.GetString(data);
            string boundary = request.ContentType.Substring(request.ContentType.IndexOf("boundary=") + 9);
            int header = text.IndexOf("name=\"file\"; filename=\"");
            int nameStart = header + 23;
            name = text.Substring(nameStart, text.IndexOf('"', nameStart) - nameStart);
            int start = text.IndexOf("\r\n\r\n", header) + 4;
            int end = text.IndexOf("\r\n--" + boundary, start);
            return data.Skip(start).Take(end - start).ToArray();
        }

        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }
    }
}
