using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace PriviZo.Devices
{
    /// <summary>
    /// Writes the wire format the phone side reads: little-endian numbers, strings as their
    /// UTF-16 byte count followed by the bytes (-1 for null), byte arrays as count and bytes,
    /// booleans as 1 or 0, times as the text yyyy-MM-dd HH:mm:ss.
    /// </summary>
    public class ByteWriter
    {
        private MemoryStream stream = new MemoryStream();
        private BinaryWriter writer;

        public ByteWriter()
        {
            this.writer = new BinaryWriter(this.stream);
        }

        public byte[] Buffer
        {
            get
            {
                this.writer.Flush();
                return this.stream.ToArray();
            }
        }

        public void Write(int value)
        {
            this.writer.Write(value);
        }

        public void Write(ulong value)
        {
            this.writer.Write(value);
        }

        public void Write(bool value)
        {
            this.writer.Write(value ? 1 : 0);
        }

        public void Write(DateTime value)
        {
            this.Write(value.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// How many bytes a value of the type takes.
        /// </summary>
        public static int SizeOf(Type type)
        {
            return Marshal.SizeOf(type);
        }

        public void Write(string value)
        {
            if (value == null)
            {
                this.writer.Write(-1);
                return;
            }
            this.Write(Encoding.Unicode.GetBytes(value));
        }

        public void Write(byte[] value)
        {
            this.writer.Write(value.Length);
            this.writer.Write(value);
        }

        public void Close()
        {
            this.writer.Close();
        }
    }
}
