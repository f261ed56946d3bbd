/*
 * Holds one serial port's line settings and converts them to and from a comma-separated text line,
 * a copy, or a SerialPort. The defaults are 9600 baud, 8 data bits, no parity, one stop bit and no
 * flow control. SaveToString and LoadFromString use the same five-field order, so a saved line
 * reads back into equal settings. Apply copies the values onto a port and turns the flow-control
 * choice into a Handshake through ConvertFlowControlType.
 */
using System;
using System.Globalization;
using System.IO.Ports;

namespace TalriTiaAppUtilities.ComPort
{
    public class ComPortSettings : ICloneable
    {
        /// <summary>
        /// Baud rate and data bits are stored as plain ints, so text loading can keep any parsed
        /// number. The enum properties only cast, so a number with no named enum member passes
        /// through unchanged.
        /// </summary>
        private int baudRate;

        public BaudRateValue BaudRate
        {
            get => (BaudRateValue)this.baudRate;
            set => this.baudRate = (int)value;
        }

        private int dataBits;

        public DataBitsNumber DataBits
        {
            get => (DataBitsNumber)this.dataBits;
            set => this.dataBits = (int)value;
        }

        public Parity Parity { get; set; }

        public StopBits StopBits { get; set; }

        public FlowControlType FlowControl { get; set; }

        private const char paramsSeparator = ',';

        public ComPortSettings()
        {
            this.baudRate = 9600;
            this.dataBits = 8;
            this.Parity = Parity.None;
            this.StopBits = StopBits.One;
            this.FlowControl = FlowControlType.None;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// The object initializer sets the private fields directly after the constructor defaults
        /// have run, so the copy matches every setting.
        /// </summary>
        public ComPortSettings Clone()
        {
            return new ComPortSettings()
            {
                baudRate = this.baudRate,
                dataBits = this.dataBits,
                Parity = this.Parity,
                StopBits = this.StopBits,
                FlowControl = this.FlowControl
            };
        }

        /// <summary>
        /// Writes baud rate, data bits, parity, stop bits and flow control in that order, with
        /// numbers in invariant culture and enums by name, e.g. 9600,8,None,One,None.
        /// </summary>
        public string SaveToString()
        {
            string result = string.Empty;

            result += this.baudRate.ToString(System.Globalization.CultureInfo.InvariantCulture);
            result += paramsSeparator;

            result += this.dataBits.ToString(System.Globalization.CultureInfo.InvariantCulture);
            result += paramsSeparator;

            result += this.Parity;
            result += paramsSeparator;

            result += this.StopBits;
            result += paramsSeparator;

            result += this.FlowControl;

            return result;
        }

        /// <summary>
        /// Parses into locals and assigns the fields only after all five parts succeed, so a bad
        /// line leaves this object unchanged. Anything other than exactly five comma-separated
        /// parts fails at once.
        /// </summary>
        public bool LoadFromString(string str)
        {
            string[] strs = str.Split(paramsSeparator);
            if (strs.Length != 5)
            {
                return false;
            }

            int newbaudRate = 9600;
            int newdataBits = 8;
            Parity newparity = Parity.None;
            StopBits newstopBits = StopBits.One;
            FlowControlType newflowControl = FlowControlType.None;

            // NumberStyles.None allows only digits, so a sign, a decimal point or a thousands
            // separator makes the parse fail, even after trimming.
            if (!int.TryParse(strs[0].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out newbaudRate))
            {
                return false;
            }

            if (!int.TryParse(strs[1].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out newdataBits))
            {
                return false;
            }

            // This overload of Enum.TryParse is case-sensitive and also accepts numeric strings.
            if (!Enum.TryParse(strs[2].Trim(), out newparity))
            {
                return false;
            }

            if (!Enum.TryParse(strs[3].Trim(), out newstopBits))
            {
                return false;
            }

            if (!Enum.TryParse(strs[4].Trim(), out newflowControl))
            {
                return false;
            }

            this.baudRate = newbaudRate;
            this.dataBits = newdataBits;
            this.Parity = newparity;
            this.StopBits = newstopBits;
            this.FlowControl = newflowControl;

            return true;
        }

        static public Handshake ConvertFlowControlType(FlowControlType ctrl)
        {
            // An undefined enum value falls through to default and maps to no handshake, the same
            // as None.
            switch (ctrl)
            {
                case FlowControlType.None:

                default:
                    {
                        return Handshake.None;
                    }

                case FlowControlType.Hardware:
                    {
                        return Handshake.RequestToSend;
                    }

                case FlowControlType.Software:
                    {
                        return Handshake.XOnXOff;
                    }

                case FlowControlType.HardwareAndSoftware:
                    {
                        return Handshake.RequestToSendXOnXOff;
                    }
            }
        }

        public bool Apply(SerialPort port)
        {
            port.BaudRate = (int)this.BaudRate;
            port.DataBits = (int)this.DataBits;
            port.Parity = this.Parity;
            port.StopBits = this.StopBits;
            port.Handshake = ConvertFlowControlType(this.FlowControl);

            return true;
        }
    }
}
