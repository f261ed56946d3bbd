using System;
using System.Threading;
using System.Collections.Generic;
using TalriTiaNiVisa;

namespace WelleVia.Remote.Device.Core
{
    /// <summary>
    /// Implements 'mutex lock' pattern.
    /// There is a set of applications for GSS receivers: 
    /// "SatSim" is a separate application that manage GSS remote unit, 
    /// "GSG-6", "N7607" applications access to GSS remote unit via API, dll. 
    /// DLL for access GSS receiver (DeviceUnit class) has multithread interface: all its methods can be called from different threads.
    /// But remote device can serve only one client. 
    /// Therefore when SatSim handles some operations other applications shoud wait until SatSim completes operations for receiver.
    /// Every application accesses to GSS receiver via DeviceUnit:
    ///  - when connect, DeviceUnit uses SessionManager;
    ///  - if DeviceUnit lock operations for receiver, it takes ILockable object from SessionManager and lock it.
    /// SatSim application tries to lock the same mutex object when access to GSS receiver (connect, firmware itself, etc). 
    /// GSG-6 and N7607 applications use other mutex object therefore SatSim and GSG-6 haven't unnecessary locks.
    /// In case when SatSim run old firmware and wasn't changed new way of lock then GSG-6 can't manager GSS receiver (takes mutex object, but SatSim didn't it).
    /// In this case GSG-6 uses old locker (CS object that wasn't shared for other processes) and such way of lock may cause conflicts with SatSim locks.
    /// But if GSG-6 locks mutex object then SatSim waits until GSG-6 completes receiver's access. 
    /// </summary>
    internal class MutexLock : ILockable
    {
        /// <summary>
        /// The same named mutex may be shared with other processes, so Lock and Unlock must run on
        /// the same thread; ReleaseMutex on a thread that does not own it throws.
        /// </summary>
        readonly Mutex mutex;
        public MutexLock(Mutex m)
        {
            mutex = m;
        }
        public void Lock()
        {
            // Blocks with no timeout. A mutex abandoned by a process that died while holding it is
            // still taken by this wait, so its AbandonedMutexException only reports that.
            try
            {
                mutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
            }
        }
        public void Unlock()
        {
            mutex.ReleaseMutex();
        }
    }
    /// <summary>
    /// Implements GSS remote unit lock based on CS.
    /// </summary>
    internal class MonitorLock : ILockable
    {
        readonly object locker;
        public MonitorLock()
        {
            // Each instance has its own private object, so this lock only serialises callers that
            // share the same MonitorLock instance.
            locker = new object();
        }
        public void Lock()
        {
            Monitor.Enter(locker);
        }
        public void Unlock()
        {
            Monitor.Exit(locker);
        }
    }
    /// <summary>
    /// Describes GSS receiver session used by applications.
    /// </summary>
    internal class SessionContext
    {
        /// <summary>
        /// Session identifier. It based on GSS serial number. 
        /// </summary>
        public readonly string Identifier;
        /// <summary>
        /// NI VISA session
        /// </summary>
        public readonly NiVisaSession Session;
        /// <summary>
        /// Applications takes / releases when it locks / unlocks receiver for some operations.
        /// </summary>
        public readonly ILockable UnitLocker;
        public SessionContext(string identifier, NiVisaSession session, ILockable unitLocker)
        {
            Identifier = identifier;
            Session = session;
            UnitLocker = unitLocker;
        }
    }
    /// <summary>
    /// Manager to get to GSG receivers by multiple threads.
    /// </summary>
    internal class SessionManager
    {
        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static SessionManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Identify a GSG receiver behind the NiVisaSession.
        /// </summary>
        private static string GetIdn(NiVisaSession session)
        {
            // The reply is read straight from the session without any unit lock, so this must only
            // run while OpenSession holds every known unit lock.
            session.WriteString("*IDN?");
            string res = session.ReadString();
            // Only one trailing newline is stripped; "A,B,C\n" becomes "A,B,C".
            if(res.EndsWith("\n"))
                res = res.Remove(res.Length-1);
            return res;
        }

        /// <summary>
        /// Describes data been stored with session resources.
        /// </summary>
        private class SessionRecord
        {
            /// <summary>
            /// Protects session with multiple unlocking.
            /// </summary>
            public readonly ILockable unitLocker;

            /// <summary>
            /// Shows how many times OpenSession was called for this resource.
            /// </summary>
            public int RefCount = 0;

