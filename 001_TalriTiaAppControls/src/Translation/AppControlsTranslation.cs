using TalriTiaAppUtilities.Translation;

namespace TalriTiaAppControls.Translation
{
    /// <summary>
    /// Wording of the controls in this library: serial port settings, the log window, problem
    /// reports, the shell and the property grid. Each accessor reads the tag spelled like its
    /// method name.
    /// </summary>
    public class AppControlsTranslation : TranslationModule<AppControlsTranslation>
    {
        static AppControlsTranslation()
        {
            DoInitialize("AppControlsTranslation");
        }

        public static string Translate(string tag)
        {
            return DoTranslate(tag);
        }

        public static string ComPortBaudRate() { return Translate("ComPortBaudRate"); }
        public static string ComPortDataBits() { return Translate("ComPortDataBits"); }
        public static string ComPortFlowControl() { return Translate("ComPortFlowControl"); }
        public static string ComPortFlowControlHardware() { return Translate("ComPortFlowControlHardware"); }
        public static string ComPortFlowControlHardwareAndSoftware() { return Translate("ComPortFlowControlHardwareAndSoftware"); }
        public static string ComPortFlowControlNone() { return Translate("ComPortFlowControlNone"); }
        public static string ComPortFlowControlSoftware() { return Translate("ComPortFlowControlSoftware"); }
        public static string ComPortNotConnectedMark() { return Translate("ComPortNotConnectedMark"); }
        public static string ComPortParity() { return Translate("ComPortParity"); }
        public static string ComPortParityEven() { return Translate("ComPortParityEven"); }
        public static string ComPortParityMark() { return Translate("ComPortParityMark"); }
        public static string ComPortParityNone() { return Translate("ComPortParityNone"); }
        public static string ComPortParityOdd() { return Translate("ComPortParityOdd"); }
        public static string ComPortParitySpace() { return Translate("ComPortParitySpace"); }
        public static string ComPortStopBits() { return Translate("ComPortStopBits"); }
        public static string PleaseSelectSerialPort() { return Translate("PleaseSelectSerialPort"); }
        public static string SaveProblemReport() { return Translate("SaveProblemReport"); }
        /// <summary>
        /// Used with string.Format: {0} is the command name typed.
        /// </summary>
        public static string ShellUnknownCommand() { return Translate("ShellUnknownCommand"); }
        public static string TitleLog() { return Translate("TitleLog"); }
        public static string ViewSortedByProps() { return Translate("ViewSortedByProps"); }
        public static string ZipArchive() { return Translate("ZipArchive"); }
    }
}
