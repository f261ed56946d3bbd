using System;
using System.Xml.Serialization;

namespace WelleVia.Remote.Receiver
{
    /// <summary>
    /// Configuration for receiver cold restart controller.
    /// </summary>
    public class ReceiverColdRestartConfig : ICloneable
    {
        /// <summary>
        /// Values are stored in XML under the names given here.
        /// </summary>
        public enum ColdStartMethodType
        {
            /// <summary>
            /// Cold start using script that is interpreted using ReceiverScriptExecutor
            /// </summary>
            [XmlEnum(Name = "Script")]
            Script,

            /// <summary>
            /// Cold start using external executable plugin as obnevel replay
            /// </summary>
            [XmlEnum(Name = "Executable")]
            Executable,

            /// <summary>
            /// Manual cold restart
            /// </summary>
            [XmlEnum(Name = "Manual")]
            Manual
        }

        /// <summary>
        /// Line ending appended to each script command sent to the receiver.
        /// </summary>
        public enum LineTerminationMode
        {
            [XmlEnum(Name = "CRLF")]
            CrLf,

            [XmlEnum(Name = "LF")]
            Lf,

            [XmlEnum(Name = "CR")]
            Cr
        }

        /// <summary>
        /// Method for cold starting
        /// </summary>
        [XmlElement(ElementName = "ColdStartMethod")]
        public ColdStartMethodType ColdStartMethod;

        /// <summary>
        /// Com port dedicated for receiver cold start requests
        /// </summary>
        [XmlElement(ElementName = "DedicatedColdStartPort")]
        public string DedicatedColdStartPort;

        /// <summary>
        /// Receiver control script for controlling receiver reset without obnevel replay tool
        /// </summary>
        [XmlElement(ElementName = "ReceiverScript")]
        public string ReceiverScript;

        /// <summary>
        /// Mode to translate line termination when sending commands to receiver
        /// </summary>
        [XmlElement(ElementName = "LineTermination")]
        public LineTerminationMode LineTermination;

        /// <summary>
        /// Path to Obnevel replay executable file
        /// </summary>
        [XmlElement(ElementName = "ColdStartExecutable")]
        public string ColdStartExecutable;

        /// <summary>
        /// Options to invoke cold start executable
        /// </summary>
        [XmlElement(ElementName = "ExtExecutableStartOptions")]
        public ExternalExecutableColdStarter.Options ExtExecutableStartOptions;

        /// <summary>
        /// A dedicated port is used only with the Script method; otherwise null is returned.
        /// </summary>
        public string GetDedicatedColdStartPortIfApplicable()
        {
            if (ColdStartMethod != ColdStartMethodType.Script || string.IsNullOrEmpty(this.DedicatedColdStartPort))
            {
                return null;
            }
            return this.DedicatedColdStartPort;
        }

        public IReceiverColdRestartPlugin CreateColdRestarter()
        {
            // Manual restart returns null, so callers must handle a missing restarter.
            if (ColdStartMethod == ColdStartMethodType.Manual)
            {
                return null;
            }
            
            if (ColdStartMethod == ColdStartMethodType.Script)
            {
                var commands = ReceiverScriptParser.Parse(this.ReceiverScript);
                string lineTerm;
                switch (this.LineTermination)
                {
                    case LineTerminationMode.Lf:
                        lineTerm = "\n";
                        break;

                    case LineTerminationMode.Cr:
                        lineTerm = "\r";
                        break;

                    // CRLF and any unknown value fall back to "\r\n".
                    default:
                        lineTerm = "\r\n";
                        break;
                }

                var instance = new ScriptableColdResetter(commands, lineTerm);
                return instance;
            }

            // The Executable method and any value not handled above use the external program.
            return new ExternalExecutableColdStarter(this.ColdStartExecutable, this.ExtExecutableStartOptions);
        }

        public ReceiverColdRestartConfig Clone()
        {
            // All fields are value types or strings, so this copy shares nothing that can change.
            return new ReceiverColdRestartConfig
            {
                ColdStartMethod = ColdStartMethod,
                DedicatedColdStartPort = DedicatedColdStartPort,
                ReceiverScript = ReceiverScript,
                LineTermination = LineTermination,
                ColdStartExecutable = ColdStartExecutable,
                ExtExecutableStartOptions = ExtExecutableStartOptions
            };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
