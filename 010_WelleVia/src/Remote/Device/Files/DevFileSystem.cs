/*
 * Presents the unit's storage as named directories and files over a device file driver from the
 * factory. It lists directories and files, reads, writes, moves, copies and deletes, and relays
 * the driver's write-progress callbacks. Listing changes the driver's current directory and
 * records used and free memory from the catalog reply as a side effect. Writes by default require
 * the device's current directory to be the one assigned to the file's type.
 */
using TalriTiaNiVisa;
using WelleVia.Exceptions;
using WelleVia.Remote.FileManagement;
using WelleVia.Translation;
using WelleVia.Utils.FileHelpers;
using System;
using System.Collections.Generic;
using System.IO;

namespace WelleVia.Remote.Device.Files
{
    public class DevFileSystem
    {
        /// <summary>
        /// Every operation is delegated to this driver, and its write-progress event is hooked in
        /// the constructor.
        /// </summary>
        private readonly DevFileDriver _driver;

        /// <summary>
        /// Updated only when EnumFiles parses a catalog reply; it stays at zero until a listing
        /// succeeds.
        /// </summary>
        public long MemoryUsedBytes { get; private set; }
        public long MemoryFreeBytes { get; private set; }

        public delegate void WriteBytesEventHandler(uint bytes);
        public event WriteBytesEventHandler OnWriteBytes;

        public DevFileSystem(Core.IDevice device)
        {
            _driver = RemoteClassFactory.CreateDeviceFileDriver(device);
            _driver.OnWriteBytes += FireWriteBytesEvent;
        }

        /// <summary>
        /// Directory entries come first and file entries follow.
        /// </summary>
        public List<DevFileItem> EnumItems(string directoryPath)
        {
            _driver.GetCurrDir(false); // For correct recursively EnumFiles(),
            // because after changing it the subdir becomes the first in _driver.ListCatalog()'s answer.

            var result = EnumDirectories(directoryPath);
            result.AddRange(EnumFiles(directoryPath));

            return result;
        }

        /// <summary>
        /// Splits the path into directory and file name before delegating to the driver.
        /// </summary>
        public string ReadString(string path)
        {
            string dir = PathSimple.GetDirName(path);
            string name = Path.GetFileName(path);

            return _driver.ReadString(dir, name);
        }
        public string ReadString(string dir, string fileName)
        {
            return _driver.ReadString(dir, fileName);
        }

        public byte[] ReadBytes(string path)
        {
            string dir = PathSimple.GetDirName(path);
            string name = Path.GetFileName(path);

            return _driver.ReadBytes(dir, name);
        }

        /// <summary>
        /// The target directory passed to the driver is the type string from
        /// SupportedFileTypes.PathToType, not the directory in the path. Unless checking is turned
        /// off, the write is refused with FileOperationException when the current device directory
        /// does not match that type's directory.
        /// </summary>
        public void WriteBytes(string path, byte[] data, bool checkDirForFileType = true)
        {
            if (checkDirForFileType && !CheckIfCurrentDirIsSuitable(path))
                throw FileOperationException.CreateCurrentDirIsNotSuitableForGivenFileTypeError(path, null);

            string fileDir = SupportedFileTypes.PathToType(path);
            string fileName = Path.GetFileName(path);

            _driver.WriteBytes(fileDir, fileName, data);
        }

        /// <summary>
        /// Only the file name of the destination is used, so the file is renamed inside the source
        /// directory.
        /// </summary>
        public void Move(string pathSrc, string pathDst)
        {
            string dirSrc = PathSimple.GetDirName(pathSrc);
            string nameSrc = Path.GetFileName(pathSrc);
            string nameDst = Path.GetFileName(pathDst);

            _driver.Move(dirSrc, nameSrc, nameDst);
        }

        /// <summary>
        /// As with Move, the copy goes into the source directory under the destination's file name.
        /// </summary>
        public void Copy(string pathSrc, string pathDst)
        {
            string dirSrc = PathSimple.GetDirName(pathSrc);
            string nameSrc = Path.GetFileName(pathSrc);
            string nameDst = Path.GetFileName(pathDst);

            _driver.Copy(dirSrc, nameSrc, nameDst);
        }

        public void Delete(string path)
        {
            string dir = PathSimple.GetDirName(path);
            string name = Path.GetFileName(path);

            _driver.Delete(dir, name);
        }
        public void Delete(string dir, string fileName)
        {
            _driver.Delete(dir, fileName);
        }

