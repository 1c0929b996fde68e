using System;
using System.Text;

namespace PriviZo.Devices
{
    /// <summary>
    /// Reads what ByteWriter wrote, in the same order.
    /// </summary>
    public class ByteReader
    {
        private byte[] data;
        private int position;

        /// <summary>
        /// The reader keeps the caller's array itself, not a copy. A null array reads as empty, so
        /// IsEnd is true at once.
        /// </summary>
        public ByteReader(ref byte[] data)
        {
            this.data = data ?? new byte[0];
        }

        public bool IsEnd
        {
            get { return this.position >= this.data.Length; }
        }

        public int ReadInt32()
        {
            // BitConverter uses the machine's byte order. It throws when fewer than four bytes
            // remain.
            int value = BitConverter.ToInt32(this.data, this.position);
            this.position += 4;
            return value;
        }

        public ulong ReadUInt64()
        {
            ulong value = BitConverter.ToUInt64(this.data, this.position);
            this.position += 8;
            return value;
        }

        public string ReadString()
        {
            byte[] bytes = this.ReadByteArray();
            return bytes == null ? null : Encoding.Unicode.GetString(bytes);
        }

        public byte[] ReadByteArray()
        {
            int length = this.ReadInt32();
            // A negative length reads as null, and no bytes follow it.
            if (length < 0)
            {
                return null;
            }
            // The length is checked before allocating, so a corrupt length throws instead of
            // reading past the end.
            if (length > this.data.Length - this.position)
            {
                throw new ArgumentOutOfRangeException("length");
            }
            byte[] bytes = new byte[length];
            Array.Copy(this.data, this.position, bytes, 0, length);
            this.position += length;
            return bytes;
        }
    }
}
