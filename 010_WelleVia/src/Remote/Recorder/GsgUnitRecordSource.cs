using System;
using System.Collections.Generic;
using System.IO;

using TalriTiaNmea.Services.Messages;

using WelleVia.Exceptions;
using WelleVia.Remote.Device.Core;
using WelleVia.Remote.Utils;

using TalriTiaNiVisa;

namespace WelleVia.Remote.Recorder
{
	/// <summary>
	/// Drives a unit's scenario through Stopped, Launching, Running, polls the record streams while
	/// running, then fetches NAV/OBS logs from it.
	/// </summary>
	public class GsgUnitRecordSource : RecordSource2
	{
		private string deviceVisaAddress;
		private int timeout;

		// obs settings
		private bool turnObservations;
		private bool turnNavigationData;
		private string navObsOutputPath;
		/// <summary>
		/// A value of -1 is passed to the unit as is when observations are on.
		/// </summary>
		private int observationsStart; // Absolute value (seconds)
		private int observationsDuration; // Seconds
		private int observationsInterval; // Seconds

		//scenario start
		private bool restartScenarioIfRunning;
		private bool stopScenarioAtEnd;

		public GsgUnitRecordSource(string deviceVisaAddress, int timeout, string navObsOutputPath = null,
			bool turnNavigationData = false, bool turnObservations = false, int observationsStart = -1,
			int observationsDuration = -1, int observationsInterval = 1)
		{
			this.deviceVisaAddress = deviceVisaAddress;
			this.timeout = timeout;

			this.turnObservations = turnObservations;
			this.observationsStart = observationsStart;
			this.observationsDuration = observationsDuration;
			this.observationsInterval = observationsInterval;

			this.turnNavigationData = turnNavigationData;
			this.navObsOutputPath = navObsOutputPath;
		}

		/// <summary>
		/// [default = false] Specify do you want to restart currently running scenario 
		/// or you would like to continue recording
		/// </summary>
		public bool RestartScenarioIfRunning
		{
			get { return restartScenarioIfRunning; }
			set { restartScenarioIfRunning = value; }
		}

		/// <summary>
		/// [default = false] Specify do you want to stop scenario after current acquisition is finished
		/// </summary>
		public bool StopScenarioAtEnd
		{
			get { return stopScenarioAtEnd; }
			set { stopScenarioAtEnd = value; }
		}

		private void ForeachRecordStream(Action<IUnitDataStream> action)
		{
			IUnitDataStream recordStream;
			foreach (var rs in recordStreams)
			{
				// Every stream must be an IUnitDataStream; any other IRecordStream here throws an
				// InvalidCastException.
				recordStream = (IUnitDataStream) rs;
				action(recordStream);
			}
		}

		public void AddRecordStream(IUnitDataStream recordStream)
		{
			recordStreams.Add(recordStream);
		}

