using PriviZo.Devices;

namespace PriviZo.Plugin
{
    /// <summary>
    /// One alarm of the phone. DaysOfWeek holds the days it repeats, Monday in bit 0 to Sunday in
    /// bit 6; the seven day flags read and write those bits.
    /// </summary>
    public class AlarmInfo : IStreamData
    {
        public int Id { get; set; }
        public int Hour { get; set; }
        public int Minutes { get; set; }
        public int DaysOfWeek { get; set; }
        public bool Enabled { get; set; }
        public bool Vibrate { get; set; }
        public string Message { get; set; }
        public string Alert { get; set; }

        /// <summary>
        /// Changed on the PC and not yet written to the phone.
        /// </summary>
        public bool IsEdit { get; set; }

        public bool Monday { get { return GetDay(0); } set { SetDay(0, value); } }
        public bool Tuesday { get { return GetDay(1); } set { SetDay(1, value); } }
        public bool Wednesday { get { return GetDay(2); } set { SetDay(2, value); } }
        public bool Thursday { get { return GetDay(3); } set { SetDay(3, value); } }
        public bool Friday { get { return GetDay(4); } set { SetDay(4, value); } }
        public bool Saturday { get { return GetDay(5); } set { SetDay(5, value); } }
        public bool Sunday { get { return GetDay(6); } set { SetDay(6, value); } }

        private bool GetDay(int bit)
        {
            return (DaysOfWeek & (1 << bit)) != 0;
        }

        private void SetDay(int bit, bool on)
        {
            DaysOfWeek = on ? DaysOfWeek | (1 << bit) : DaysOfWeek & ~(1 << bit);
        }

        /// <summary>
        /// Whether both alarms ring at the same time on the same days with the same name.
        /// </summary>
        public bool SameAs(AlarmInfo other)
        {
            return Hour == other.Hour && Minutes == other.Minutes && DaysOfWeek == other.DaysOfWeek && (Message ?? "") == (other.Message ?? "");
        }

        public void ToStream(ByteWriter writer)
        {
            writer.Write(Id);
            writer.Write(Hour);
            writer.Write(Minutes);
            writer.Write(DaysOfWeek);
            writer.Write(Enabled ? 1 : 0);
            writer.Write(Vibrate ? 1 : 0);
            writer.Write(Message ?? "");
            writer.Write(Alert ?? "");
        }

        public void FromStream(ByteReader reader)
        {
            Id = reader.ReadInt32();
            Hour = reader.ReadInt32();
            Minutes = reader.ReadInt32();
            DaysOfWeek = reader.ReadInt32();
            Enabled = reader.ReadInt32() != 0;
            Vibrate = reader.ReadInt32() != 0;
            Message = reader.ReadString();
            Alert = reader.ReadString();
        }
    }
}
