/*
 * Emulates the device file system on local disk under EmulatorParams.DevFsRoot, mapping each
 * device directory to a subdirectory and each driver operation to a System.IO call. WriteBytes
 * deletes any existing file, then writes in small chunks with progress events and a short pause,
 * stopping early on cancel. ListCatalog builds a comma-separated string from the files it finds.
 * IsHealthy always reports true and ClearErrors does nothing.
 */
using System;
using System.IO;

using WelleVia.Remote.Device.Core;
using System.Threading;

namespace WelleVia.Remote.Device.Files
{
    class DevFileDriverEmul : DevFileDriver
    {
        private string _currDir;

        public override void SetCurrDir(String dirName)
        {
            // The value is only remembered for GetCurrDir; paths are always built from the dirName
            // argument.
            _currDir = dirName;
        }
        public override string GetCurrDir(bool returnLastSet = false)
        {
            return _currDir;
        }

        public override string ReadString(String dirName, String fileName)
        {
            var res = File.ReadAllText(GetPath(dirName, fileName));
            return res;
        }

        public override byte[] ReadBytes(String dirName, String fileName)
        {
            var res = File.ReadAllBytes(GetPath(dirName, fileName));
            return res;
        }

        public override void WriteBytes(string type, String fileName, byte[] data)
        {
            CheckFileType(type);

            var path = GetPath(FileTypeToDirName(type), fileName);
            // Removed first because the stream opens in Append mode and would otherwise extend the
            // old contents.
            if (File.Exists(path))
                File.Delete(path);

            using (Stream s = new FileStream(path, FileMode.Append))
            {
                var written = 0;
                // Cancellation stops between chunks, leaving a partial file on disk.
                while (written < data.Length && IsNotCanceled())
                {
                    var rest = data.Length - written;
                    // Chunks are at most 1024 bytes: 2500 bytes are written as 1024, 1024 and 452,
                    // firing progress 1024, 2048 and 2500.
                    var size = rest > 1024 ? 1024 : rest;
                    s.Write(data, written, size);
                    written += size;
                    FireWriteBytesEvent((uint)written);
                    // A 2 ms pause per chunk means a 1 MiB file takes at least about 2 seconds.
                    Thread.Sleep(2);
                }
            }
        }
        public override void Copy(string dirName, String srcFileName, String dstFileName)
        {
            var srcPath = GetPath(dirName, srcFileName);
            var dstPath = GetPath(dirName, dstFileName);
            File.Copy(srcPath, dstPath);
        }
        public override void Move(string dirName, String srcFileName, String dstFileName)
        {
            var srcPath = GetPath(dirName, srcFileName);
            var dstPath = GetPath(dirName, dstFileName);
            File.Move(srcPath, dstPath);
        }

        public override void Delete(string dirName, String fileName)
        {
            File.Delete(GetPath(dirName, fileName));
        }

        public override String ListCatalog(String dirName)
        {
            var catStr = GetPath(dirName, String.Empty);
            // A fixed header is followed by one name, type tag and length triple per file, e.g. a
            // 10-byte a.txt adds ",a.txt,ASCii,10".
            var res = "1000,20000000";
            foreach (var s in Directory.GetFiles(catStr))
            {
                var file = new FileInfo(s);
                res += "," + file.Name;
                res += ",ASCii";
                res += "," + file.Length;
            }
            return res;
        }

        public override bool IsHealthy()
        {
            return true;
        }

        /// <summary>
        /// Matches by lowercase prefix in the order listed, so "Ephemeris" maps to navigationData.
        /// Both trajectory prefixes and "tle" share one directory, and an unknown type throws
        /// FormatException.
        /// </summary>
        static String FileTypeToDirName(String fileType)
        {
            fileType = fileType.ToLower();
            if (fileType.StartsWith("firm"))
                return "firmware";
            if (fileType.StartsWith("scen"))
                return "scenarios";
            if (fileType.StartsWith("traj") || fileType.StartsWith("rsgtraj"))
                return "trajectories";
            if (fileType.StartsWith("eve"))
                return "events";
            if (fileType.StartsWith("eph") || fileType.StartsWith("alm"))
                return "navigationData";
            if (fileType.StartsWith("env"))
                return "environmentModels";
            if (fileType.StartsWith("ant"))
                return "antennaModels";
            if (fileType.StartsWith("obs"))
                return "observations";
            if (fileType.StartsWith("cal"))
                return "calibration";
            if (fileType.StartsWith("inx"))
                return "atmosphericData";
            if (fileType.StartsWith("tle"))
                return "trajectories";

            throw new FormatException(String.Format("Can't determine directory for file type '{0}'", fileType));
        }

        static String GetPath(string dirName, string fileName)
        {
            // With an empty fileName, as ListCatalog passes, Path.Combine yields the directory
            // path itself.
            var path = Path.Combine(EmulatorParams.DevFsRoot, dirName, fileName);
            return path;
        }

        public override void ClearErrors()
        {
            
        }
    }
}
