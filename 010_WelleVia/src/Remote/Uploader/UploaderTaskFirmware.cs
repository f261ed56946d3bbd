/*
 * Uploads one firmware file into the device's firmware directory and clears the device's errors
 * after connecting, before writing.
 */
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Uploader
{
    class UploaderTaskFirmware : UploaderTask
    {
        public override void Initialize(string path)
        {
            ClearData();
            AddData(@"./firmware/", path);
        }

        protected override void Prepare(GsgUnit unit)
        {
            unit.Device.ClearErrors();
        }
    }
}
