/*
 * Starts an external program directly rather than through the shell, optionally waits for it to
 * exit, and on any exception logs it and returns false.
 */
using System;
using System.Diagnostics;
using TalriTiaAppUtilities.ObnevelLog;

namespace WelleVia.Utils.Threading
{
    public class AppsExec
    {
        public static bool Run(string appPath, string cmdLine, bool async = false, bool hide = true)
        {
            try
            {
                var startInfo = new ProcessStartInfo
                {
                    UseShellExecute = false,
                    CreateNoWindow = hide,
                    FileName = appPath,
                    Arguments = cmdLine
                };

                var process = Process.Start(startInfo);

                // A synchronous call blocks until the process exits; an async call returns true as
                // soon as the start succeeds.
                if (!async)
                    process.WaitForExit();

                return true;
            }
            catch (Exception e)
            {
                Log.Error(e);
                return false;
            }
        }

        /// <summary>
        /// The foreach casts every argument to string, so a non-string argument throws outside
        /// Run's try. Each path opens in its own Notepad, started without waiting.
        /// </summary>
        public static void RunNotepad(params object[] paths)
        {
            foreach (string path in paths)
                Run("notepad.exe", path, true, true);
        }
    }
}
