using System;
using TalriTiaAppControls.Utils;
using Xunit;

namespace GsgStudio.Tests.TalriTiaAppControls
{
    public class MsgBoxTests
    {
        private class RawDeviceException : Exception
        {
            public RawDeviceException() : base("VI_ERROR_TMO") { }
        }

        [Fact]
        public void CombineExceptionWithDescriptionJoinsDescriptionAndConvertedMessages()
        {
            MsgBox.AddExceptionConverter(e => e is RawDeviceException ? new Exception("Device timed out") : null);
            var error = new Exception("Upload failed", new RawDeviceException());

            Assert.Equal("Failed: Upload failed: Device timed out",
                MsgBox.CombineExceptionWithDescription(error, "Failed", true));
            Assert.Equal("Upload failed" + Environment.NewLine + "Device timed out",
                MsgBox.CombineExceptionWithDescription(error));
        }
    }
}
