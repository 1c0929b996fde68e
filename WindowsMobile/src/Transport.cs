using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace WindowsMobile
{
    /// <summary>
    /// The wire encoding of PriviZo.Devices, under the names this library's callers use.
    /// </summary>
    public class ByteWriter : PriviZo.Devices.ByteWriter
    {
    }

    public class ByteReader : PriviZo.Devices.ByteReader
    {
        public ByteReader(ref byte[] data) : base(ref data)
        {
        }
    }

    /// <summary>
    /// The device: reached through the desktop remote API while it is plugged in, and through the
    /// agent's connection once the agent runs on it.
    /// </summary>
    public class Device
    {
        private static readonly Device instance = new Device();
        private readonly Command command = new Command();
        private readonly Agent agent = new Agent();

        public static Device Instance
        {
            get { return instance; }
        }

        public Command Command
        {
            get { return command; }
        }

        public Agent Agent
        {
            get { return agent; }
        }

        public RAPI RAPI
        {
            get { return RAPI.Instance; }
        }

        /// <summary>
        /// Whether the device is plugged in: the remote API reaches it.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                try
                {
                    RAPI.CheckConnection();
                    return true;
                }
                catch (RAPIException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The device is going off: its agent's connections are dropped.
        /// </summary>
        public void Shutdown()
        {
            SocketAgent.Instance.StopListen(false);
        }
    }

    /// <summary>
    /// Requests to the agent over SocketAgent's newest connection. A request is the frame
    /// [Int32 id][Int32 size][Int32 function][data]; the agent answers in frames
    /// [Int32 id][Int32 size][Int32 last][part], the last one with last = 1. SocketAgent waits
    /// for a whole frame in the socket's receive buffer, which holds less than its 92 KiB setting
    /// once the system's own cost of each packet is counted: a part is at most ReplyPartSize
    /// bytes, sent in packets no bigger. A reply is matched to its request by the id.
    /// </summary>
    public class Command
    {
        public const int ReplyPartSize = 16 * 1024;

        private readonly Dictionary<int, Reply> pending = new Dictionary<int, Reply>();
        private readonly object sending = new object();
        private readonly HashSet<ClientSocket> closed = new HashSet<ClientSocket>();
        private int lastId;

        /// <summary>
        /// How long a reply is waited for, in milliseconds; a long read waits six times as long.
        /// </summary>
        public int Timeout = 10000;

        private class Reply
        {
            public readonly MemoryStream Data = new MemoryStream();
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
        }

        public Command()
        {
            SocketAgent.Instance.OnReceiveCompleted += Received;
            SocketAgent.Instance.OnClientDisconnected += (sender, e) =>
            {
                lock (closed)
                {
                    closed.Add(sender as ClientSocket);
                }
            };
        }

        public byte[] Invoke(Function function, byte[] data)
        {
            return Invoke(function, data, false);
        }

        public byte[] Invoke(WindowsCE.CommandHelper.Function function, byte[] data)
        {
            return Invoke((Function)function, data, false);
        }

        public byte[] Invoke(WindowsCE.CommandHelper.Function function, byte[] data, bool longRead)
        {
            return Invoke((Function)function, data, longRead);
        }

        /// <summary>
        /// The agent's reply to the function, or null when no agent is connected or it does not
        /// answer in time.
        /// </summary>
        public byte[] Invoke(Function function, byte[] data, bool longRead)
        {
            ClientSocket client = SocketAgent.Instance.ListNDSocket.ToArray().LastOrDefault(Live);
            if (client == null)
            {
                return null;
            }
            data = data ?? new byte[0];
            Reply reply = new Reply();
            int id;
            lock (pending)
            {
                id = ++lastId;
                pending[id] = reply;
            }
            try
            {
                byte[] frame = new byte[12 + data.Length];
                BitConverter.GetBytes(id).CopyTo(frame, 0);
                BitConverter.GetBytes(4 + data.Length).CopyTo(frame, 4);
                BitConverter.GetBytes((int)function).CopyTo(frame, 8);
                data.CopyTo(frame, 12);
                lock (sending)
                {
                    client.workSocket.Send(frame);
                }
                return reply.Done.WaitOne(longRead ? Timeout * 6 : Timeout) ? reply.Data.ToArray() : null;
            }
            catch (SocketException)
            {
                return null;
            }
            finally
            {
                lock (pending)
                {
                    pending.Remove(id);
                }
            }
        }

        /// <summary>
        /// Whether an agent is connected.
        /// </summary>
        public bool IsConnected
        {
            get { return SocketAgent.Instance.ListNDSocket.ToArray().Any(Live); }
        }

        /// <summary>
        /// Closed connections stay in SocketAgent's list: one is live while it is connected and
        /// SocketAgent has not told of its end.
        /// </summary>
        private bool Live(ClientSocket client)
        {
            lock (closed)
            {
                return client != null && client.workSocket != null && client.workSocket.Connected && !closed.Contains(client);
            }
        }

        private void Received(object sender, SocketArgs e)
        {
            Reply reply;
            lock (pending)
            {
                if (e.DataSize < 4 || !pending.TryGetValue(e.MsgId, out reply))
                {
                    return;
                }
            }
            reply.Data.Write(e.Data, 4, e.DataSize - 4);
            if (BitConverter.ToInt32(e.Data, 0) != 0)
            {
                reply.Done.Set();
            }
        }
    }

    /// <summary>
    /// Folders of the device, through the agent's file functions.
    /// </summary>
    public static class DirectoryDevice
    {
        /// <summary>
        /// The path with one trailing backslash.
        /// </summary>
        public static string UnifiedPath(string path)
        {
            return path.TrimEnd('\\') + @"\";
        }

        public static bool Exists(string path)
        {
            return FileDevice.Find(path).Any(item => item.IsFolder);
        }

        public static void Create(string path)
        {
            ByteWriter writer = new ByteWriter();
            writer.Write(4);
            writer.Write(path);
            Device.Instance.Command.Invoke(Function.FileWork, writer.Buffer);
        }

        public static List<FileItem> GetDirectorysAndFiles(string path)
        {
            return FileHelper.GetFiles(new StringCollection { UnifiedPath(path) + "*" });
        }

        public static List<FileItem> GetDirectorys(string path)
        {
            return GetDirectorysAndFiles(path).Where(item => item.IsFolder).ToList();
        }

        public static List<FileItem> GetFiles(string path)
        {
            return GetDirectorysAndFiles(path).Where(item => !item.IsFolder).ToList();
        }
    }

    /// <summary>
    /// Files of the device, through the agent's file functions.
    /// </summary>
    public static class FileDevice
    {
        internal static List<FileItem> Find(string path)
        {
            return FileHelper.GetFiles(new StringCollection { path.TrimEnd('\\') });
        }

        public static bool Exists(string path)
        {
            return Find(path).Any(item => !item.IsFolder);
        }

        public static void Delete(string path)
        {
            FileHelper.Delete(new StringCollection { path });
        }
    }
}

namespace WindowsCE.CommandHelper
{
    /// <summary>
    /// The same functions as WindowsMobile.Function, under the names the theme and backlight
    /// calls use.
    /// </summary>
    public enum Function
    {
        GetAllTheme = WindowsMobile.Function.GetAllTheme,
        GetCurrentTheme = WindowsMobile.Function.GetCurrentTheme,
        SetTheme = WindowsMobile.Function.SetTheme,
        GetBacklightState = WindowsMobile.Function.GetBacklightState,
        SetBacklightState = WindowsMobile.Function.SetBacklightState,
    }

    public class ByteWriter : WindowsMobile.ByteWriter
    {
    }

    public class ByteReader : WindowsMobile.ByteReader
    {
        public ByteReader(ref byte[] data) : base(ref data)
        {
        }
    }
}
