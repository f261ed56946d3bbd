/*
 * Plays an RSG model against a signal generator unit reached by its VISA address, sending each
 * model item as an SCPI command once the unit's elapsed scenario time reaches that item's start
 * offset. Record loops until the inherited stop flag is set, moving the inherited acquire state
 * from Stopped to Launching to Running by polling the unit's scenario state. SetRsgModel must be
 * called first, or Record throws. After each send, ThreadCommandSent reports the item's index.
 * When the loop ends, system errors of the caught kind are swallowed and the scenario is stopped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using WelleVia.Editors.Trajectory.Rsg;
using WelleVia.Remote.Device.Core;
using WelleVia.Remote.Recorder;
using WelleVia.Remote.Utils;
using WelleVia.Utils.Settings;
using GsgUi.Translation;
using TalriTiaAppUtilities.Common;
using TortaNia.Protocols.Scpi;
using TalriTiaNiVisa;

namespace GsgUi.Remote.RsgPlayer
{ 
    /// <summary>
    /// Source of signals records from RSG player
    /// </summary>
    internal class PlayerRecordSource : RecordSource
    {
        /// <summary>
        /// Carries the model index of the item that was just sent.
        /// </summary>
        public class ThreadCommandSentEventArgs : EventArgs
        {
            public ThreadCommandSentEventArgs(int index)
            {
                Index = index;
            }

            public int Index { get; private set; }
        }
        public delegate void ThreadCommandSentEventHandler(object o, ThreadCommandSentEventArgs args);


        /// <summary>
        /// Both values go to the unit's reliability settings, and the pause also spaces the state
        /// polls made while stopped or launching.
        /// </summary>
        private const int MAX_RETRIVES = 3;
        private const int PAUSE_MILLISECONDS = 500;

        private ThreadCommandSentEventHandler threadCommandSentHandler;
        public event ThreadCommandSentEventHandler ThreadCommandSent
        {
            add
            {
                ThreadCommandSentEventHandler handler2;
                ThreadCommandSentEventHandler current = this.threadCommandSentHandler;
                // Lock-free subscribe: the new delegate is built from a snapshot and installed
                // only if the field still holds that snapshot; otherwise the loop retries with the
                // value another thread wrote.
                do
                {
                    handler2 = current;
                    ThreadCommandSentEventHandler handler3 = (ThreadCommandSentEventHandler)Delegate.Combine(handler2, value);
                    current = Interlocked.CompareExchange(ref this.threadCommandSentHandler, handler3, handler2);
                }
                while (current != handler2);
            }
            remove
            {
                ThreadCommandSentEventHandler handler2;
                ThreadCommandSentEventHandler current = this.threadCommandSentHandler;
                do
                {
                    handler2 = current;
                    ThreadCommandSentEventHandler handler3 = (ThreadCommandSentEventHandler)Delegate.Remove(handler2, value);
                    current = Interlocked.CompareExchange(ref this.threadCommandSentHandler, handler3, handler2);
                }
                while (current != handler2);
            }
        }

        /// <summary>
        /// Used to open the unit and to name it in the disconnect error.
        /// </summary>
        private string deviceVisaAddress;
        private WelleVia.Editors.Trajectory.Rsg.RsgModel model;

        public PlayerRecordSource(string deviceVisaAddress)
        {
            this.deviceVisaAddress = deviceVisaAddress;
        }

        #region RecordSource methods realization
        
        /// <summary>
        /// Must be set before Record, which rejects a null or empty model.
        /// </summary>
        public void SetRsgModel(WelleVia.Editors.Trajectory.Rsg.RsgModel model)
        {
            this.model = model;
        }

        public override void Record(StreamWriter output = null, string outputPath = null, StreamWriter extOutput = null)
        {
            if ((model == null) || (model.Count == 0))
                throw new ArgumentException(GsgUiTranslation.BadTrajectoryFileException() + " (RSG model is not set or empty)");

            // A value of -1 means no baseline yet, and curCommand is the index of the next item to
            // send.
            int startTime = -1;
            int curCommand = 0;
            // A new unit is connected on each Record call.
            GsgUnit device = new GsgUnit(deviceVisaAddress);
            device.Connect(AppSettings.Remote.ConnectionTimeOut.Value);
            device.SetReliabilityParameters(MAX_RETRIVES, PAUSE_MILLISECONDS);

            while (stopFlag == false)
            {
                if (acquireState == RecordSource2.AcquireState.Stopped)
                {
                    //Ждём, когда можно будет выводить сценарий
                    var state = device.CheckState();
                    // A stopped scenario is armed, then this loop waits for the device to report it
                    // armed or started.
                    if (state == GsgUnit.State.ScenarioStopped)
                        device.ArmScenario();
                    // Launching is entered whatever state was read, so the next pass handles an
                    // already armed or started scenario.
                    SetState(RecordSource2.AcquireState.Launching);
                    Thread.Sleep(PAUSE_MILLISECONDS);
                }
                else if (acquireState == RecordSource2.AcquireState.Launching)
                {
                    //Ждём, когда сценарий будет выведен
                    var state = device.CheckState();
                    // Armed leads to a start request and Started to Running, while any other state
                    // waits one pause before polling again.
                    if (state == GsgUnit.State.ScenarioArmed)
                    {
                        device.StartScenario();
                    }
                    else if (state == GsgUnit.State.ScenarioStarted)
                    {
                        SetState(RecordSource2.AcquireState.Running);
                    }
                    else if (state == GsgUnit.State.ScenarioStopped)
                    {
                        SetState(RecordSource2.AcquireState.Stopped);
                        // Returning here skips CheckErrors and StopScenario.
                        return;
                    }
                    else
                    {
                        Thread.Sleep(PAUSE_MILLISECONDS);
                    }
                }
                else if (acquireState == RecordSource2.AcquireState.Running)
                {
                    //Можно проводить отправку команд
                    try
                    {
                        //Узнаём, сколько времени выводится сценарий
                        int curTime = -1;
                        string timeString = device.QueryElapsedTime();
                        if (!string.IsNullOrWhiteSpace(timeString))
                        {
                            // For "9d:04:37:09.683" the parts are 9, 04, 37, 09 and 683, giving 9
                            // + 37*60 + 4*3600 + 9*86400 = 794229 seconds, with the fraction
                            // dropped. A part that int.Parse rejects throws FormatException, which
                            // the GsgUnitException handler does not catch.
                            string[] strTimeArray = timeString.Split(new char[] { 'd', ':', '.' }, StringSplitOptions.RemoveEmptyEntries);
                            if (strTimeArray.Length == 5)
                            {
                                int nDays = int.Parse(strTimeArray[0]);
                                int nHours = int.Parse(strTimeArray[1]);
                                int nMins = int.Parse(strTimeArray[2]);
                                int nSecs = int.Parse(strTimeArray[3]);
                                curTime = nSecs + nMins * 60 + nHours * 3600 + nDays * 3600 * 24;
                                //@"ElapsedTime"">""9d:04:37:09.683</value>"
                            }
                        }

                        // Continue skips the 10 ms sleep at the loop's end, so an unreadable time
                        // is queried again at once.
                        if (curTime < 0)
                            continue;

                        // The first valid reading becomes the baseline, so item offsets count from
                        // when Running first read the clock, not from the scenario start.
                        if (startTime < 0)
                            startTime = curTime;

                        //Если время подошло, передаём команду в RSG Player
                        var rsgItem = model.GetItem(curCommand);
                        // With a baseline of 100 s and a current time of 130 s, an item at 25 s is
                        // sent because 30 >= 25. An item at 30.5 s waits, because the left side is
                        // whole seconds.
                        if ((curTime - startTime) >= rsgItem.StartTime.TotalSeconds)
                        {
                            SendCommand(device, rsgItem);

                            // The handler runs on the thread that called Record.
                            if (threadCommandSentHandler != null)
                                threadCommandSentHandler(this, new ThreadCommandSentEventArgs(curCommand));

                            curCommand++;
                            // Setting the flag ends the loop after the last item, so errors are
                            // checked and the scenario is stopped.
                            if (curCommand >= model.Count)
                                stopFlag = true;
                        }
                    }
                    catch (GsgUnitException gde)
                    {
                        // Only a VISA timeout wrapped in a GsgUnitException is tolerated, and
                        // every other error is rethrown.
                        NiVisaException viException = null;
                        if (gde.InnerException != null && gde.InnerException is NiVisaException)
                        {
                            viException = gde.InnerException as NiVisaException;
                        }

                        if (viException != null)
                        {
                            // Проверять пакетные ошибки, если не ответил RSG Player
                            if (viException != null && viException.ErrorCode == NiVisaException.ViErrorTimeOut)
                            {
                                try
                                {
                                    // A timeout triggers a state check. A stopped scenario ends
                                    // the loop, while any other state lets polling go on.
                                    var stateRsp = device.CheckState();
                                    if (stateRsp == GsgUnit.State.ScenarioStopped)
                                    {
                                        stopFlag = true;
                                        SetState(RecordSource2.AcquireState.Stopped);
                                    }
                                }
                                catch (GsgUnitException e)
                                {
                                    // A second timeout during the check is reported as a
                                    // disconnected unit, and other unit errors from the check are
                                    // ignored.
                                    viException = e.InnerException as NiVisaException;
                                    if (viException != null && viException.ErrorCode == NiVisaException.ViErrorTimeOut)
                                    {
                                        throw GsgUnitCommunicationError
                                            .CreateUnitDisconnectedError(deviceVisaAddress, viException);
                                    }
                                }
                            }
                            else
                            {
                                throw;
                            }
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
                // Limits the polling rate, mainly while Running.
                Thread.Sleep(10);
            }

            // Check for errors before scenario stop
            CheckErrors(device);

            StopScenario(device);
            // Also set here after the timeout path has already set Stopped.
            SetState(RecordSource2.AcquireState.Stopped);
        }

        /// <summary>
        /// Sends specific command to RSG Player
        /// </summary>
        private void SendCommand(GsgUnit device, RsgModelItem item)
        {
            // A new serializer is created for each item, so no sentence carries over from a
            // previous item.
            var visitor = new ScpiSerializer(HeaderFormat.OutputStyle.Short);
            visitor.ConvertTimeToImmediate = true;
            Sentence cmdStr;
            
            // Отправка сентенса из Кадра выборки
            try
            {
                item.AcceptVisitor(visitor);
                cmdStr = visitor.SentenceValue;
            }
            catch (Exception)
            {
                throw;
            }
            // An item that yields no sentence is skipped, yet Record still counts it as sent and
            // raises the event.
            if (cmdStr == null)
                return;

            string cmd = cmdStr.ToString();
            // The log line shows the item name, its offset in seconds and the command text.
            Console.WriteLine(String.Format("Sending command '{0}' with real time offset: {1}: {2}", item.Name, item.StartTime.TotalSeconds, cmd));
            try
            {
                device.WriteCommand(cmd);
            }
            catch (NiVisaException)
            {
                throw;
            }
        }

        /// <summary>
        /// Ошибки, которые можно просто отрапортовать
        /// </summary>
        private void CheckErrors(GsgUnit gsgUnit)
        {
            try
            {
                // A DevSystErrException is swallowed, so error checking never stops the shutdown.
                ErrorsChecker.CheckSystErr(gsgUnit.Device, null);
            }
            catch (WelleVia.Exceptions.DevSystErrException)
            {
            }
        }

        /// <summary>
        /// Stopping is delegated to the unit's EnsureScenarioStopped.
        /// </summary>
        private void StopScenario(GsgUnit gsgUnit)
        {
            // Stop of the device with the restart filter
            gsgUnit.EnsureScenarioStopped();
        }
    }

    #endregion

}
