using System.Collections.Generic;
using System.Text;

namespace WelleVia.Remote.FileManagement
{
    /// <summary>
    /// Common file operations and progress and disconnect events shared by the device-side and
    /// PC-side file managers.
    /// </summary>
    public abstract class FileManagerAbstract
    {
        /// <summary>
        /// Cancel the running file operation
        /// </summary>
        public abstract void Cancel();

        /// <summary>
        /// Reset the canceled state
        /// </summary>
        public abstract void ResetCanceled();

        /// <summary>
        /// Check if the file operation has been canceled
        /// </summary>
        /// <returns>True if canceled</returns>
        public abstract bool IsCancelled();

        /// <summary>
        /// Delete selected file in target device
        /// </summary>
        /// <param name="path">Path to file</param>
        public abstract void Delete(string path);

        /// <summary>
        /// Read text file contents from device via command to name
        /// </summary>
        /// <param name="path">Full path to file</param>
        /// <returns></returns>
        public abstract string ReadString(string path);

        /// <summary>
        /// Read data from device via command to name
        /// </summary>
        /// <param name="path">Full path to file</param>
        /// <returns></returns>
        public abstract byte[] ReadBytes(string path);
        /// <summary>
        /// Rename file
        /// </summary>
        /// <param name="oldPath">Full path to source file</param>
        /// <param name="newPath">Full path nto target file</param>
        public abstract void Rename(string oldPath, string newPath);

        /// <summary>
        /// Connect to device
        /// </summary>
        /// <param name="rsrc">Hardware connection entry, eg: GPIB0::5::INSTR</param>
        /// <param name="timeout">Timeout in ms, eg: 3000</param>
        /// <returns>Idn device name</returns>
        public abstract string Connect(string rsrc, int timeout);

        /// <summary>
        /// Disconnect from device
        /// </summary>
        public abstract void Disconnect();

        /// <summary>
        /// Check if connected to device
        /// </summary>
        /// <returns>True if connected</returns>
        public abstract bool IsConnected();

        /// <summary>
        /// List directories and files at specified path
        /// </summary>
        /// <param name="dirPath">Path to folder containing files and dirs</param>
        /// <returns>List containing file items</returns>
        public abstract List<FileManagerItem> ListItems(string dirPath);

        /// <summary>
        /// Get free memory in device
        /// </summary>
        /// <returns>Free memory in bytes</returns>
        public abstract long GetFreeMemoryBytes();

        /// <summary>
        /// Set now current directory - ignores a wrong one - do not validates
        /// </summary>
        /// <param name="dirPath"></param>
        public abstract string SetCurrentDirectory(string dirPath);

        /// <summary>
        /// Writes the whole byte array to the given path.
        /// </summary>
        public abstract void WriteBytes(string path, byte[] content);

        /// <summary>
        /// Gets an event when initialization of receiver of progress bar occurs, e.g., when GSG file uploading starts.
        /// </summary>
        /// <param name="min">Min value</param>
        /// <param name="max">Max value</param>
        public delegate void ProgressInitEventHandler(int min, int max);

        /// <summary>
        /// Event that will be triggered on file progress progress bar init.
        /// </summary>
        public event ProgressInitEventHandler ProgressInit;

        /// <summary>
        /// Gets an event when progress bar position is changed
        /// </summary>
        /// <param name="value"></param>
        public delegate void ProgressChangedEventHandler(int value);

        /// <summary>
        /// Event that will be triggered during file progress like uploading.
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Raised when the device connection is closed.
        /// </summary>
        public delegate void DisconnectedEventHandler();

        /// <summary>
        /// Event that will be triggered when device got disconnected.
        /// </summary>
        public event DisconnectedEventHandler Disconnected;

        /// <summary>
        /// Current active directory for file manager
        /// </summary>
        protected string CurrentDirectory;

        /// <summary>
        /// Get current directory
        /// </summary>
        /// <returns></returns>
        public virtual string GetCurrentDirectory()
        {
            return CurrentDirectory;
        }

        /// <summary>
        /// Write text to device as UTF-8 bytes
        /// </summary>
        /// <param name="path">Full path to file</param>
        /// <param name="content">Text content</param>
        public virtual void WriteString(string path, string content)
        {
            // UTF-8 gives the byte count, so the progress range matches the bytes written.
            var bytes = Encoding.UTF8.GetBytes(content);
            // Progress is set up before the write so change events fall inside the range.
            FireProgressInit(0, bytes.Length);
            WriteBytes(path, bytes);
        }
        /// <summary>
        /// Triggers the ProgressInit event
        /// </summary>
        protected virtual void FireProgressInit(int min, int max)
        {
            // The null check skips the event when nothing is subscribed.
            if (ProgressInit != null)
            {
                ProgressInit(min, max);
            }
        }

        /// <summary>
        /// Triggers the ProgressChanged event
        /// </summary>
        protected virtual void FireProgressChanged(uint value)
        {
            if (ProgressChanged != null)
            {
                // Values above int.MaxValue become negative after this cast.
                ProgressChanged((int) value);
            }
        }

        /// <summary>
        /// Triggers the disconnected event
        /// </summary>
        protected virtual void FireDisconnected()
        {
            if (Disconnected != null)
            {
                Disconnected();
            }
        }
    }
}
