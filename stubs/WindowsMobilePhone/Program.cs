// Stand-in for the agent that runs on a Windows Mobile device. Started with "<pcIP>:<port>", it
// connects to the PC's SocketAgent and answers each request from the device's folder, the folder
// it runs from: tables/ (device information, messages, contacts, SIM contacts, reader history,
// state), registry/ and the device's files. "-q" (stop the running agent) has nothing to stop.
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using WindowsMobile;

namespace StandIn
{
    public static class Program
    {
        /// <summary>
        /// The most a reply frame carries after its "last" flag (see WindowsMobile.Command).
        /// </summary>
        public const int ReplyPartSize = 16 * 1024;

        public static int Main(string[] args)
        {
            if (args.Length == 0 || args[0] == "-q")
            {
                return 0;
            }
            string[] target = args[0].Split(':');
            Phone phone = new Phone(AppDomain.CurrentDomain.BaseDirectory);
            using (TcpClient client = new TcpClient(target[0], int.Parse(target[1])))
            {
                // Each frame goes as packets no bigger than a part: SocketAgent waits for a whole
                // frame in its receive buffer, which the system lets fill only by whole packets.
                client.NoDelay = true;
                client.SendBufferSize = ReplyPartSize;
                NetworkStream stream = client.GetStream();
                byte[] head = new byte[8];
                while (Read(stream, head))
                {
                    byte[] body = new byte[BitConverter.ToInt32(head, 4)];
                    if (!Read(stream, body))
                    {
                        break;
                    }
                    Function function = (Function)BitConverter.ToInt32(body, 0);
                    byte[] reply;
                    try
                    {
                        reply = phone.Answer(function, body.Skip(4).ToArray());
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(function + ": " + ex.Message);
                        reply = new byte[0];
                    }
                    Send(stream, BitConverter.ToInt32(head, 0), reply);
                    if (function == Function.Reboot || function == Function.PowerOFF)
                    {
                        break;
                    }
                }
            }
            return 0;
        }

        private static bool Read(Stream stream, byte[] buffer)
        {
            int done = 0;
            while (done < buffer.Length)
            {
                int read = stream.Read(buffer, done, buffer.Length - done);
                if (read == 0)
                {
                    return false;
                }
                done += read;
            }
            return true;
        }

        /// <summary>
        /// The reply in frames [id][size][last][part] of at most ReplyPartSize bytes of it each.
        /// </summary>
        public static void Send(Stream stream, int id, byte[] reply)
        {
            int offset = 0;
            do
            {
                int part = Math.Min(ReplyPartSize, reply.Length - offset);
                byte[] frame = new byte[12 + part];
                BitConverter.GetBytes(id).CopyTo(frame, 0);
                BitConverter.GetBytes(4 + part).CopyTo(frame, 4);
                BitConverter.GetBytes(offset + part == reply.Length ? 1 : 0).CopyTo(frame, 8);
                Array.Copy(reply, offset, frame, 12, part);
                stream.Write(frame, 0, frame.Length);
                offset += part;
            }
            while (offset < reply.Length);
        }
    }
}
