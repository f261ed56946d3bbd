/*
 * Data recorder settings: the selected serial port and the serial port settings, both strings that
 * are empty by default.
 */
using WelleVia.Utils.Parameters;

namespace WelleVia.Utils.Settings.Groups
{
    public class AppSettingGroupDataRecorder : AppSettingGroupAbstract
    {
        /// <summary>
        /// Typed as ParamString but built as ConfigParamString, which derives from it and fixes the
        /// '=' separator.
        /// </summary>
        public readonly ParamString SelectedSerialPort;
        public readonly ParamString SerialPortsSettings;

        public AppSettingGroupDataRecorder()
        {
            Add(SelectedSerialPort = new ConfigParamString("SelectedSerialPort", string.Empty));
            Add(SerialPortsSettings = new ConfigParamString("SerialPortsSettings", string.Empty));
        }
    }
}
