using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;

namespace WelleVia.Remote.Receiver
{
    /// <summary>
    /// Cold-restarts a receiver by running an external program and waiting for it to finish.
    /// </summary>
    public class ExternalExecutableColdStarter : IReceiverColdRestartPlugin
    {
        public struct Options
        {
            /// <summary>
            /// Release COM port for other executable, so it can access it entirely
            /// </summary>
            public bool ReleaseComPort;

            /// <summary>
            /// True to ignore exit code of executable invoked. Otherwise non zero code shows that executable failed. 
            /// </summary>
            public bool IgnoreExitCode;

            /// <summary>
            /// True if system should start executable hidden
            /// </summary>
            public bool StartHidden;
        }

        private readonly string filePath;

        /// <summary>
        /// A struct, so the options are a copy taken at construction.
        /// </summary>
        public readonly Options options;

        /// <summary>
        /// Create plugin invoking external executable with specified parameters
        /// </summary>
        /// <param name="filePathToExecute">Full path to executable file</param>
        /// <param name="options"></param>
        public ExternalExecutableColdStarter(string filePathToExecute, Options options)
        {
            this.filePath = filePathToExecute;
            this.options = options;
        }

        /// <summary>
        /// Invoke executable
        /// </summary>
        /// <param name="port">Serial port to use</param>
        public void Invoke(SerialPort port)
        {
            // The open state is recorded so only a port that was open is reopened.
            bool wasOpen = port.IsOpen;
            if (this.options.ReleaseComPort && port.IsOpen)
            {
                // Closed so the external program can take the COM port for itself.
                port.Close();
            }
            try
            {
                var processInfo = new ProcessStartInfo(this.filePath);
                processInfo.UseShellExecute = true;
                // Combined with |= into the default style of Normal, so the result is Hidden or
                // Normal.
                processInfo.WindowStyle |= (this.options.StartHidden ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Normal);
                // Runs the program from its own folder, so files it opens by relative path are
                // found there.
                processInfo.WorkingDirectory = Path.GetDirectoryName(this.filePath);
                using (var process = Process.Start(processInfo))
                {
                    if (process != null)
                    {
                        // Blocks until the program exits, with no time limit.
                        process.WaitForExit();
                        if (!this.options.IgnoreExitCode && process.ExitCode != 0)
                        {
                            throw new Exception(String.Format("Cold start executable terminated with error code: {0}", process.ExitCode));
                        }
                    }
                    else
                    {
                        throw new Exception("Could not start external executable");
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the exit code error above, is wrapped as a
                // ColdStartException.
                throw ColdStartException.CreateFailedColdStartWithExecutableException(ex);
            }
            // Not reached after a failure, so the port stays closed when the program fails.
            if (this.options.ReleaseComPort && !port.IsOpen)
            {
                if (wasOpen)
                {
                    port.Open();
                }
            }
        }
    }
}
