/*
 * Saves a model to an RSG file by passing it through RsgFormatWriter as ASCII text, without
 * KeepGoing comment tags. File.Create replaces any existing file at the path.
 */
using System;
using System.IO;
using System.Text;

namespace WelleVia.Editors.Trajectory.Rsg
{
    public static class RsgFileWriter
    {
        public static void Write(String path, RsgModel model)
        {
            try
            {
                var output = new RsgFormatWriterModelSavingInput(model);
                var writer = new RsgFormatWriter(output);
                // Set before Write so the option holds for the whole output.
                writer.WriteKeepGoingCommentTags = false;
                using (var file = File.Create(path))
                using (var sw = new StreamWriter(file, Encoding.ASCII))
                {
                    writer.Write(sw);
                }
            }
            catch (Exception e)
            {

                throw e;
            }

        }
    }
}
