/*
 * Holds a set of files keyed by device path and writes them to a device over a connection. A
 * subclass fills the set in Initialize through AddData. Upload then connects, lets the subclass
 * Prepare the device, compares free memory with the total size and writes every file, raising
 * UploadBegin, ProgressChanged or NotEnoughFreeSpace along the way. The active device file system
 * is kept in a field so Cancel can stop writing while Upload runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WelleVia.Remote.Device.Core;
using WelleVia.Remote.Device.Files;

namespace WelleVia.Remote.Uploader
{
    public abstract class UploaderTask
    {
        public delegate void NotEnoughFreeSpaceEventHandler(string rsrc, Int64 neededSpace, Int64 availableSpace);
        public delegate void ProgressChangedEventHandler(string rsrc, int value);
        public delegate void UploadBeginEventHandler(string rsrc, string idn);

        public event UploadBeginEventHandler UploadBegin;
        public event ProgressChangedEventHandler ProgressChanged;
        public event NotEnoughFreeSpaceEventHandler NotEnoughFreeSpace;

        /// <summary>
        /// Maps device path to file contents; keys are directory plus file name, so adding the same
        /// name twice to one directory throws.
        /// </summary>
        readonly Dictionary<string, byte[]> _data = new Dictionary<string, byte[]>();

        /// <summary>
        /// Running sum of every buffer length passed to AddData on this instance.
        /// </summary>
        long _totalFilesSize = 0;

        /// <summary>
        /// Bytes of the files fully written so far in the current upload, used as the base for
        /// progress.
        /// </summary>
        int _uploadedBytesMarker = 0;
        DevFileSystem _devFs;

        string _rsrc;

        public abstract void Initialize(string path);

        /// <summary>
        /// Запись файлов на устройство rsrc
        /// </summary>
        /// <param name="rsrc">Сетевой адрес</param>
        /// <param name="timeout">Таймаут на установление соединения</param>
        public void Upload(string rsrc, int timeout)
        {
            GsgUnit unit = new GsgUnit(rsrc);

            try
            {
                // Stored so that progress events can name the resource.
                _rsrc = rsrc;
                unit.Connect(timeout);
                this.Prepare(unit);

                _devFs = new DevFileSystem(unit.Device);
                _devFs.EnumItems("./");


                // The space needed must be strictly less than the free bytes; equal sizes count as
                // not enough.
                if (_devFs.MemoryFreeBytes > this.GetTotalFilesSize())
                {
                    if (this.UploadBegin!=null)
                        this.UploadBegin(rsrc, unit.Device.Version.IdnResult);

                    this.UploadWrite(unit.Device);

                    // After a cancel some files may be missing, so nothing that rests on them runs.
                    if (!_devFs.IsCanceled())
                        this.OnUploadEnd(unit);
                }
                else
                    this.NotEnoughFreeSpace(rsrc, this.GetTotalFilesSize(), _devFs.MemoryFreeBytes);
            }
            finally
            {
                // Clearing these fields ends the window in which Cancel reaches this upload.
                unit.Disconnect();
                _rsrc = null;
                _devFs = null;
            }
        }

        public void Cancel()
        {
            if (_devFs != null)
                _devFs.Cancel();
        }

        protected virtual void OnWriteBytes(uint bytes)
        {
            // The total is recomputed from the held buffers on each call.
            int totalBytes = (from buffer in _data select buffer.Value.Length).Sum();

            int dataUploaded = _uploadedBytesMarker + (int)bytes;
            // Multiplying by 100L keeps the product in long. With files of 1000 and 3000 bytes and
            // 1000 bytes of the second written, this gives (1000 + 1000) * 100 / 4000 = 50.
            long progress = (dataUploaded * 100L) / totalBytes;

            if (ProgressChanged != null) ProgressChanged(_rsrc, (int)progress);
        }

        protected virtual void ClearData()
        {
            _data.Clear();
        }

        protected void AddData(string devDirPath, string pcFilePath)
        {
            var buffer = File.ReadAllBytes(pcFilePath);
            // The device file keeps the local file's name.
            AddData(devDirPath, Path.GetFileName(pcFilePath), buffer);
        }

        protected void AddData(string devDirPath, string devFileName, byte[] buffer)
        {
            var devFilePath = devDirPath + devFileName;
            _data.Add(devFilePath, buffer);
            _totalFilesSize += buffer.Length;
        }

        public List<String> GetFiles()
        {
            List<String> res = new List<string>();
            foreach (string key in _data.Keys)
            {
                res.Add(key);
            }
            return res;
        }        

        public Int64 GetTotalFilesSize()
        {
            return _totalFilesSize;
        }

        void UploadWrite(IDevice device)
        {
            // Replaces the file system used for the space check, so Cancel now targets this one.
            _devFs = new DevFileSystem(device);
            _devFs.OnWriteBytes += new DevFileSystem.WriteBytesEventHandler(OnWriteBytes);

            _uploadedBytesMarker = 0;
            foreach (var buffer in this._data)
            {
                // Checked before each file, so no further file starts after a cancel.
                if (_devFs.IsCanceled())
                    return;

                _devFs.WriteBytes(buffer.Key, buffer.Value, false);
                // Advanced only after a whole file, so OnWriteBytes adds the reported count to it.
                _uploadedBytesMarker += buffer.Value.Length;
            }
        }

        /// <summary>
        /// Hook that runs after connecting and before the space check; the default does nothing.
        /// </summary>
        protected virtual void Prepare(GsgUnit unit)
        {
        }

        protected virtual void OnUploadEnd(GsgUnit unit)
        {
        }
    }
}
