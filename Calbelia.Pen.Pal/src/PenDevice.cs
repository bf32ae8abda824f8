using System;
using System.Text;

namespace Calbelia.Pen.Pal
{
    /// <summary>
    /// The device values of a pen read through the PAL layer.
    /// </summary>
    public unsafe partial class Pen
    {
        private PalNative.PenRecord Record
        {
            get { return PalNative.GetRecord(_native); }
        }

        /// <summary>
        /// Starts the notifications of the pen selected by the mask.
        /// </summary>
        public void Register(RegisterMask mask)
        {
            PalNative.RegisterSink((pal.IEventSink*)_native, (uint)mask);
        }

        public string Name { get { return Record.Name; } }
        public uint TotalMemory { get { return Record.Memory; } }
        public uint TotalDataMemory { get { return Record.Memory; } }
        public uint StrokesMemoryUsed { get { return Record.StrokesUsed; } }
        public uint StrokesMemoryFree { get { return TotalDataMemory > StrokesMemoryUsed ? TotalDataMemory - StrokesMemoryUsed : 0; } }
        public ushort FWVersion { get { return Record.Firmware; } }
        public ushort PWAVersion { get { return Record.Firmware; } }
        public byte BatteryRemainingCapacity { get { return Record.Battery; } }
        public Range BatteryRange { get { return new Range(0, 100); } }
        public Range PressureRange { get { return new Range(0, 255); } }

        public ushort AutoPowerOffDelay
        {
            get { return Record.AutoPowerOff; }
            set { Record.AutoPowerOff = value; }
        }

        /// <summary>
        /// Raises MemoryChange every <paramref name="milliseconds"/> until the pen is disposed; 0 stops it.
        /// </summary>
        public void MonitorMemory(int milliseconds)
        {
            if (milliseconds > 0)
                new System.Threading.Timer(delegate(object state) { if (_native != null) OnEvent(104, 0, 0); }, null, milliseconds, milliseconds);
        }

        /// <summary>
        /// The id as the pen platform writes it: hexadecimal digits in groups of three joined by
        /// '-', e.g. 0xC8A2B001 gives "000-0C8-A2B-001". IdStringToNum reads it back.
        /// </summary>
        public static string IdNumToString(ulong id)
        {
            string digits = id.ToString("X12");
            StringBuilder result = new StringBuilder();
            for (int i = digits.Length % 3 == 0 ? 3 : digits.Length % 3; i <= digits.Length; i += 3)
                result.Append(result.Length == 0 ? "" : "-").Append(digits.Substring(Math.Max(0, i - 3), Math.Min(3, i)));
            return result.ToString();
        }

        public static ulong IdStringToNum(string id)
        {
            return Convert.ToUInt64(id.Replace("-", ""), 16);
        }

        public partial struct Range
        {
            public Range(ushort min, ushort max)
            {
                _min = min;
                _max = max;
            }
        }
    }
}
