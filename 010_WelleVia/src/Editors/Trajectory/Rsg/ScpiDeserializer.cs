/*
 * Fills an RSG trajectory command's time and numeric arguments from one parsed SCPI sentence,
 * working as a visitor over the command types. The KeepGoingCommand overload ignores the sentence.
 * Every other overload goes to FillCommandValues. That method checks the argument count, reads the
 * first argument as time in seconds, and reads the rest in order against the command type's
 * argument format. Parse, range and conversion failures are rethrown as ArgumentException with a
 * message that names the parameter, so callers deal with a single exception type.
 */
using TalriTiaAppUtilities.Converters;
using TalriTiaAppUtilities.Units;
using TortaNia.Protocols.Scpi;
using System;
using System.Globalization;
using System.Linq;

namespace WelleVia.Editors.Trajectory.Rsg
{
    public class ScpiDeserializer : IRsgCommandVisitor
    {
        public ScpiDeserializer(Sentence scpiSentence)
        {
            sentence = scpiSentence;
        }

        private Sentence sentence;

        /// <summary>
        /// The sentence must hold the time followed by one string per ArgumentsFormat entry. For
        /// example, a format with two entries needs three strings: the time at index 0 and the
        /// values at indices 1 and 2. The command's time and arguments are assigned only after
        /// every value has parsed, so a failure partway leaves the command as it was.
        /// </summary>
        private void FillCommandValues(RsgCommand cmd)
        {
            int numberOfArguments = cmd.CommandType.ArgumentsFormat.Count;
            // This runs before any indexing, so a short or long sentence gives a descriptive
            // ArgumentException instead of an index error.
            CheckArgumentsCount(cmd.CommandType);
            TimeSpan timeToExec = ParseTime(sentence.Arguments.Arguments[0]);
            double[] argValues = new double[numberOfArguments];
            for (int i = 0; i < numberOfArguments; i++)
            {
                // The offset is one because index 0 holds the time.
                string argumentString = sentence.Arguments.Arguments[i + 1];
                ArgumentDescription argumentDesc = cmd.CommandType.ArgumentsFormat[i];
                // This label is used only in error messages and quotes both the argument name and
                // its friendly name.
                var argDesc = string.Format("'{0}' ({1})", argumentDesc.ArgumentName, argumentDesc.ArgumentFriendlyName);
                var value = ParseDouble(argumentString, argumentDesc.ValueDesc, argDesc);
                argValues[i] = value;
            }
            var arguments = new RsgCommandArguments(cmd.CommandType.ArgumentsFormat, argValues);
            cmd.Time = timeToExec;
            cmd.SetArgumentsDirectly(arguments);
        }

        /// <summary>
        /// KeepGoingCommand carries no time or values to fill, so the sentence is left unread.
        /// </summary>
        public void Visit(KeepGoingCommand cmd)
        {
            return;
        }

        public void Visit(SpeedCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(PositionCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(EcefPositionCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(HeadingCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(RateHeadingCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(VSpeedCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(VelocityCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(EnuVelocityCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(EcefVelocityCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(AccelerationCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(VAccelCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(EnuAccelCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(EcefAccelCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(PryAttitudeCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(DPryAttitudeCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(PryRateCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(DPryRateCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(TurningRadiusCommand cmd)
        {
            FillCommandValues(cmd);
        }

        public void Visit(KeplerOrbitCommand cmd)
        {
            FillCommandValues(cmd);
        }

        /// <summary>
        /// Description used to parse and limit-check the time argument in seconds;
        /// TimeSpan.MaxValue expressed in seconds is one of its limits.
        /// </summary>
        private static readonly ValueDescription TimeValueDesc = new ValueDescription(
            UnitsOfMeasure.Seconds, 0.0, 0.0, TimeSpan.MaxValue.TotalSeconds, 0, true, true);

        private void CheckArgumentsCount(RsgCommandsFactory.CommandTableEntry cmdType)
        {
            var cmdName = cmdType.FullCommandName;
            // The added one is the leading time argument.
            int expectedNumberOfArgs = cmdType.ArgumentsFormat.Count + 1;
            if (sentence.Arguments.Arguments.Length != expectedNumberOfArgs)
            {
                throw new ArgumentException(
                    string.Format(
                        "Wrong number of arguments for command '{0}', real number is {1}, but expected {2}",
                        cmdName, sentence.Arguments.Arguments.Length, expectedNumberOfArgs));
            }
        }

        private static TimeSpan ParseTime(string timeString)
        {
            // Format and range errors already leave ParseDouble labelled as "Time".
            var tseconds = ParseDouble(timeString, TimeValueDesc, "Time");
            // Any exception from the seconds-to-TimeSpan conversion is rethrown as
            // ArgumentException quoting the seconds value, without attaching the original
            // exception.
            try
            {
                return TalriTiaAppUtilities.Units.TimeUtils.TimeSpanFromSeconds(tseconds);
            }
            catch (Exception)
            {
                throw new ArgumentException(string.Format("Cannot parse TIME from double value '{0}'", tseconds));
            }
        }

        /// <summary>
        /// Parses with the invariant culture, so the decimal separator is '.' regardless of the
        /// machine's locale. The value library's errors are translated into ArgumentException,
        /// keeping the original as the inner exception.
        /// </summary>
        private static double ParseDouble(string doubleString, ValueDescription valueDesc, string name)
        {
            try
            {
                return valueDesc.ParseDouble(doubleString, CultureInfo.InvariantCulture);
            }
            catch (ValueParsingError e)
            {
                throw new ArgumentException(
                    string.Format(
                        "Cannot parse double value from string '{0}' for parameter {1}",
                        doubleString, name), e);
            }
            catch (ValueLimitsError e)
            {
                // The interval is built from the description's bounds. For example, a minimum of 0
                // included, a maximum of 100 excluded and a value of 150 give "range [0, 100), but
                // it is 150".
                var desc = e.Description;
                throw new ArgumentException(
                    string.Format(
                        "'{0}' parameter should be double value in range {1}{2}, {3}{4}, but it is {5}",
                        name, desc.IncludingMin ? "[" : "(", desc.MinValue,
                        desc.MaxValue, desc.IncludingMax ? "]" : ")", e.Value),
                        e);
            }
            catch (ValueException e)
            {
                // This catch comes after the more specific ones; if they derive from
                // ValueException, moving it higher would replace their messages with this generic
                // one.
                throw new ArgumentException(
                    string.Format(
                        "Cannot parse string '{0}' for parameter {1} ",
                        doubleString, name),
                        e);
            }
        }
    }
}