        public void Cancel()
        {
            _driver.Cancel();
        }

        public void ResetCanceled()
        {
            _driver.ResetCanceled();
        }

        public bool IsCanceled()
        {
            return _driver.IsCanceled();
        }

        /// <summary>
        /// Forwards the driver's byte count to subscribers; when none are attached, nothing
        /// happens.
        /// </summary>
        private void FireWriteBytesEvent(uint bytes)
        {
            if (OnWriteBytes != null)
                OnWriteBytes(bytes);
        }

        /// <summary>
        /// Each root directory listed by SupportedFileTypes is added only if AddDirectory can
        /// actually enter it on the device.
        /// </summary>
        private List<DevFileItem> EnumRootDirectories()
        {
            var result = new List<DevFileItem>();

            foreach (string i in SupportedFileTypes.RootDirs)
                AddDirectory(i, result);

            return result;
        }

        /// <summary>
        /// At the root "./", the known root directories are listed. Anywhere else the list holds
        /// only a ".." entry whose path is the normalized parent.
        /// </summary>
        private List<DevFileItem> EnumDirectories(string directoryPath)
        {
            if ("./" == directoryPath)
                return EnumRootDirectories();

            string dir = PathSimple.PathNormalize(directoryPath + "..");
            return new List<DevFileItem> { new DevFileItem(dir, "..") };
        }

        private IEnumerable<DevFileItem> EnumFiles(string directoryPath)
        {
            var result = new List<DevFileItem>();

            // The catalog is read and the driver is then left in this directory, which is why
            // EnumItems first refreshes the current directory.
            string dir = PathSimple.GetDirName(directoryPath);

            string answerStr = _driver.ListCatalog(dir);
            _driver.SetCurrDir(dir);

            string[] parts = answerStr.Split(',');

            // The first two fields are used and free memory. After them come groups of three,
            // whose first field is the name; the name is appended to directoryPath to form the
            // item path.
            if (parts.Length < 2)
                return result;

            MemoryUsedBytes = long.Parse(parts[0]);
            MemoryFreeBytes = long.Parse(parts[1]);

            for (int i = 2; i < parts.Length; i += 3)
            {
                result.Add(
                    new DevFileItem(directoryPath + parts[i], parts[i], parts[i + 1], parts[i + 2])
                );
            }

            return result;
        }

        /// <summary>
        /// With check on, the method switches into the directory, reads back where it landed and
        /// switches back. If the device did not land in dirName, the device errors are cleared and
        /// nothing is added, and any exception also skips the entry.
        /// </summary>
        private void AddDirectory(string dirPath, ICollection<DevFileItem> list, bool check = true)
        {
            string dirName = PathSimple.GetDirName(dirPath);

            if (check)
            {
                // Trying to access non existent subfolders throws exceptions,
                // so it's impossible to set ErrorCheckingEnabled permanently :(
                try
                {
                    string currDir = _driver.GetCurrDir(false);
                    _driver.SetCurrDir(dirName);
                    string dir = _driver.GetCurrDir(false);
                    _driver.SetCurrDir(currDir);

                    if (!dirName.Equals(dir))
                    {
                        _driver.ClearErrors();
                        return;
                    }
                }
                catch
                {
                    return;
                }
            }

            list.Add(new DevFileItem(dirPath, dirName));
        }

        /// <summary>
        /// Trims the path, then adds a leading "./" and a trailing "/" when they are missing, so
        /// "RAW" becomes "./RAW/". Strings shorter than two characters are returned after trimming
        /// only.
        /// </summary>
        private static string NormalizeDevPath(string path)
        {
            string res = path.Trim();

            if (res.Length < 2)
                return res;

            if (res.Substring(0, 2) != "./")
                res = "./" + res;

            if (res[res.Length - 1] != '/')
                res += '/';

            return res;
        }

        /// <summary>
        /// True only when the file's type has a directory in TypeToDir and the normalized current
        /// directory equals it exactly.
        /// </summary>
        private bool CheckIfCurrentDirIsSuitable(string path)
        {
            string fileDir = SupportedFileTypes.PathToType(path);
            string currDir = NormalizeDevPath(_driver.GetCurrDir(true));

            return ( SupportedFileTypes.TypeToDir.ContainsKey(fileDir) &&
                     currDir == SupportedFileTypes.TypeToDir[fileDir] );
        }
    }
}
