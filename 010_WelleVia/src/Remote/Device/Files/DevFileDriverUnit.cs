/*
 * Carries out device file operations by sending SCPI-style MMEM and SOUR:FIL commands through an
 * IDevice. Directory, copy, move, delete and catalog calls catch any exception and hand it to
 * ErrorsChecker.CheckSystErr instead of rethrowing, with queries falling back to empty or cached
 * values. ReadBytes and WriteBytes raise the device timeout to 5000 for the transfer and restore
 * it afterwards. ReadBytes reads a length-prefixed block through a direct read/write object that
 * holds the unit lock. WriteBytes announces type, name, length and checksum, then streams
 * datagrams sized by the reported firmware version, firing progress events and stopping on cancel.
 */
using System;
using System.Collections.Generic;
using System.Text;

using WelleVia.Remote.Device.Core;
using WelleVia.Remote.Utils;

namespace WelleVia.Remote.Device.Files
{
    class DevFileDriverUnit : DevFileDriver
    {
        private readonly IDevice _device;

        // Re-pay CDIR command, to avoid excess delay. Takes from old drivers implementation.
        private String currDir = String.Empty;

        public DevFileDriverUnit(IDevice device)
        {
            _device = device;
        }

        public override void SetCurrDir(String dirName)
        {
            try
            {
                _device.WriteString("MMEM:CDIR "+dirName);
                // The cache is updated only after the command is sent without an exception.
                currDir = dirName;
            }
            catch (Exception)
            {
                ErrorsChecker.CheckSystErr(_device, this);
            }
        }

        public override String GetCurrDir(bool returnLastSet = false)
        {
            // Returns the cached name without a device round trip.
            if (returnLastSet)
                return currDir;

            try
            {
                var res = _device.QueryString("MMEM:CDIR?", false);
                return res;
            }
            catch (Exception)
            {
                ErrorsChecker.CheckSystErr(_device, this);
                // On failure, falls back to the last directory set through this driver.
                return currDir;
            }
        }

        public override String ReadString(String dirName, String fileName)
        {
            var data = ReadBytes(dirName, fileName);
            // ASCII decoding turns any byte above 0x7F into '?'.
            return Encoding.ASCII.GetString(data);
        }

        public override byte[] ReadBytes(String dirName, String fileName)
        {
            var currentDir = GetCurrDir(false);
            // The directory is changed only when needed and is restored in finally.
            if (currentDir != dirName)
                SetCurrDir(dirName);

            // If we intend to read it, there should not be SMCL errors on and after this point, so
            // it's safe to run re-reading attempts without clearing errors off.
            var timeout = _device.GetTimeout();
            _device.SetTimeout(5000);
            try
            {
                using (var rw = _device.GetDirectReadWrite())
                {
                    rw.WriteString("MMEMory:DATA? " + fileName);

                    byte[] data = new byte[0];
                    // Getting file datagram size.
                    var dgSizeStr = Encoding.ASCII.GetString(rw.ReadBytes(10));
                    // The reply starts with a 10-byte block header, "#8" plus eight length digits;
                    // for example, "#800001234" gives 1234 bytes of file data.
                    var binSize = Int32.Parse(dgSizeStr.Substring(2));
                    data = rw.ReadBytes((UInt32)binSize);
                    // Reads and discards 10 more bytes that follow the data.
                    rw.ReadBytes(10);
                    // A cancel requested during the read still consumes the whole reply but
                    // returns an empty array.
                    return IsCanceled() ? new byte[0] : data;
                }
            }
            catch (TalriTiaNiVisa.NiVisaException)
            {
                // The device error queue is checked before the VISA exception propagates.
                Utils.ErrorsChecker.CheckSystErr(_device, this);
                throw;
            }
            finally
            {
                // Timeout and directory are restored even on failure; SetCurrDir handles its own
                // errors.
                _device.SetTimeout(timeout);
                if (currentDir != dirName)
                    SetCurrDir(currentDir);
            }
        }