            /// <summary>
            /// Ctor.
            /// </summary>
            public SessionRecord(string sessionIdentifier)
            {
                // The session identifier is used as the mutex name, so every process opening the
                // same unit (same serial number) shares one mutex.
                string mutexName = sessionIdentifier;
                try
                {
                    // The mutex is created unowned (false), so constructing the record never takes
                    // the lock.
                    Mutex mtx = new Mutex(false, mutexName);
                    unitLocker = new MutexLock(mtx);
                }
                catch (WaitHandleCannotBeOpenedException)
                {
                    try
                    {
                        // The named mutex may exist but fail to be opened by this call; retry by
                        // opening the existing handle.
                        Mutex mtx = Mutex.OpenExisting(mutexName);
                        unitLocker = new MutexLock(mtx);
                    }
                    catch
                    {
                        // Do not drop out in case when Mutex methods don't work.
                        unitLocker = new MonitorLock();
                    }
                }
            }
        }

        private Dictionary<string, SessionRecord> sessionsDict = new Dictionary<string, SessionRecord>();
        private object dictLocker = new object();
        /// <summary>
        /// Opens session on GSG receiver.
        /// </summary>
        public SessionContext OpenSession(string rsrc, int timeout)
        {
            string identifier;
            NiVisaSession session;
            try
            {
                // Held for the whole call so that records cannot be added or removed while all
                // units are locked and a new one is identified.
                Monitor.Enter(dictLocker);
                // Wait for all units release session.
                foreach (var kvp in sessionsDict)
                {
                    // Every known unit is locked before the *IDN? exchange so that no other
                    // session talks on the bus meanwhile; this waits for any long operation in
                    // progress.
                    kvp.Value.unitLocker.Lock();
                }
                try
                {
                    // Identification happens before the record lookup because the dictionary key
                    // is derived from the unit's reply.
                    IdentifyUnit(rsrc, timeout, out identifier, out session);
                }
                finally
                {
                    // Send signal to all units can use session
                    foreach (var kvp in sessionsDict)
                    {
                        // Released in the same order and on the same thread as taken, which the
                        // mutex-based locks require.
                        kvp.Value.unitLocker.Unlock();
                    }
                }

                SessionRecord existedSession;
                if (sessionsDict.ContainsKey(identifier))
                {
                    existedSession = sessionsDict[identifier];
                }
                else
                {
                    // The record is created after the unlock loop, so a newly added unit is never
                    // unlocked without having been locked.
                    existedSession = new SessionRecord(identifier);
                    sessionsDict.Add(identifier, existedSession);
                }
                // Counts open contexts per unit; CloseSession removes the record when this returns
                // to zero.
                existedSession.RefCount += 1;

                var context = new SessionContext(identifier,
                    session,
                    existedSession.unitLocker);
                return context;
            }
            finally
            {
                Monitor.Exit(dictLocker);
            }
        }
        /// <summary>
        /// Closes session on GSG receiver.
        /// </summary>
        public void CloseSession(SessionContext sessionContext)
        {
            try
            {
                Monitor.Enter(dictLocker);

                string identifier = sessionContext.Identifier;
                // A context whose identifier was never registered (such as the default one with an
                // empty identifier) is closed without touching the counts.
                if (sessionsDict.ContainsKey(identifier))
                {
                    var session = sessionsDict[identifier];
                    session.RefCount -= 1;
                    if (session.RefCount == 0)
                    {
                        sessionsDict.Remove(identifier);
                    }
                }
                // The VISA session is closed even when the record is already gone.
                sessionContext.Session.Close();
            }
            finally
            {
                Monitor.Exit(dictLocker);
            }
        }

        /// <summary>
        /// Identifies GSG receiver and opens NiVisaSession on it.
        /// </summary>
        private void IdentifyUnit(string rsrc, int timeout, out string unitIdentifier, out NiVisaSession session)
        {
            session = new NiVisaSession();
            // NoLock is used because mutual exclusion comes from the unit lockers, not from VISA
            // locking.
            session.Open(rsrc, NiVisaSession.AccessModes.NoLock, timeout);
            string identifier = null;
            try
            {
                var idn = GetIdn(session);
                string[] parts = idn.Split(',');
                if (parts.Length >= 3)
                {
                    // The third comma-separated *IDN? field is used: "MAKER,MODEL,1234567,V1"
                    // gives "GSG_1234567". Shorter replies are used whole.
                    identifier = "GSG_" + parts[2];
                }
                else
                {
                    identifier = idn;
                }
            }
            catch (Exception)
            {
                // Closes the session that was opened here before rethrowing, so a failed
                // identification leaves no session open.
                session.Close();
                throw;
            }

            unitIdentifier = identifier;
        }

        private static readonly SessionManager instance = new SessionManager();
    }
}
