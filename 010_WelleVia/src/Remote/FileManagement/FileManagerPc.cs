/*
 * Implements the file manager over the local Windows file system through System.IO, starting in
 * C:\. ListItems builds one list with folders first and files after, and both helpers skip hidden
 * entries and only print errors, so a failed listing returns whatever was gathered. Connection and
 * cancellation members do nothing and report a connected, never-cancelled state.
 */
using System;
using System.Collections.Generic;
using System.IO;

using TalriTiaAppUtilities.ObnevelLog;

using WelleVia.Utils.FileHelpers;

namespace WelleVia.Remote.FileManagement
{
    public class FileManagerPc : FileManagerAbstract
    {
        public FileManagerPc()
        {
            this.CurrentDirectory = @"C:\";
        }

        public override string SetCurrentDirectory(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return this.CurrentDirectory;
            }

            // A bare name with no backslash, such as "Logs", is joined to the current directory;
            // anything containing one is used as given.
            if (path.IndexOf(@"\") < 0) // If we got only folder, and not full path, then we need to add root dir.
            {
                path = Path.Combine(CurrentDirectory, path);
            }
            // Appending a backslash before normalizing gives a trailing separator whether or not
            // the caller supplied one.
            path = PathSimple.PathNormalize(path + "\\"); //in case if path is provided without enging \

            // A folder that does not exist leaves the current directory unchanged, and that
            // unchanged value is returned.
            if (Directory.Exists(path))
            {
                CurrentDirectory = path;
            }

            return this.CurrentDirectory;
        }

        public override List<FileManagerItem> ListItems(string dirPath)
        {

            // Each item's Parameters gets its last-write time in year.month.day hour:minute:second
            // form.
            string dtFormat = "yyyy.MM.dd HH:mm:ss";
            var list = new List<FileManagerItem>();
            GetSubDirs(dirPath, dtFormat, list);
            GetFiles(dirPath, dtFormat, list);
            return list;
        }

        private static void GetSubDirs(string dirPath, string dtFormat, ICollection<FileManagerItem> list)
        {
#pragma warning disable 168
            try
            {
                // A drive root such as C:\ is three characters long and gets no parent entry; a
                // deeper path such as C:\Data\ gets a ".." item pointing at its normalized parent.
                if (dirPath.Length > 3)
                {
                    var upOneFolder = PathSimple.PathNormalize(dirPath + "..");
                    var fi = new DirectoryInfo(upOneFolder);
                    list.Add(new FileManagerItem(true, String.Empty, fi.LastWriteTime.ToString(dtFormat),
                        upOneFolder, ".."));
                }
                foreach (var s in Directory.GetDirectories(dirPath))
                {
                    var di = new DirectoryInfo(s);
                    if ((di.Attributes & FileAttributes.Hidden) > 0)
                    {
                        continue;
                    }
                    list.Add(new FileManagerItem(true, String.Empty, di.LastWriteTime.ToString(dtFormat), s,
                        di.Name));
                }
            }
            catch (Exception ex)
            {
                // On an access or path error the exception is only printed, so the list keeps the
                // folders added before the failure and GetFiles still runs.
                Console.WriteLine(ex.Message);
            }
#pragma warning restore 168
        }

        private static void GetFiles(string dirPath, string dtFormat, ICollection<FileManagerItem> list)
        {
#pragma warning disable 168
            try
            {
                foreach (var s in Directory.GetFiles(dirPath))
                {
                    var fi = new FileInfo(s);
                    if ((fi.Attributes & FileAttributes.Hidden) > 0)
                    {
                        continue;
                    }
                    list.Add(new FileManagerItem(false, fi.Length.ToString(), fi.LastWriteTime.ToString(dtFormat),
                        s, fi.Name));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
#pragma warning restore 168
        }

        public override byte[] ReadBytes(string filePath)
        {
            return File.ReadAllBytes(filePath);
        }

        public override string ReadString(string filePath)
        {
            return File.ReadAllText(filePath);
        }

        public override void WriteBytes(string filePath, byte[] contents)
        {
            // Creates the file or overwrites it; no progress events are raised here, so
            // WriteString yields only its initial ProgressInit.
            File.WriteAllBytes(filePath, contents);
        }

        public override void Rename(string oldPath, string newPath)
        {
            File.Move(oldPath, newPath);
        }

        public override string Connect(string rsrc, int timeout)
        {
            // Local files need no device connection, so no identification string is returned.
            return null;
        }

        public override void Disconnect()
        {
        }

        public override bool IsConnected()
        {
            return true;
        }

        public override void Cancel()
        {
        }

        public override void ResetCanceled()
        {
        }

        public override bool IsCancelled()
        {
            return false;
        }

        public override void Delete(string filePath)
        {
            File.Delete(filePath);
        }

        public override long GetFreeMemoryBytes()
        {
            try
            {
                // Free space is measured on the root of the drive that holds the current
                // directory; any failure is logged and reported as zero bytes.
                var di = new DirectoryInfo(GetCurrentDirectory());
                var driveInfo = new DriveInfo(di.Root.ToString());
                return driveInfo.TotalFreeSpace;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return 0;
            }
        }
    }
}
