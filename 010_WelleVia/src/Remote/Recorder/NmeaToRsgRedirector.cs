/*
 * Drives a GSG unit at a VISA address with position and velocity given by the caller. Connect
 * creates the unit, connects and starts its scenario; Send and Disconnect use that unit, so they
 * only work after Connect. Each Send builds both commands into one string and writes it in a
 * single call.
 */
using TalriTiaAppUtilities.Converters;
using TortaNia.BaseTypes;
using TalriTiaNiVisa;
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Recorder
{
    public class NmeaToRsgRedirector
    {
        private GsgUnit gsgUnit;
        private readonly string deviceVisaAddress;

        public NmeaToRsgRedirector(string deviceVisaAddress)
        {
            this.deviceVisaAddress = deviceVisaAddress;
        }

        public void Connect(int timeout)
        {
            gsgUnit = new GsgUnit(deviceVisaAddress);
            gsgUnit.Connect(timeout);
            gsgUnit.StartScenario();
        }

        public void Disconnect()
        {
            gsgUnit.Disconnect();
        }

        public void Send(GisGeoPoint position, double? speedOverGround, double? heading)
        {
            string content = "";

            // Each command ends with ";", so position and velocity can be concatenated into one
            // write.
            if (position != null)
                content += string.Format("SOUR:SCEN:POSITION IMM,{0},{1},{2};", DblConverter.ToString(position.Latitude), DblConverter.ToString(position.Longitude), DblConverter.ToString(position.Altitude));

            // Velocity is sent only when both speed and heading are given; if neither this nor the
            // position applies, an empty string is still written.
            if (speedOverGround != null && heading != null)
                content += string.Format("SOUR:SCEN:VELOCITY IMM,{0},{1};", DblConverter.ToString(speedOverGround.Value), DblConverter.ToString(heading.Value));

            gsgUnit.WriteCommand(content);
        }
    }
}