		public override void Record()
		{
			bool headerRetrieved = false;
			bool afterLaunching = false;

			ClearListOfDownloadedFiles();

			//connect
			GsgUnit gsgUnit = new GsgUnit(deviceVisaAddress);
			gsgUnit.Connect(timeout);
			gsgUnit.SetReliabilityParameters(
				3,
				500);

			// Each stream gets the connected unit before its header is read.
			ForeachRecordStream((recordStream) => recordStream.Init(gsgUnit));
			ForeachRecordStream((recordStream) => recordStream.RetrieveHeader());
			
			while (!stopFlag)
			{
				// Each state step polls the unit and reacts to its reported scenario state; the
				// flags below keep the NAV and OBS setup to a single run.
				if (acquireState == AcquireState.Stopped)
				{
					//restart scenario if running
					GsgUnit.State ss = gsgUnit.CheckState();
					// Without the restart flag a running scenario is left as it is and recording
					// joins it.
					if (restartScenarioIfRunning && ss != GsgUnit.State.ScenarioStopped)
					{
						//restarting scenario log
                        GsgFeatures gsgFeatures = new GsgFeatures(gsgUnit.FirmwareVersion);
                        if (gsgFeatures.SafeClsRstOnScenarioStart)
                        {
							gsgUnit.WriteCommand("*CLS");
							// Waits after *CLS, before the stop, on firmware that supports it.
							System.Threading.Thread.Sleep(3000); //3s
                        }

						//for FW < 4.8.3.5 StopScenario not works with RCV-350-GLO-E (called GPS scenario)
						gsgUnit.EnsureScenarioStopped();
					}

					ss = gsgUnit.CheckState();
					if (ss == GsgUnit.State.ScenarioStopped)
					{
						//obs
						if (!afterLaunching)
						{
							TurnRinexNavigationData(gsgUnit);
							afterLaunching = true;
						}
						//arm
						gsgUnit.ArmScenario();
					}
					// Launching is set even if arming did not happen; the next pass checks the
					// unit's real state.
					SetState(AcquireState.Launching);
					System.Threading.Thread.Sleep(500);
				}
				else if (acquireState == AcquireState.Launching)
				{
					//obs
					GsgUnit.State ss = gsgUnit.CheckState();
					if (ss == GsgUnit.State.ScenarioArmed)
					{
						if (!headerRetrieved)
						{
							// Observations are set while armed, before start.
							TurnObservations(gsgUnit);
							headerRetrieved = true;
						}
						//start
						gsgUnit.StartScenario();
					}
					else if (ss == GsgUnit.State.ScenarioStarted)
					{
						SetState(AcquireState.Running);
					}
					else if (ss == GsgUnit.State.ScenarioStopped)
					{
						// A scenario that stops during launch ends Record here, skipping the log
						// download and the stop at end.
						SetState(AcquireState.Stopped);
						return;
					}
					else
					{
						System.Threading.Thread.Sleep(500);//yield some cycles
					}
				}
				else if (acquireState == AcquireState.Running)
				{
					//obs
					if (!afterLaunching)
					{
						TurnRinexNavigationData(gsgUnit);
						afterLaunching = true;
					}

					if (!headerRetrieved)
					{
						TurnObservations(gsgUnit);
						headerRetrieved = true;
					}

                    //the unit may reboot from time to time, detect it here
                    try
                    {
                        //fetch readings
                        ForeachRecordStream(recordStream => recordStream.RetrieveData());
                    }
                    catch (GsgUnitException e)
                    {
                        NiVisaException vex = null;
                        if (e.InnerException != null && e.InnerException is NiVisaException)
                            vex = (NiVisaException) e.InnerException;

                        if (vex != null)
                        {
                            // A read timeout may only mean the scenario finished; the state is
                            // checked before it counts as an error.
                            if (vex.ErrorCode == NiVisaException.ViErrorTimeOut)
                            {
                                //if it's the end of file?
                                try
                                {
                                    GsgUnit.State ss = gsgUnit.CheckState();
                                    if (ss == GsgUnit.State.ScenarioStopped)
                                    {
                                        stopFlag = true;
                                        SetState(AcquireState.Stopped);
                                    }
                                }
                                catch (GsgUnitException e2)
                                {
                                    // A second timeout on the state query is treated as the unit
                                    // being gone; other errors there are dropped and polling goes
                                    // on.
                                    vex = e2.InnerException as NiVisaException;
                                    if (vex != null && vex.ErrorCode == NiVisaException.ViErrorTimeOut)
                                    {
                                        throw GsgUnitCommunicationError.CreateUnitDisconnectedError(deviceVisaAddress,
                                            vex);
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

					// Short sleep to keep the polling loop from running hot.
					System.Threading.Thread.Sleep(10);
				}
			}

			//chk sys err - just to cleanup flag inside device if it was no done before
			try
			{
				// Clears any pending system error on the unit; an error reported here does not
				// stop the shutdown.
				ErrorsChecker.CheckSystErr(gsgUnit.Device);
			}
			catch (DevSystErrException)
			{
				//do nothing
			}

			// stop scenario
			if (stopScenarioAtEnd)
			{
				//LR SCEN:STOP blocks till scenario is stopped (may take up to 40s on GSG-6)
				gsgUnit.EnsureScenarioStopped(TimeSpan.FromSeconds(60));
			}

			// Check if the file transfer of NAV/OBS finished with success or with error (needs to be run out only when scenario is stopped at enough)
			if (gsgUnit.CheckState() == GsgUnit.State.ScenarioStopped)
			{
				// Extended Data Support: NAV, OBS 
				if (turnNavigationData || turnObservations)
				{
					// The raised timeout is only for the download and is put back afterwards.
					int prevTimeout = gsgUnit.GetTimeout(); // All timeouts or wait's may be changed if retrieve replies later bcs i.e. unit (comX)-server works at this time with new unit (comY)

					// FTP status "Waiting" exists mostly up to 7 seconds while FTP status "Running" lasts up to 37s
					gsgUnit.SetTimeout(60000);

					// Retrieve NAV/OBS files from device and delete them from device after
					if (navObsOutputPath != null)
					{
						// Logs are fetched only when the scenario is stopped, so if it still runs
						// nothing is downloaded.
						SetListOfDownloadedFiles(DownloadAndDeleteScenarioLogs(gsgUnit, navObsOutputPath));
					}

					gsgUnit.SetTimeout(prevTimeout);
				}
			}

			SetState(AcquireState.Stopped);
		}

		private void TurnObservations(GsgUnit gsgUnit)
		{
			//observations
			if (turnObservations)
				gsgUnit.TurnObservations(observationsStart, observationsDuration, observationsInterval);
			else
				gsgUnit.TurnObservations(0, 0, 0);
		}

		private void TurnRinexNavigationData(GsgUnit gsgUnit)
		{
			gsgUnit.TurnRinexNavigationData(turnNavigationData);
		}

		private List<string> DownloadAndDeleteScenarioLogs(GsgUnit gsgUnit, string outputPath)
		{
			List<string> result = new List<string>();

			string scenarioName = string.Empty;
			if (turnObservations || turnNavigationData)
			{
				// Log file names start with the scenario name, so it becomes the prefix of the
				// search pattern.
				scenarioName = gsgUnit.GetSelectedScenarioFileName();
			}

			// Observations
			if (turnObservations)
			{
				result.AddRange(DownloadAndDeleteScenarioLogFiles(gsgUnit, outputPath, "observations", scenarioName + "*.obs"));
			}

			// Navigation
			if (turnNavigationData)
			{
				result.AddRange(DownloadAndDeleteScenarioLogFiles(gsgUnit, outputPath, "observations", scenarioName + "*.nav"));
			}

			// Additional navigation for corresponding scenario is placed in the next file alm_gps.txt 
			result.AddRange(DownloadAndDeleteScenarioLogFiles(gsgUnit, outputPath, "observations", "alm_gps.txt"));

			return result;
		}

		private List<string> DownloadAndDeleteScenarioLogFiles(GsgUnit gsgUnit, string outputPath, string deviceDir, string pattern)
		{
			List<string> downloadedFiles = new List<string>();

			List<string> logFilesToDownload = gsgUnit.GetFilesWithPattern(deviceDir, pattern);
			foreach (string fileName in logFilesToDownload)
			{
				downloadedFiles.Add(DownloadAndDeleteFile(gsgUnit, outputPath, deviceDir, fileName));
			}

			return downloadedFiles;
		}

		private string DownloadAndDeleteFile(GsgUnit gsgUnit, string outputPath, string deviceDir, string deviceFileName)
		{
			string content = gsgUnit.ReadFileContent(deviceDir, deviceFileName);

			// Keeps the unit's file name in the output folder; an existing file is overwritten.
			string outputFilePath = outputPath + '\\' + deviceFileName;

			using (StreamWriter writer = new StreamWriter(outputFilePath))
			{
				try
				{
					writer.Write(content);
				}
				catch (Exception e)
				{
					throw OutputFileWriteErrorRecordException.CreateOutputFileWriteError(outputFilePath, e);
				}
			}

			// The file is deleted only after the local write succeeds, so a failed write leaves it
			// on the unit.
			gsgUnit.DeleteFile(deviceDir, deviceFileName);

			return outputFilePath;
		}
		
		[Flags]
		public enum RsgType
		{
			center = 1,
			antenna = 2
		}
	}
}
