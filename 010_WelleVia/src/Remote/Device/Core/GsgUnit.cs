/*
 * Controls one remote generator unit, addressed by a resource string. It owns an IDevice from the
 * factory and a DevFileSystem built on that device, and turns scenario control, status queries,
 * log retrieval and file operations into text commands sent over the device. Raw device calls pass
 * through ExecIoOperation, which turns NiVisaException and DevSystErrException into
 * GsgUnitCommunicationError with the original exception attached as inner. The Reliably wrappers
 * look for that inner exception and retry only VISA timeouts, using the shared maxRetries and
 * pauseMilliseconds settings. While the device is not connected, CheckState reports Disconnected
 * and GetExtendedExecutionState reports Unknown, and neither sends anything.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using TalriTiaNiVisa;
using WelleVia.Exceptions;
using WelleVia.Remote.Device.Files;
using WelleVia.Remote.Recorder;
using WelleVia.Translation;

namespace WelleVia.Remote.Device.Core
{
    public class GsgUnit
    {
        /// <summary>
        /// Device connection created in the constructor; every command, query and file operation
        /// goes through it.
        /// </summary>
        private readonly IDevice device;
        /// <summary>
        /// File access layered over the same device, so file reads and deletes share its connection
        /// and timeout.
        /// </summary>
        private readonly DevFileSystem devFs;
        private readonly string resource = string.Empty;
        /// <summary>
        /// Number of attempts the retry wrappers make for timed-out calls; SetReliabilityParameters
        /// never lets it fall below 2.
        /// </summary>
        private int maxRetries = 3;
        /// <summary>
        /// Sleep between retries and between state polls in EnsureScenarioState;
        /// SetReliabilityParameters keeps it at 100 ms or more.
        /// </summary>
        private int pauseMilliseconds = 500;

        public IDevice Device => device;


        // kinda aliases

        public GsgFirmwareVersion FirmwareVersion => device.Version.Version;
        public string Model => device.Version.Model;
        public string SerialNumber => device.Version.SerialNumber;
        public string Manufacturer => device.Version.Manufacturer;

        
        /// <summary>
        /// Parameterless actions passed to WriteCommandReliably and QueryReliably so that the whole
        /// device call can be repeated.
        /// </summary>
        public delegate void CommandDelegate();
        public delegate string QueryDelegate();

        /// <summary>
        /// Only creates the device and file system; nothing is opened until Connect is called.
        /// </summary>
        public GsgUnit(string resource)
        {
            this.device = RemoteClassFactory.CreateDevice();
            this.resource = resource;
            this.devFs = new DevFileSystem(device);
        }

        ~GsgUnit()
        {
            Disconnect();
        }

        public string GetResource()
        {
            return resource;
        }

        /// <summary>
        /// If connecting fails for any reason, the device is disconnected before the error is
        /// rethrown, so a half-open session is not left behind; the original exception is described
        /// in the error details.
        /// </summary>
        public void Connect(int timeout)
        {
            try
            {
                device.Connect(resource, timeout);
            }
            catch (Exception ex)
            {
                Disconnect();
                throw GsgUnitCommunicationError.CreateConnectionError(resource, ex);
            }
        }

        public void Disconnect()
        {
            device.Disconnect();
        }

        public bool IsConnected()
        {
            return device.IsConnected();
        }

        /// <summary>
        /// A VISA failure comes back as GsgUnitCommunicationError tagged Write with the command
        /// text as detail, which is the form WriteCommandReliably inspects.
        /// </summary>
        public void WriteCommand(string command)
        {
            ExecIoOperation(() => device.WriteString(command), GsgUnitCommunicationError.IoOperation.Write, command);
        }

        public void SetTimeout(int timeout)
        {
            device.SetTimeout(timeout);
        }

        public int GetTimeout()
        {
            return device.GetTimeout();
        }

        public void SetReliabilityParameters(int maxRetries, int pauseMilliseconds)
        {
            // Values are clamped from below, not validated; for example (1, 50) gives maxRetries 2
            // and a 100 ms pause.
            this.maxRetries = maxRetries < 2 ? 2 : maxRetries;
            this.pauseMilliseconds = pauseMilliseconds < 100 ? 100 : pauseMilliseconds;
        }

        /// <summary>
        /// Runs the command until it succeeds. Only a GsgUnitException whose inner exception is a
        /// NiVisaException with the timeout code is retried; every other exception propagates at
        /// once. With maxRetries 3 the command runs at most three times, with two pauses in
        /// between, and the third timeout is rethrown.
        /// </summary>
        public void WriteCommandReliably(CommandDelegate command)
        {
            for (int i = 0; ; )
            {
                try
                {
                    command();
                    return;
                }
                catch (GsgUnitException ex)
                {
                    if (ex.InnerException == null ||
                        !(ex.InnerException is NiVisaException) ||
                        ((NiVisaException)ex.InnerException).ErrorCode != NiVisaException.ViErrorTimeOut)
                    {
                        throw;
                    }
                    else
                    {
                            // The counter is advanced only on a timeout, so it counts failed
                            // attempts rather than loop passes.
                            ++i;
                            if (i < maxRetries)
                                Thread.Sleep(pauseMilliseconds);
                            else
                                throw;
                    }
                }
            }
        }

        /// <summary>
        /// multilineResponse is handed to the device query unchanged; the log queries pass true,
        /// and the other callers pass false or leave the default.
        /// </summary>
        public string Query(string command, bool multilineResponse = false)
        {
            return ExecIoOperation(() => device.QueryString(command, multilineResponse), GsgUnitCommunicationError.IoOperation.ReadWrite, command);
        }

        /// <summary>
        /// Same retry rule as WriteCommandReliably: only a wrapped VISA timeout is retried, up to
        /// maxRetries attempts with pauseMilliseconds between them. The delegate's result is
        /// returned from the first successful attempt.
        /// </summary>
        public string QueryReliably(QueryDelegate query)
        {
            for (int i = 0; ; )
            {
                try
                {
                    return query();
                }
                catch (GsgUnitException ex)
                {
                    if (ex.InnerException == null ||
                    !(ex.InnerException is NiVisaException) ||
                    ((NiVisaException)ex.InnerException).ErrorCode !=
                                                NiVisaException.ViErrorTimeOut)
                        throw;
                    else
                    {
                            ++i;
                            if (i < maxRetries)
                                Thread.Sleep(pauseMilliseconds);
                            else
                                throw;
                    }
                }
            }
        }

        
        /// <summary>
        /// Reads the current state first and sends nothing if it already matches;
        /// WaitingForLoadData is never sent. The command word comes from StateToString, except that
        /// both arming states send "ARM", and starting from TrajectoryOnHold sends "HOLD" again to
        /// resume. With forceNtpSync, a start or arm request is sent with an NTP prefix, for
        /// example "SOUR:SCEN:CONT NTPARM"; other targets ignore the flag.
        /// </summary>
        public void ChangeScenarioState(State newState, bool forceNtpSync = false)
        {
            CommandDelegate isSimulationStarting = null;
            CommandDelegate changeControl = null;

            State curState = CheckState();

            if (newState == curState)
                return;

            if (newState == State.WaitingForLoadData)
                return; // cannot change state to WaitingForLoadData

            string strCmd = StateToString(newState);

            if ((newState == State.ScenarioArming) || (newState == State.ScenarioArmed)) 
                strCmd = "ARM";

            // Starting from the hold state sends the hold command rather than the start command,
            // so the trajectory continues instead of restarting.
            if ((newState == State.ScenarioStarted) && (curState == State.TrajectoryOnHold))
                strCmd = "HOLD"; // continue trajectory from HOLD state

            if (forceNtpSync) {
            
                if ((newState == State.ScenarioStarted) ||
                    (newState == State.ScenarioArming) ||
                    (newState == State.ScenarioArmed))
                {
                    if (isSimulationStarting == null)
                        isSimulationStarting = delegate { WriteCommand($"SOUR:SCEN:CONT NTP{strCmd}"); };
                    WriteCommandReliably(isSimulationStarting);
                    return;
                }
            }

            if (changeControl == null)
                changeControl = delegate { WriteCommand($"SOUR:SCEN:CONT {strCmd}"); };

            // Without NTP sync, for example, stopping sends "SOUR:SCEN:CONT STOP" through the
            // retry wrapper.
            WriteCommandReliably(changeControl);
        }

        public void StartScenario()
        {
            ChangeScenarioState(State.ScenarioStarted);
        }

        public void StopScenario()
        {
            ChangeScenarioState(State.ScenarioStopped);
        }

        public void ArmScenario()
        {
            ChangeScenarioState(State.ScenarioArmed);
        }

        public void HoldScenario()
        {
            ChangeScenarioState(State.TrajectoryOnHold);
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so CheckState uppercases the reply first;
        /// any unrecognised text maps to Unknown.
        /// </summary>
        public static State StringToState(string strState)
        {
            State state = State.Unknown;

            if (strState == "START")
                state = State.ScenarioStarted;
            else if (strState == "STOP")
                state = State.ScenarioStopped;
            else if (strState == "ARMING")
                state = State.ScenarioArming;
            else if (strState == "ARMED")
                state = State.ScenarioArmed;
            else if (strState == "WAIT")
                state = State.WaitingForLoadData;
            else if (strState == "HOLD")
                state = State.TrajectoryOnHold;

            return state;
        }

        /// <summary>
        /// Maps the words returned by the scenario state query; as in StringToState, unmatched text
        /// gives Unknown.
        /// </summary>
        public static ExtendedExecutionState StringToExtendedState(string strState)
        {
            ExtendedExecutionState state = ExtendedExecutionState.Unknown;

            if (strState == "STOPPED")
                state = ExtendedExecutionState.Stopped;
            else if (strState == "STARTING")
                state = ExtendedExecutionState.Starting;
            else if (strState == "WAITING")
                state = ExtendedExecutionState.Waiting;
            else if (strState == "ARMED")
                state = ExtendedExecutionState.Armed;
            else if (strState == "RUNNING")
                state = ExtendedExecutionState.Running;
            else if (strState == "HOLD")
                state = ExtendedExecutionState.Hold;

            return state;
        }

        /// <summary>
        /// Unknown, Disconnected and any other value all map to "UNKNOWN", which StringToState
        /// turns back into Unknown.
        /// </summary>
        public static string StateToString(State state)
        {
            switch (state)
            {
                case State.ScenarioStarted: return "START";
                case State.ScenarioStopped: return "STOP";
                case State.ScenarioArming: return "ARMING";
                case State.ScenarioArmed: return "ARMED";
                case State.WaitingForLoadData: return "WAIT";
                case State.TrajectoryOnHold: return "HOLD";
                default: return "UNKNOWN";
            }
        }

        /// <summary>
        /// Queries "SOUR:SCEN:CONT?" with timeout retries and uppercases the reply before mapping
        /// it.
        /// </summary>
        public State CheckState()
        {
            State state = State.Unknown;
            QueryDelegate checkControl = null;

            if (!device.IsConnected())
            {
                state = State.Disconnected;
            }
            else
            {
                if (checkControl == null)
                    checkControl = delegate { return Query("SOUR:SCEN:CONT?").ToUpperInvariant(); };

                string strState = QueryReliably(checkControl);
                state = StringToState(strState);
            }

            return state;
        }

        /// <summary>
        /// Unlike CheckState, a disconnected device gives Unknown here, since
        /// ExtendedExecutionState has no Disconnected value.
        /// </summary>
        public ExtendedExecutionState GetExtendedExecutionState()
        {
            ExtendedExecutionState state = ExtendedExecutionState.Unknown;
            QueryDelegate stateControl = null;
            if (device.IsConnected())
            {
                if (stateControl == null)
                    stateControl = delegate { return Query("SOUR:SCEN:STATE?").ToUpperInvariant(); };

                string strState = QueryReliably(stateControl);
                state = StringToExtendedState(strState);
            }
            return state;
        }

        /// <summary>
        /// Ensure scenario is stopped. If it's not, set the state to stopped and wait for the specified time.
        /// </summary>
        public void EnsureScenarioStopped(TimeSpan? stateSwitchTimeout = null)
        {
            EnsureScenarioState(State.ScenarioStopped, stateSwitchTimeout);
        }

        /// <summary>
        /// Ensure scenario state is set to specified. If it's not, switch to it and wait for the specified time.
        /// </summary>
        public void EnsureScenarioState(State state, TimeSpan? stateSwitchTimeout = null)
        {
            // Nothing is sent or waited for when the unit already reports the requested state.
            State curState = CheckState();
            if (curState != state)
            {
                ChangeScenarioState(state);
                // Default wait is 20 seconds for stopping and 8 minutes for any other state; a
                // caller-supplied timeout replaces either default.
                TimeSpan timeout = state == State.ScenarioStopped ? TimeSpan.FromSeconds(20) : new TimeSpan(0, 8, 0);
                if (stateSwitchTimeout.HasValue)
                {
                    timeout = stateSwitchTimeout.Value;
                }
                DateTime start = DateTime.Now;
                // Polls the state every pauseMilliseconds; each poll is a full query with its own
                // retries, so the real wait can exceed the timeout.
                while (CheckState() != state)
                {
                    if (DateTime.Now - start >= timeout)
                    {
                        throw GsgUnitControlError.CreateControlError("Could not change scenario state in expected time", resource);
                    }
                    Thread.Sleep(pauseMilliseconds);
                }
            }
        }

        public string QueryLog()
        {
            return QueryReliably(delegate { return Query("SOUR:SCEN:LOG?", true); });
        }

        public string QueryRsg(GsgUnitRecordSource.RsgType type)
        {
            // Any value other than antenna falls through to the body query.
            if (type == GsgUnitRecordSource.RsgType.antenna)
            {
                return QueryReliably(delegate { return Query("SOUR:SCEN:RSG? antenna", false); });
            }

            return QueryReliably(delegate { return Query("SOUR:SCEN:RSG? body", false); });
        }

        /// <summary>
        /// A missing log type is rejected before anything is sent. Arguments are appended after a
        /// comma, so type "A" with arguments "1,2" sends "SOUR:SCEN:ADVLOG? A,1,2".
        /// </summary>
        public string QueryAdvancedLog(string logType, string logArguments)
        {
            if (string.IsNullOrEmpty(logType))
                throw new ArgumentException("Advanced log type must be specified");

            string query = string.Format("SOUR:SCEN:ADVLOG? {0}", logType);
            if (!string.IsNullOrEmpty(logArguments))
                query += ',' + logArguments;

            return QueryReliably(delegate { return Query(query, true); });
        }

        public string QueryAdvancedLogHeader(string logType)
        {
            return QueryReliably(
                delegate { return Query(string.Format("SOUR:SCEN:ADVLOG:HEADER? {0}", logType), false); });
        }

        public string QueryRtcm()
        {
            return QueryReliably(delegate { return Query("SOUR:SCEN:RTCM?", false); });
        }

        public string QueryElapsedTime()
        {
            return QueryReliably(delegate { return Query("SOUR:SCEN:ELAP?", false); });
        }

        public void CheckOpt(string option, string optionDescription = null)
        {
            // Falls back to the option code itself when no description is given, so the error
            // message always names something.
            device.Version.CheckOpt(option, (string.IsNullOrEmpty(optionDescription)) ? option : optionDescription);
        }

        /// <returns>whole *IDN? response</returns>
        public string QueryIdn()
        {
            // Not wrapped in the retry helper, so a timeout here surfaces on the first attempt.
            return Query("*IDN?", false).Trim();
        }

        /// <summary>
        /// The three values are sent in order as plain integers, for example (0, 60, 1) becomes
        /// "SOUR:SCEN:OBS 0,60,1".
        /// </summary>
        public void TurnObservations(int start, int duration, int interval)
        {
            string command =
                string.Format("SOUR:SCEN:OBS {0},{1},{2}",
                        start, duration, interval);

            WriteCommandReliably(delegate { WriteCommand(command); });
        }

        public void TurnRinexNavigationData(bool turn)
        {
            string command = string.Format("SOUR:SCEN:NAV {0}", (turn) ? "ON" : "OFF");
            WriteCommandReliably(delegate { WriteCommand(command); });
        }

        /// <returns>name of selected scenario including extension, e.g. "scen.scn"</returns>
        public string GetSelectedScenarioFileNameWithExt()
        {
            return QueryReliably(delegate { return Query("SOUR:SCEN:LOAD?", false); });
        }

        /// <returns>selected scenario name excluding extension</returns>
        public string GetSelectedScenarioFileName()
        {
            // Cuts the name at the first dot, so "scen.scn" gives "scen".
            string fileName = GetSelectedScenarioFileNameWithExt();

            return fileName.Substring(0, fileName.IndexOf('.'));
        }

        public string GetCurrDirectory()
        {
            return QueryReliably(delegate { return Query("MMEM:CDIR?", false); });
        }

        public void ChangeDirectory(string dir)
        {
            WriteCommandReliably(delegate { WriteCommand("MMEM:CDIR " + dir); });
        }

        /// <summary>
        /// No retry: VISA and SCPI errors from the file read are converted once and thrown, tagged
        /// Read with "devFs.ReadString" as detail.
        /// </summary>
        public string ReadFileContent(string dir, string fileName)
        {
            return ExecIoOperation(() => devFs.ReadString(dir, fileName), GsgUnitCommunicationError.IoOperation.Read, "devFs.ReadString");
        }

        public void DeleteFile(string dir, string fileName)
        {
            // The retry wrapper repeats the delete, and the outer ExecIoOperation converts any
            // VISA or SCPI exception that still escapes it.
            ExecIoOperation(() => { WriteCommandReliably(() => devFs.Delete(dir, fileName)); }, GsgUnitCommunicationError.IoOperation.ReadWrite, "devFs.Delete");
        }

        /// <summary>
        /// The catalog reply is split on commas. The first two fields are skipped, and every third
        /// field from index 2 is taken as a name and matched against a wildcard pattern, ignoring
        /// case. For example "*.txt" becomes "^.*[.]txt$". A reply with two fields or fewer gives
        /// an empty list.
        /// </summary>
        public List<string> GetFilesWithPattern(string dir, string pattern)
        {
            var result = new List<string>();

            // Make answer like 'RAWDATA,1,"file.txt"'

            string answer = QueryReliably(() => Query("MMEM:CAT? " + dir));

            string[] parts = answer.Split(',');

            if (parts.Length <= 2)
                return result;

            string regExp = '^' + pattern.Replace(".", "[.]").Replace("*", ".*").Replace("?", ".") + '$';

            var regEx = new Regex(regExp, RegexOptions.IgnoreCase);

            for (int i = 2; i < parts.Length; i += 3)
            {
                string name = parts[i];
                if (regEx.IsMatch(name))
                    result.Add(name);
            }

            return result;
        }


        /// <summary>
        /// Only NiVisaException and DevSystErrException are converted, each carrying the resource,
        /// operation kind and detail text; any other exception passes through unchanged.
        /// </summary>
        private T ExecIoOperation<T>(Func<T> operationFunc, GsgUnitCommunicationError.IoOperation operation, string operationDetails)
        {
            try
            {
                return operationFunc();
            }
            catch (NiVisaException ex)
            {
                throw GsgUnitCommunicationError.CreateVisaIOError(
                            ex, resource, operation, operationDetails);
            }
            catch (DevSystErrException ex)
            {
                throw GsgUnitCommunicationError.CreateScpiError(
                            ex, resource, operation, operationDetails);
            }
        }

        /// <summary>
        /// Action form of the wrapper above with the same conversion rules, used for calls that
        /// return nothing.
        /// </summary>
        private void ExecIoOperation(Action operationAction, GsgUnitCommunicationError.IoOperation operation, string operationDetails)
        {
            try
            {
                operationAction();
            }
            catch (NiVisaException ex)
            {
                throw GsgUnitCommunicationError.CreateVisaIOError(
                            ex, resource, operation, operationDetails);
            }
            catch (DevSystErrException ex)
            {
                throw GsgUnitCommunicationError.CreateScpiError(
                            ex, resource, operation, operationDetails);
            }
        }

        
        /// <summary>
        /// Values that StringToState and StateToString map to and from the replies of the scenario
        /// control query; Disconnected is produced only locally by CheckState.
        /// </summary>
        public enum State
        {
            Unknown,
            Disconnected,
            ScenarioStopped,
            ScenarioArming,
            ScenarioArmed,
            ScenarioStarted,
            WaitingForLoadData,
            TrajectoryOnHold
        }

        /// <summary>
        /// Values parsed from the scenario state query, which reports more detail than the control
        /// query.
        /// </summary>
        public enum ExtendedExecutionState
        {
            Unknown,
            Stopped,
            Starting,
            Waiting,
            Armed,
            Running,
            Hold
        }
    }
}
