/*
 * Emulates a receiver in memory with no I/O. Connect and Disconnect only toggle a flag and fill or
 * clear Version from a fixed identification string. Writes are ignored except an identification
 * query, and reads return whatever the single read buffer last received. QueryString answers
 * error-queue queries directly and sends everything else through WriteString and DoReadString, so
 * any unrecognised query repeats the previous answer.
 */
using System;

namespace WelleVia.Remote.Device.Core
{
    class DeviceEmul : IDevice
    {
        private bool _connected;
        private string resource;

        public GsgVersion Version
        {
            get { return version; }
        }

        public void WriteBytes(byte[] data, long length)
        {
        }

        public void WriteString(String str)
        {
            // The match is case-insensitive, and only this command changes the read buffer, so the
            // reply stays set for every later read.
            if (str.ToLower().Equals("*idn?"))
            {
                _readBuffer = version.IdnResult;
            }
        }

        public IDeviceDirectReadWrite GetDirectReadWrite()
        {
            return new DeviceEmulDirectReadWrite(this);
        }

        public void Connect(string rsrc, int timeout)
        {
            _connected = true;
            resource = rsrc;
            version.Initialize(rsrc, "OBNEVEL,GSG-Emu,1234567,V0.0.1,32 L2 L5");
        }
    
        public Boolean IsConnected()
        {
            return _connected;
        }

        public void Disconnect()
        {
            _connected = false;
            version.Clear();
        }

        public void SetTimeout(int timeout)
        {
        }

        public int GetTimeout()
        {
            return 0;
        }

        public string GetResource()
        {
            return resource;
        }

        public String QueryString(String query, bool multiline)
        {
            // Both the short and the long error-queue forms get a fixed no-error reply without
            // touching the read buffer.
            if (query.ToLowerInvariant() == "syst:err?" || query.ToLowerInvariant() == "system:error?")
            {
                return "0, \"No error\"";
            }
            WriteString(query);
            return DoReadString();
        }

        private class DeviceEmulDirectReadWrite : IDeviceDirectReadWrite
        {
            private readonly DeviceEmul parent;

            public DeviceEmulDirectReadWrite(DeviceEmul parent)
            {
                this.parent = parent;
            }

            public void Dispose()
            {
            }

            public void WriteBytes(byte[] data, long length)
            {
                parent.WriteBytes(data, length);
            }

            public void WriteString(String str)
            {
                parent.WriteString(str);
            }

            public byte[] ReadBytes(uint size)
            {
                return ReadBytes();
            }

            public byte[] ReadBytes()
            {
                // The requested size is ignored: a connected emulator always yields an empty
                // array, a disconnected one null.
                if (!parent.IsConnected())
                    return null;

                var res = new byte[0];
                return res;
            }

            public string ReadString(bool multiline = false)
            {
                return parent.DoReadString();
            }
        }

        private String DoReadString()
        {
            // Returns null while disconnected. Otherwise it returns the buffer, which starts as an
            // empty string and then holds the last identification reply.
            if (!IsConnected())
                return null;

            return _readBuffer;
        }

        private String _readBuffer = String.Empty;

        GsgVersion version = new GsgVersion();
    }
}
