/*
 * Drives a receiver over an NI-VISA session obtained from SessionManager.Instance. It holds the
 * session's UnitLocker around each write, query and direct read/write so callers sharing the unit
 * don't interleave commands. Until Connect, and after Disconnect, it uses a private default
 * context with an unopened session and a process-local MonitorLock. Connect opens the shared
 * session, clears errors and reads *IDN? into Version. Disconnect hands the context back to
 * SessionManager, which counts references per unit identifier.
 */
using System;
using TalriTiaNiVisa;

namespace WelleVia.Remote.Device.Core
{
    /// <summary>
    /// GSG receiver accessed through a session shared by SessionManager.
    /// </summary>
    class DeviceUnit : IDevice
    {
        private readonly SessionContext defaultSessionContext;
        private SessionContext sessionContext;
        private string resource;

        public GsgVersion Version
        {
            get { return version; }
        }

        GsgVersion version = new GsgVersion();

        public DeviceUnit()
        {
            // Placeholder context used before Connect and after Disconnect: an unopened session,
            // an empty identifier and a lock local to this process.
            defaultSessionContext = new SessionContext(String.Empty, new NiVisaSession(), new MonitorLock());
            sessionContext = defaultSessionContext;
        }

        public void WriteBytes(byte[] data, long length)
        {
            try
            {
                sessionContext.UnitLocker.Lock();
                sessionContext.Session.WriteBytes(data, (int)length);
            }
            finally
            {
                sessionContext.UnitLocker.Unlock();
            }
        }

        public void SetTimeout(int timeout)
        {
            sessionContext.Session.SetTimeout((uint)timeout);
        }

        public int GetTimeout()
        {
            return (int)sessionContext.Session.GetTimeout();
        }

        public void WriteString(String str)
        {
            try
            {
                sessionContext.UnitLocker.Lock();
                sessionContext.Session.WriteString(str);
            }
            finally
            {
                sessionContext.UnitLocker.Unlock();
            }
        }

        public IDeviceDirectReadWrite GetDirectReadWrite()
        {
            return new DeviceUnitDirectReadWrite(this);
        }

        public String QueryString(String query, bool multilineResponse = false)
        {
            try
            {
                sessionContext.UnitLocker.Lock();
                // Write and read happen under one lock hold, so no other thread's command can slip
                // between a query and its reply.
                sessionContext.Session.WriteString(query);
                return DoReadString();
            }
            finally
            {
                sessionContext.UnitLocker.Unlock();
            }
        }

        public void Connect(string rsrc, int timeout)
        {
            // Reconnecting to the same resource while connected does nothing; a different resource
            // closes the current session first.
            if (IsConnected() && rsrc != resource)
                Disconnect();

            if (!IsConnected())
            {
                // GetResource stays null until identification has completed.
                resource = null;
                sessionContext = SessionManager.Instance.OpenSession(rsrc, timeout);
                // Clears the device error state before the first query; the *IDN? reply then fills
                // Version and is logged.
                this.ClearErrors();
                var idn = QueryString("*IDN?", false);
                version.Initialize(rsrc, idn);
                resource = rsrc;
                TalriTiaAppUtilities.ObnevelLog.Log.Print(String.Format("Connected to the GSG unit: {0}", rsrc));
                TalriTiaAppUtilities.ObnevelLog.Log.Print(String.Format("*IDN? returns: {0}", idn));
            }
        }

        public Boolean IsConnected()
        {
            return sessionContext.Session.IsValid();
        }

        public void Disconnect()
        {
            if (IsConnected())
            {
                var context = sessionContext;
                // The default context is restored before closing, so later calls no longer reach
                // the session handed back to SessionManager, which decrements its per-unit
                // reference count.
                sessionContext = defaultSessionContext;
                resource = null;
                SessionManager.Instance.CloseSession(context);
                version.Clear();
            }
        }

        public string GetResource()
        {
            return resource;
        }

        private String DoReadString()
        {
            var res = sessionContext.Session.ReadString();
            // Strips exactly one trailing line feed from the reply; null passes through unchanged.
            if (res != null && res.EndsWith("\n"))
                return res.Remove(res.Length - 1);
            return res;
        }

        private class DeviceUnitDirectReadWrite : IDeviceDirectReadWrite
        {
            private readonly DeviceUnit parent;

            public DeviceUnitDirectReadWrite(DeviceUnit parent)
            {
                this.parent = parent;
                // Holds the unit lock from creation until Dispose so a multi-command exchange is
                // not interleaved. Nested locking by parent.WriteBytes on the same thread works
                // because Monitor and Mutex are both re-entrant for their owner.
                parent.sessionContext.UnitLocker.Lock();
            }

            public void Dispose()
            {
                parent.sessionContext.UnitLocker.Unlock();
            }

            public byte[] ReadBytes(uint size)
            {
                return parent.sessionContext.Session.ReadBytes(size);
            }

            public byte[] ReadBytes()
            {
                return parent.sessionContext.Session.ReadBytes();
            }

            public string ReadString(bool multiline = false)
            {
                return parent.DoReadString();
            }

            public void WriteBytes(byte[] data, long length)
            {
                parent.WriteBytes(data, length);
            }

            public void WriteString(String str)
            {
                parent.WriteString(str);
            }
        }
    }
}
