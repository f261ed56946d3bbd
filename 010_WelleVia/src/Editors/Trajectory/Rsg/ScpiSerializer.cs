/*
 * Turns an RSG trajectory command into a SCPI sentence, the reverse of ScpiDeserializer, working
 * as a visitor over the command types. After a command accepts this visitor, the result is read
 * from SentenceValue. KeepGoingCommand yields null. Every other type yields a header from the
 * command type in the chosen output style, followed by the time in seconds and each value
 * formatted to its description's precision. With ConvertTimeToImmediate set, IMM takes the time's
 * place. Only the last sentence built is kept, so it must be read before the next command is
 * visited.
 */
using TalriTiaAppUtilities.Converters;
using TalriTiaAppUtilities.Units;
using TortaNia.Protocols.Scpi;
using System;
using System.Collections.Generic;

namespace WelleVia.Editors.Trajectory.Rsg
{
    public class ScpiSerializer : IRsgCommandVisitor
    {
        public ScpiSerializer(HeaderFormat.OutputStyle headerFormatOutputStyle)
        {
            this.headerFormatOutputStyle = headerFormatOutputStyle;
            ConvertTimeToImmediate = false;
        }

        private Sentence sentence;
        /// <summary>
        /// The constructor always overwrites this initializer, so the style passed to the
        /// constructor is the one that takes effect.
        /// </summary>
        private HeaderFormat.OutputStyle headerFormatOutputStyle = HeaderFormat.OutputStyle.LongLower;

        public Sentence SentenceValue
        {
            get { return sentence; }
        }

        public bool ConvertTimeToImmediate
        {
            get; set;
        }

        private void DissolveCommand(RsgCommand cmd)
        {
            // ArgumentsFormat needs at least as many entries as there are values, because both are
            // indexed by i.
            string[] values = new string[cmd.ArgumentsValue.Count];
            for (int i = 0; i < cmd.ArgumentsValue.Count; i++)
            {
                values[i] = DoubleToString(cmd.ArgumentsValue[i], cmd.CommandType.ArgumentsFormat[i].ValueDesc);
            }
            SetSentence(cmd.CommandType.HeaderFormat, cmd.Time, values);
        }

        public void Visit(KeepGoingCommand cmd)
        {
            // A null sentence means this command has no SCPI form, so callers reading
            // SentenceValue must check for null.
            sentence = null;
        }

        public void Visit(SpeedCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(PositionCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(EcefPositionCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(HeadingCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(RateHeadingCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(VSpeedCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(VelocityCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(EnuVelocityCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(EcefVelocityCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(AccelerationCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(VAccelCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(EnuAccelCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(EcefAccelCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(PryAttitudeCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(DPryAttitudeCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(PryRateCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(DPryRateCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(TurningRadiusCommand cmd)
        {
            DissolveCommand(cmd);
        }

        public void Visit(KeplerOrbitCommand cmd)
        {
            DissolveCommand(cmd);
        }

        private static string TimeToString(TimeSpan time)
        {
            // The time is sent as total seconds; for example, 1 min 30.5 s becomes 90.5.
            return DblConverter.ToString(time.TotalSeconds);
        }

        private void SetSentence(HeaderFormat headerFormat, TimeSpan time, params string[] argumentStrings)
        {
            var hdr = new SentenceHeader(headerFormat.ToString(headerFormatOutputStyle));

            List<string> arguments = new List<string>();
            // IMM occupies the time slot, so the value arguments keep the same positions as in a
            // timed command.
            if (ConvertTimeToImmediate)
            {
                arguments.Add("IMM");
            }
            else
            {
                arguments.Add(TimeToString(time));
            }
            foreach (var argString in argumentStrings)
            {
                arguments.Add(argString);
            }

            var argsList = new SentenceArguments(arguments);

            sentence = new Sentence(hdr, argsList);
        }

        private string DoubleToString(double value, ValueDescription desc)
        {
            // The number of decimals comes from each argument's value description.
            return DblConverter.ToString(value, desc.Precision, false);
        }
    }
}
