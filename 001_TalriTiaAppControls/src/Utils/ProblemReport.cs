using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using TalriTiaAppControls.Translation;
using TalriTiaAppUtilities.Application;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.ObnevelLog;

namespace TalriTiaAppControls.Utils
{
    /// <summary>
    /// Packs the application log files and the settings file into one ZIP archive that the user
    /// can send with a problem description.
    /// </summary>
    public static class ProblemReport
    {
        /// <summary>
        /// Asks where to save the archive, then writes it. Files that do not exist are left out;
        /// a failure is shown as an error.
        /// </summary>
        public static void Save()
        {
            using (var dialog = new SaveFileDialog
            {
                Title = AppControlsTranslation.SaveProblemReport(),
                Filter = FileFilterUtils.ComposeFileDialogFilterString(AppControlsTranslation.ZipArchive(), "zip"),
                DefaultExt = "zip",
                FileName = "ProblemReport_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".zip"
            })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                try
                {
                    Save(dialog.FileName);
                }
                catch (Exception ex)
                {
                    MsgBox.Error(ex, AppControlsTranslation.SaveProblemReport());
                }
            }
        }

        private static void Save(string archivePath)
        {
            // The log files of the current log (with their rolled-over ".old" parts) and the
            // settings file.
            var logFiles = Log.Current == null
                ? Enumerable.Empty<string>()
                : Log.Current.Targets.Select(target => target.FileName).Where(name => !string.IsNullOrEmpty(name));
            var files = logFiles.SelectMany(name => new[] { name + ".old", name })
                .Concat(new[] { AppPath.GetPathSettings() })
                .Where(File.Exists)
                .Distinct();

            using (var zip = new ZipFile())
            {
                foreach (var file in files)
                {
                    // Read now, so the archive holds the files as they are at this moment.
                    zip.AddEntry(Path.GetFileName(file), File.ReadAllBytes(file));
                }
                zip.Save(archivePath);
            }
        }
    }
}
