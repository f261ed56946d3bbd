/*
 * Runs a RecordSource as a ThreadTask. DoTask clears the source's list of downloaded files, opens
 * writers for the main and RSG output files when their names were given, and blocks in Record. The
 * event members hold no handlers of their own: subscriptions go straight to the wrapped source.
 * Stop and IsStopped also delegate to the source. The writers are closed once Record returns or
 * throws.
 */
using System.IO;
using TalriTiaAppUtilities.Common;

namespace WelleVia.Remote.Recorder
{
  public class RecordTask : ThreadTask
  {
    #region private fields
    private string outputFileName;
    private string rsgOutputFileName;
    private RecordSource recordSource;
    /// <summary>
    /// Directory of the output file, or null when there is no output file. A bare file name such as
    /// "log.txt" gives an empty string.
    /// </summary>
    protected string outputPath;
    #endregion

    #region events
    [System.ObsoleteAttribute]
    public event RecordSource.DataReceivedDelegate DataReceived
    {
      add { recordSource.DataReceived += value; }
      remove { recordSource.DataReceived -= value; }
    }
    public event RecordSource.DataReceivedInChunksDelegate DataChunksReceived
    {
      add { recordSource.DataChunksReceived += value; }
      remove { recordSource.DataChunksReceived -= value; }
    }
    public event RecordSource.DataReceivedDelegate RsgDataReceived
    {
      add { recordSource.RsgDataReceived += value; }
      remove { recordSource.RsgDataReceived -= value; }
    }
    public event RecordSource.StateChangedDelegate StateChanged
    {
      add { recordSource.StateChanged += value; }
      remove { recordSource.StateChanged -= value; }
    }
    #endregion for events

    #region constructors
    public RecordTask(RecordSource recordSource, string outputFileName = null, string rsgOutputFileName = null)
    {
      this.recordSource = recordSource;
      this.outputFileName = outputFileName;
      this.rsgOutputFileName = rsgOutputFileName;
      this.outputPath = outputFileName == null ? null : Path.GetDirectoryName(outputFileName);
    }
    #endregion

    #region public methods

    public void StopRedirectOutputToSerialPort()
    {
      recordSource.StopRedirectOutputToSerialPort();
    }

    public RecordSource GetRecordSource()
    {
      return recordSource;
    }
    public void Stop()
    {
      recordSource.Stop();
    }

    public bool IsStopped()
    {
      return recordSource.IsStopped();
    }
    #endregion

    #region protected methods
    override protected void DoTask()
    {
      recordSource.ClearListOfDownloadedFiles();
      // A using statement over a null writer is allowed, so a missing file name simply passes null
      // to Record. new StreamWriter creates the file or overwrites an existing one.
      using (var output = outputFileName == null ? null : new StreamWriter(outputFileName))
      using (var rsgOutput = rsgOutputFileName == null ? null : new StreamWriter(rsgOutputFileName))
      {
        string outputDirectory = outputFileName == null ? null : this.outputPath;
        recordSource.Record(output, outputDirectory, rsgOutput);
      }
    }
    #endregion
  }
}