        public override void WriteBytes(string type, String fileName, byte[] data)
        {
            CheckFileType(type);
            // Empty data sends nothing, which also guarantees the do-while below has data for its
            // first datagram.
            if (data.Length == 0)
                return;

            _device.WriteString("SOUR:FIL:TYP " + type);
            Utils.ErrorsChecker.CheckSystErr(_device, this);
            _device.WriteString("SOUR:FIL:NAM " + fileName);
            Utils.ErrorsChecker.CheckSystErr(_device, this);
            _device.WriteString("SOUR:FIL:LEN " + data.Length);
            Utils.ErrorsChecker.CheckSystErr(_device, this);
            // The checksum is the byte sum negated and truncated to a byte in the default
            // unchecked context, so data plus checksum sums to 0 modulo 256: bytes 0x10 and 0x20
            // sum to 0x30 and give 0xD0.
            _device.WriteString("SOUR:FIL:CHECK " + (byte)(-GetCheckSum(data)));
            Utils.ErrorsChecker.CheckSystErr(_device, this);

            Func<Int32, byte[]> head = size => Encoding.ASCII.GetBytes(String.Format("SOUR:FIL:DATA #8{0:00000000}", size));
            // The header is "SOUR:FIL:DATA #8" plus eight zero-padded digits, so headSize is 24
            // for every datagram.
            var headSize = head(0).Length;
            Int32 maxDgSize;
            if (_device.Version.Version.VersionTotal < 60301)
                maxDgSize = 1336;
            else
                maxDgSize = 3 * 1024;
            Int32 written = 0;
            var towrite = type.StartsWith("firm");

            var timeout = _device.GetTimeout();
            _device.SetTimeout(5000);

            var safeSyncOper = Encoding.ASCII.GetBytes(";*WAI;");

            const Int32 safeBulkVer = 60301;
            // Since version 6.3.1.X expressions inside the loop calculates once per file write request.
            var deviceVersionCharged = _device.Version.Version.VersionTotal >= safeBulkVer;

            try
            {
                do
                {
                    // Outside of this loop the NiVisaSession.WriteBytes() splits data in blocks.
                    // Each block is piped into Session by local-class instances.
                    var maxDataBlockSize = maxDgSize - headSize;
                    if (deviceVersionCharged)
                        maxDataBlockSize -= safeSyncOper.Length;
                    var toWrite = data.Length - written;
                    if (toWrite > maxDataBlockSize)
                        toWrite = maxDataBlockSize;
                    using (var ms = new System.IO.MemoryStream())
                    using (var memWriter = new System.IO.BinaryWriter(ms))
                    {
                        var headStr = head(toWrite);
                        ms.Write(headStr, 0, headStr.Length);
                        ms.Write(data, written, toWrite);
                        if (deviceVersionCharged)
                            ms.Write(safeSyncOper, 0, safeSyncOper.Length);
                        // GetBuffer may return a larger array than the data written, so ms.Length
                        // limits what is sent.
                        _device.WriteBytes(ms.GetBuffer(), ms.Length);
                        written += toWrite;
                    }
                    // Progress reports cumulative bytes, and cancellation is checked only after
                    // each datagram, so a cancel takes effect once the datagram in flight is sent.
                    FireWriteBytesEvent((UInt32)written);
                } while (written < data.Length && IsNotCanceled());
            }
            finally
            {
                _device.SetTimeout(timeout);
            }

            // The final error check is skipped only for firmware types on units reporting a
            // VersionTotal below 60201.
            if (!towrite || _device.Version.Version.VersionTotal >= 60201)
                Utils.ErrorsChecker.CheckSystErr(_device, this);
        }

        public override void Copy(string dirName, String srcFileName, String dstFileName)
        {
            try
            {
                // Argument order is source name, directory, destination name, directory; both
                // files live in the same directory.
                _device.WriteString(String.Format("MMEM:COPY {0},{1},{2},{3}", srcFileName, dirName, dstFileName, dirName));
            }
            catch (Exception)
            {
                ErrorsChecker.CheckSystErr(_device, this);
            }
        }
        public override void Move(string dirName, String srcFileName, String dstFileName)
        {
            try
            {
                _device.WriteString(String.Format("MMEM:MOVE {0},{1},{2},{3}", srcFileName, dirName, dstFileName, dirName));
            }
            catch (Exception)
            {
                ErrorsChecker.CheckSystErr(_device, this);
            }
        }

        public override void Delete(string dirName, String fileName)
        {
            try
            {
                _device.WriteString(String.Format("MMEM:DEL {0},{1}", fileName, dirName));
            }
            catch (Exception)
            {
                ErrorsChecker.CheckSystErr(_device, this);
            }
        }

        public override String ListCatalog(String dirName)
        {
            try
            {
                var res = _device.QueryString("MMEM:CAT? " + dirName, false);
                return res;
            }
            catch (Exception)
            {
                ErrorsChecker.CheckSystErr(_device, this);
                // An empty string signals a failed listing.
                return String.Empty;
            }
        }

        public override bool IsHealthy()
        {
            return _device != null && _device.IsConnected();
        }

        private static Byte GetCheckSum(System.Collections.Generic.IEnumerable<Byte> data)
        {
            // Byte additions wrap, so the result is the sum modulo 256.
            unchecked
            {
                Byte res = 0;
                foreach (var b in data)
                    res += b;
                return res;
            }
        }

        public override void ClearErrors()
        {
            _device.ClearErrors();
        }
    }
}
