/*
 * Loads an RSG trajectory file into a model by checking that the path exists and optionally
 * starting a 0–100 progress range. It then streams the file as ASCII text through RsgFormatReader,
 * whose loading output fills the model.
 */
using TalriTiaAppUtilities.Common;
using System;
using System.IO;
using System.Text;

namespace WelleVia.Editors.Trajectory.Rsg
{
    public static class RsgFileReader
    {
        public static void Read(String path, RsgModel model, InterfaceProgressTask progress = null)
        {
            var output = new RsgFormatReaderModelLoadingOutput(model);
            var reader = new RsgFormatReader(output);

            if (!File.Exists(path))
            {
                // A missing file gives an empty message and the path as FileName.
                throw new FileNotFoundException(String.Empty, path);
            }

            if (progress != null)
            {
                progress.InitTopProgress(0, 100, true);
            }

            using (var file = File.OpenRead(path))
            using (var sr = new StreamReader(file, Encoding.ASCII))
            {
                // The file's byte length goes to the reader together with the progress task.
                reader.Read(sr, progress, new FileInfo(path).Length);
            }
        }
    }
}
