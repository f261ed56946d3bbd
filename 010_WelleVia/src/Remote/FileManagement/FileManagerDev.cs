using System;
using System.Collections.Generic;
using System.Linq;
using WelleVia.Remote.Device.Files;
using WelleVia.Remote.Device.Core;
using WelleVia.Utils.FileHelpers;

namespace WelleVia.Remote.FileManagement
{
    /// <summary>
    /// File manager for the simulator's file system through the device connection.
    /// </summary>
    public class FileManagerDev : FileManagerAbstract
    {
        private readonly DevFileSystem _devFs;
        /// <summary>
        /// The device is created here once and shared with the device file system.
        /// </summary>
        private readonly IDevice _device = RemoteClassFactory.CreateDevice();

        public FileManagerDev()
        {
            this._devFs = new DevFileSystem(this._device);
            // Progress from device writes is forwarded to ProgressChanged subscribers.
            this._devFs.OnWriteBytes += FireProgressChanged;

            // Device paths use forward slashes and start relative to the device root.
            CurrentDirectory = "./";
        }

        /// <summary>
        /// Set current active directory 
        /// </summary>
        /// <param name="path">Path to new current directory, e.g.,: ./LSLD</param>
        /// <returns></returns>
        public override string SetCurrentDirectory(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                // An empty path leaves the current directory as it is.
                return CurrentDirectory;
            }

            // A name without a slash is taken as a subfolder of the current directory.
            if (path.IndexOf("/") < 0) // If we got only folder, and not full path, then we need to add root dir.
            {
                path = CurrentDirectory + path;
            }

            // A slash is appended before normalizing so the stored directory always ends with one,
            // which lets later names be joined by plain concatenation.
            path = PathSimple.PathNormalize(path + "/"); //in case if path is provided without enging /

            // The path is stored without checking that it exists on the device.
            CurrentDirectory = path;
            return CurrentDirectory;
        }

        /// <summary>
        /// Connect to device
        /// </summary>
        /// <param name="rsrc">Hardware connection entry, eg: GPIB0::5::INSTR</param>
        /// <param name="timeout">Timeout in ms, eg: 3000</param>
        /// <returns>Idn device name</returns>
        public override string Connect(string rsrc, int timeout)
        {
            // A new connection always begins at the device root.
            this.CurrentDirectory = "./";
            // Any existing connection is closed first, which also raises Disconnected.
            this.Disconnect();
            this._device.Connect(rsrc, timeout);
            // Returns the device identification string.
            return this._device.Version.IdnResult;
        }

        /// <summary>
        /// Disconnect from device
        /// </summary>
        public override void Disconnect()
        {
            this._device.Disconnect();
            FireDisconnected();
        }

        /// <summary>
        /// Check if connected to device
        /// </summary>
        /// <returns>True if connected</returns>
        public override bool IsConnected()
        {
            return this._device.IsConnected();
        }

        /// <summary>
        /// List directories and files at specified path
        /// </summary>
        /// <param name="dirPath">Path to folder containing files and dirs</param>
        /// <returns>List containing file items</returns>
        public override List<FileManagerItem> ListItems(string dirPath)
        {
            var list = new List<FileManagerItem>();
            foreach (DevFileItem item in this._devFs.EnumItems(dirPath))
            {
                // An item with no type is listed as a directory, with an empty size.
                bool isDirectory = String.IsNullOrEmpty(item.Type);
                var size = isDirectory ? String.Empty : item.Size.ToString();
                list.Add(new FileManagerItem(isDirectory,
                    size,
                    item.Type,
                    item.FullPath,
                    item.Name));
            }
            return list;
        }

        /// <summary>
        /// Read data from device via command to name
        /// </summary>
        /// <param name="filePath">Full path to file</param>
        /// <returns></returns>
        public override byte[] ReadBytes(string filePath)
        {
            // A 0 to 0 range: reads report no progress steps.
            this.FireProgressInit(0, 0);
            return this._devFs.ReadBytes(filePath);
        }

        /// <summary>
        /// Read data from device via command to name
        /// </summary>
        /// <param name="filePath">Full path to file</param>
        /// <returns></returns>
        public override string ReadString(string filePath)
        {
            FireProgressInit(0, 0);
            return this._devFs.ReadString(filePath);
        }

        /// <summary>
        /// Write data to device via command
        /// </summary>
        /// <param name="filePath">Target path to write to</param>
        /// <param name="content">Bytes to write</param>
        public override void WriteBytes(string filePath, byte[] content)
        {
            FireProgressInit(0, content.Length);
            // The trailing true is passed through to the device file system as given.
            this._devFs.WriteBytes(filePath, content, true);
        }

        /// <summary>
        /// Rename file
        /// </summary>
        /// <param name="oldPath">Full path to source file</param>
        /// <param name="newPath">Full path nto target file</param>
        public override void Rename(string oldPath, string newPath)
        {
            this._devFs.Move(oldPath, newPath);
        }

        /// <summary>
        /// Delete selected file in target device
        /// </summary>
        /// <param name="filePath">Path to file</param>
        public override void Delete(string filePath)
        {
            this._devFs.Delete(filePath);
        }

        /// <summary>
        /// Get free memory in device
        /// </summary>
        /// <returns>Free memory in bytes</returns>
        public override long GetFreeMemoryBytes()
        {
            return this._devFs.MemoryFreeBytes;
        }

        /// <summary>
        /// Cancel state is held by the device file system.
        /// </summary>
        public override void Cancel()
        {
            this._devFs.Cancel();
        }

        public override void ResetCanceled()
        {
            this._devFs.ResetCanceled();
        }

        public override bool IsCancelled()
        {
            return this._devFs.IsCanceled();
        }

    }
}
