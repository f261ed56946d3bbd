/*
 * Registers every RSG trajectory command type in a static table and builds command objects from
 * that table. A command can be built from an incoming SCPI sentence header or from a chosen table
 * entry. Each entry pairs a HeaderFormat, an ArgumentsFormat, a display name, a factory delegate
 * and a CommandGroup. DeclareCommand creates each entry and appends it to commandTable while the
 * class's static fields are initialized, so table order is declaration order. CreateForHeader
 * scans the table for the first header match and runs that entry's factory. CreateFromType runs a
 * given entry's factory directly, checks any supplied arguments against the entry's format object
 * and stamps the time.
 */
using TortaNia.Protocols.Scpi;
using System;
using System.Collections.Generic;
using static WelleVia.Translation.WelleViaTranslation;

namespace WelleVia.Editors.Trajectory.Rsg
{
    /// <summary>
    /// Holds no instance fields: the table and its entries are static, and the single instance
    /// exposed through Instance only serves the header lookup.
    /// </summary>
    public class RsgCommandsFactory
    {
        #region HeaderFormats

        /// <summary>
        /// Each field is one SCPI header pattern under SOURce:SCENario. HeaderFormat.Check, called
        /// with the caller's acceptReduced flag, decides whether an incoming header matches it. The
        /// table entries below hold these same objects rather than building their own.
        /// </summary>
        public static class HeaderFormats
        {
            public static readonly HeaderFormat Position = new HeaderFormat("SOURce:SCENario:POSition");
            public static readonly HeaderFormat Speed = new HeaderFormat("SOURce:SCENario:SPEed");
            public static readonly HeaderFormat EcefPosition = new HeaderFormat("SOURce:SCENario:ECEFPOSition");
            public static readonly HeaderFormat Heading = new HeaderFormat("SOURce:SCENario:HEADing");
            public static readonly HeaderFormat Velocity = new HeaderFormat("SOURce:SCENario:VELocity");
            public static readonly HeaderFormat RateHeading = new HeaderFormat("SOURce:SCENario:RATEHEading");
            public static readonly HeaderFormat VSpeed = new HeaderFormat("SOURce:SCENario:VSPEed");
            public static readonly HeaderFormat EnuVelocity = new HeaderFormat("SOURce:SCENario:ENUVELocity");
            public static readonly HeaderFormat EcefVelocity = new HeaderFormat("SOURce:SCENario:ECEFVELocity");
            public static readonly HeaderFormat Acceleration = new HeaderFormat("SOURce:SCENario:ACCeleration");
            public static readonly HeaderFormat VAccel = new HeaderFormat("SOURce:SCENario:VACCel");
            public static readonly HeaderFormat EnuAccel = new HeaderFormat("SOURce:SCENario:ENUACCel");
            public static readonly HeaderFormat EcefAccel = new HeaderFormat("SOURce:SCENario:ECEFACCel");
            public static readonly HeaderFormat PryAttitude = new HeaderFormat("SOURce:SCENario:PRYattitude");
            public static readonly HeaderFormat DPryAttitude = new HeaderFormat("SOURce:SCENario:DPRYattitude");
            public static readonly HeaderFormat PryRate = new HeaderFormat("SOURce:SCENario:PRYRate");
            public static readonly HeaderFormat DPryRate = new HeaderFormat("SOURce:SCENario:DPRYRate");
            public static readonly HeaderFormat TurningRadius = new HeaderFormat("SOURce:SCENario:TURNRADIUS");
            public static readonly HeaderFormat KeplerOrbit = new HeaderFormat("SOURce:SCENario:KEPLER");
        }

        #endregion

        #region ArgsFormats

        /// <summary>
        /// Each field lists one command's arguments in the order given. Each argument pairs a
        /// descriptor from RsgParametersDesc with a fixed English name and, for most, a translated
        /// label. CreateFromType compares a supplied argument set's Format against these objects,
        /// so an argument set for a command must carry the matching instance from here.
        /// </summary>
        public static class ArgumentsFormats
        {
            public static readonly ArgumentsFormat KeepGoing = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.TimeLength,
                    "Time Lengh",
                    RsgCommandKeepGoingLabel()));

            /// <summary>
            /// Position takes latitude, longitude and altitude in that order. Unlike most formats,
            /// it passes no translated label, only the English name.
            /// </summary>
            public static readonly ArgumentsFormat Position = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.Latitude,
                    "Latitude"),
                new ArgumentDescription(
                    RsgParametersDesc.Longitude,
                    "Longitude"),
                new ArgumentDescription(
                    RsgParametersDesc.Altitude,
                    "Altitude"));

            /// <summary>
            /// X has its own descriptor, while Y and Z share EcefYZCoord, so whatever EcefYZCoord
            /// defines applies to both, and changing it changes both.
            /// </summary>
            public static readonly ArgumentsFormat EcefPosition = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.EcefXCoord, "ECEF X coord"),
                new ArgumentDescription(
                    RsgParametersDesc.EcefYZCoord, "ECEF Y coord"),
                new ArgumentDescription(
                    RsgParametersDesc.EcefYZCoord, "ECEF Z coord"));

            public static readonly ArgumentsFormat Heading = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.Heading,
                    "Heading",
                    RsgCommandHeadingLabel()));

            /// <summary>
            /// Uses the unsigned speed descriptor; the same descriptor and label are reused as the
            /// first argument of Velocity.
            /// </summary>
            public static readonly ArgumentsFormat SpeedOverGround = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.SpeedOverGroundUnsigned,
                    "SpeedOverGround",
                    RsgCommandSpeedLabel()));

            /// <summary>
            /// Combines speed and heading in one command: speed first, then heading. Each uses the
            /// same descriptor and label as the standalone SpeedOverGround and Heading formats.
            /// </summary>
            public static readonly ArgumentsFormat Velocity = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.SpeedOverGroundUnsigned,
                    "Speed",
                    RsgCommandSpeedLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.Heading,
                    "Heading",
                    RsgCommandHeadingLabel()));

            public static readonly ArgumentsFormat RateHeading = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.RateHeading,
                    "Heading rate",
                    RsgCommandRateHeadingLabel()));

            public static readonly ArgumentsFormat VSpeed = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.VerticalSpeed,
                    "Vertical speed",
                    RsgCommandVSpeedLabel()));

            /// <summary>
            /// All three ENU components share the EnuSpeed descriptor, including the up component.
            /// Its English name is "Vertical speed", but its descriptor is EnuSpeed, not the
            /// VerticalSpeed used by the VSpeed format.
            /// </summary>
            public static readonly ArgumentsFormat EnuVelocity = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.EnuSpeed,
                    "East speed",
                    RsgCommandVelEastLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.EnuSpeed,
                    "North speed",
                    RsgCommandVelNorthLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.EnuSpeed,
                    "Vertical speed",
                    RsgCommandVelUpLabel()));

            public static readonly ArgumentsFormat EcefVelocity = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.EcefSpeed,
                    "ECEF X speed",
                    RsgCommandXVelLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.EcefSpeed,
                    "ECEF Y speed",
                    RsgCommandYVelLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.EcefSpeed,
                    "ECEF Z speed",
                    RsgCommandZVelLabel()));

            public static readonly ArgumentsFormat Acceleration = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.AccelerationOverGround,
                    "Acceleration over ground",
                    RsgCommandAccelerationLabel()));

            public static readonly ArgumentsFormat VAccel = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.VerticalAcceleration,
                    "Vertical acceleration",
                    RsgCommandVAccelLabel()));

            public static readonly ArgumentsFormat EnuAccel = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.EnuAcceleration,
                    "East acceleration",
                    RsgCommandAccEastLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.EnuAcceleration,
                    "North acceleration",
                    RsgCommandAccNorthLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.EnuAcceleration,
                    "Vertical acceleration",
                    RsgCommandAccUpLabel()));

            public static readonly ArgumentsFormat EcefAccel = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.EcefAcceleration,
                    "ECEF X acceleration",
                    RsgCommandXAccLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.EcefAcceleration,
                    "ECEF Y acceleration",
                    RsgCommandYAccLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.EcefAcceleration,
                    "ECEF Z acceleration",
                    RsgCommandZAccLabel()));

            /// <summary>
            /// PryAttitude and DPryAttitude list pitch, roll and yaw in the same order with the
            /// same labels. They differ only in descriptor: PryRadiansComponent here,
            /// PryDegreesComponent in DPryAttitude.
            /// </summary>
            public static readonly ArgumentsFormat PryAttitude = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.PryRadiansComponent,
                    "Pitch",
                    RsgCommandPitchLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.PryRadiansComponent,
                    "Roll",
                    RsgCommandRollLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.PryRadiansComponent,
                    "Yaw",
                    RsgCommandYawLabel()));

            public static readonly ArgumentsFormat DPryAttitude = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.PryDegreesComponent,
                    "Pitch",
                    RsgCommandPitchLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.PryDegreesComponent,
                    "Roll",
                    RsgCommandRollLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.PryDegreesComponent,
                    "Yaw",
                    RsgCommandYawLabel()));

            /// <summary>
            /// Follows the PryAttitude layout but with rate descriptors and labels; DPryRate is its
            /// PryRateDegreesComponent counterpart, with the same order and labels.
            /// </summary>
            public static readonly ArgumentsFormat PryRate = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.PryRateRadiansComponent,
                    "RatePitch",
                    RsgCommandRatePitchLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.PryRateRadiansComponent,
                    "RateRoll",
                    RsgCommandRateRollLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.PryRateRadiansComponent,
                    "RateYaw",
                    RsgCommandRateYawLabel()));

            public static readonly ArgumentsFormat DPryRate = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.PryRateDegreesComponent,
                    "RatePitch",
                    RsgCommandRatePitchLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.PryRateDegreesComponent,
                    "RateRoll",
                    RsgCommandRateRollLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.PryRateDegreesComponent,
                    "RateYaw",
                    RsgCommandRateYawLabel()));

            public static readonly ArgumentsFormat TurningRadius = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.Radius,
                    "Radius",
                    RsgCommandTurningRadiusLabel()));

            /// <summary>
            /// Six arguments in the order mean anomaly, eccentricity, semi-major axis, ascension of
            /// ascending node, inclination, argument of perigee. Each has its own Kepler descriptor
            /// and label.
            /// </summary>
            public static readonly ArgumentsFormat KeplerOrbit = new ArgumentsFormat(
                new ArgumentDescription(
                    RsgParametersDesc.KeplerMeanAnomalyDesc,
                    "MeanAnomaly",
                    RsgCommandKeplerOrbitMeanAnomalyLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.KeplerEccentricityDesc,
                    "Eccentrity",
                    RsgCommandKeplerOrbitEccentricityLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.KeplerSemiMajorAxisDesc,
                    "SemiMajorAxis",
                    RsgCommandKeplerOrbitSemiMajorAxisLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.KeplerAscensionOfAscendingNodeDesc,
                    "AscensionOfAscendingNode",
                    RsgCommandKeplerOrbitAscensionOfAscendingNodeLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.KeplerInclinationDesc,
                    "Inclination",
                    RsgCommandKeplerOrbitInclinationLabel()),
                new ArgumentDescription(
                    RsgParametersDesc.KeplerArgumentOfPerigeeDesc,
                    "ArgumentOfPerigee",
                    RsgCommandKeplerOrbitArgumentOfPerigeeDescLabel()));
        }
        #endregion

        #region CommandTableEntry

        /// <summary>
        ///     Class holds data for a command: text descriprion, SCPI command format etc.
        /// </summary>
        public class CommandTableEntry
        {
            /// <summary>
            /// Null only for KeepGoing among the declared entries. FindFactoryForHeader skips null
            /// headers, so such a command can be made only through CreateFromType.
            /// </summary>
            public readonly HeaderFormat HeaderFormat;
            /// <summary>
            /// The object that EnsureFormatMatches compares against the Format of supplied
            /// arguments.
            /// </summary>
            public readonly ArgumentsFormat ArgumentsFormat;
            /// <summary>
            /// The translated short name passed to DeclareCommand;
            /// RsgCommandArgumentsFormatException messages quote it.
            /// </summary>
            public readonly String CommandName;
            /// <summary>
            /// Invoked once per created command. Every lambda in the table calls new, so each
            /// invocation yields a separate command object.
            /// </summary>
            public readonly Func<RsgCommand> Factory;
            /// <summary>
            /// Defaults to None. The entries sharing a non-None group are RateHeading with
            /// TurningRadius (ScalarTurn), PryAttitude with DPryAttitude (Attitude), and PryRate
            /// with DPryRate (AttitudeRate).
            /// </summary>
            public readonly CommandGroup Group;
            public readonly String FullCommandName;

            public CommandTableEntry(HeaderFormat format, ArgumentsFormat argsFormat, String commandName, Func<RsgCommand> factory, CommandGroup group = CommandGroup.None)
            {
                HeaderFormat = format;
                ArgumentsFormat = argsFormat;
                CommandName = commandName;
                Factory = factory;
                Group = group;

                // Built once, here, from the name plus the header's default form in parentheses.
                // With a null header, as for KeepGoing, it becomes the name followed by " (<no
                // SCPI header>)".
                FullCommandName = String.Format("{0} ({1})", commandName, (format == null) ? "<no SCPI header>" : format.GetDefaultHeader().ToString());
            }
        }
        #endregion

        #region CommandGroup

        /// <summary>
        /// Only stored on each entry. The lookup and creation methods here do not consult it.
        /// </summary>
        public enum CommandGroup
        {
            None,
            ScalarTurn,
            Attitude,
            AttitudeRate
        };
        #endregion

        #region table

        /// <summary>
        /// Must stay declared before the CommandTableEntry fields. Static initializers run in
        /// textual order, and each DeclareCommand call adds to this list; placed below them, it
        /// would still be null when they run and the type initializer would throw. Entries are
        /// never removed, and their order here is the order FindFactoryForHeader tries them.
        /// </summary>
        static readonly List<CommandTableEntry> commandTable = new List<CommandTableEntry>();

        /// <summary>
        /// Define command from RSG SCPI startup command table
        /// </summary>
        public static readonly CommandTableEntry KeepGoing = DeclareCommand(
            null,
            ArgumentsFormats.KeepGoing,
            CommandKeepGoing(),
            () => new KeepGoingCommand());

        public static readonly CommandTableEntry Acceleration = DeclareCommand(
            HeaderFormats.Acceleration,
            ArgumentsFormats.Acceleration,
            CommandAcceleration(),
            () => new AccelerationCommand());

        public static readonly CommandTableEntry Position = DeclareCommand(
            HeaderFormats.Position,
            ArgumentsFormats.Position,
            CommandPosition(),
            () => new PositionCommand());

        public static readonly CommandTableEntry Speed = DeclareCommand(
            HeaderFormats.Speed,
            ArgumentsFormats.SpeedOverGround,
            CommandSpeed(),
            () => new SpeedCommand());

        public static readonly CommandTableEntry EcefPosition = DeclareCommand(
            HeaderFormats.EcefPosition,
            ArgumentsFormats.EcefPosition,
            CommandEcefPosition(),
            () => new EcefPositionCommand());

        public static readonly CommandTableEntry Heading = DeclareCommand(
            HeaderFormats.Heading,
            ArgumentsFormats.Heading,
            CommandHeading(),
            () => new HeadingCommand());

        public static readonly CommandTableEntry Velocity = DeclareCommand(
            HeaderFormats.Velocity,
            ArgumentsFormats.Velocity,
            CommandVelocity(),
            () => new VelocityCommand());

        public static readonly CommandTableEntry RateHeading = DeclareCommand(
            HeaderFormats.RateHeading,
            ArgumentsFormats.RateHeading,
            CommandRateHeading(),
            () => new RateHeadingCommand(),
            CommandGroup.ScalarTurn);

        public static readonly CommandTableEntry VSpeed = DeclareCommand(
            HeaderFormats.VSpeed,
            ArgumentsFormats.VSpeed,
            CommandVSpeed(),
            () => new VSpeedCommand());

        public static readonly CommandTableEntry EnuVelocity = DeclareCommand(
            HeaderFormats.EnuVelocity,
            ArgumentsFormats.EnuVelocity,
            CommandEnuVelocity(),
            () => new EnuVelocityCommand());

        public static readonly CommandTableEntry EcefVelocity = DeclareCommand(
            HeaderFormats.EcefVelocity,
            ArgumentsFormats.EcefVelocity,
            CommandEcefVelocity(),
            () => new EcefVelocityCommand());

        public static readonly CommandTableEntry VAccel = DeclareCommand(
            HeaderFormats.VAccel,
            ArgumentsFormats.VAccel,
            CommandVAccel(),
            () => new VAccelCommand());

        public static readonly CommandTableEntry EnuAccel = DeclareCommand(
            HeaderFormats.EnuAccel,
            ArgumentsFormats.EnuAccel,
            CommandEnuAccel(),
            () => new EnuAccelCommand());

        public static readonly CommandTableEntry EcefAccel = DeclareCommand(
            HeaderFormats.EcefAccel,
            ArgumentsFormats.EcefAccel,
            CommandEcefAccel(),
            () => new EcefAccelCommand());

        public static readonly CommandTableEntry PryAttitude = DeclareCommand(
            HeaderFormats.PryAttitude,
            ArgumentsFormats.PryAttitude,
            CommandPryAttitude(),
            () => new PryAttitudeCommand(),
            CommandGroup.Attitude);

        public static readonly CommandTableEntry DPryAttitude = DeclareCommand(
            HeaderFormats.DPryAttitude,
            ArgumentsFormats.DPryAttitude,
            CommandDPryAttitude(),
            () => new DPryAttitudeCommand(),
            CommandGroup.Attitude);

        public static readonly CommandTableEntry PryRate = DeclareCommand(
            HeaderFormats.PryRate,
            ArgumentsFormats.PryRate,
            CommandPryRate(),
            () => new PryRateCommand(),
            CommandGroup.AttitudeRate);

        public static readonly CommandTableEntry DPryRate = DeclareCommand(
            HeaderFormats.DPryRate,
            ArgumentsFormats.DPryRate,
            CommandDPryRate(),
            () => new DPryRateCommand(),
            CommandGroup.AttitudeRate);

        public static readonly CommandTableEntry TurningRadius = DeclareCommand(
            HeaderFormats.TurningRadius,
            ArgumentsFormats.TurningRadius,
            CommandTurningRadius(),
            () => new TurningRadiusCommand(),
                CommandGroup.ScalarTurn);

        public static readonly CommandTableEntry KeplerOrbit = DeclareCommand(
            HeaderFormats.KeplerOrbit,
            ArgumentsFormats.KeplerOrbit,
            CommandKeplerOrbit(),
            () => new KeplerOrbitCommand());

        #endregion

        #region

        public static RsgCommandsFactory Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Declared after all table entries, so by the time this instance is created, the table is
        /// complete.
        /// </summary>
        private static readonly RsgCommandsFactory instance = new RsgCommandsFactory();

        /// <summary>
        /// Create appropriate command object basing on inbound SCPI header
        /// </summary>
        /// <param name="header">Scpi header to check</param>
        /// <param name="acceptReduced">Accept reduced header or not</param>
        /// <returns></returns>
        public IRsgCommand CreateForHeader(SentenceHeader header, bool acceptReduced = true)
        {
            // Receives the factory of the first entry whose header accepts this one; acceptReduced
            // is passed on unchanged to HeaderFormat.Check.
            var factory = FindFactoryForHeader(header, acceptReduced);
            if (factory == null)
            {
                // Reached for any header no entry accepts. The plain Exception's message appends
                // the header's string form.
                throw new Exception("Unknown SCPI sentence header " + header);
            }
            // Invokes the factory on every call, so each header yields a fresh command object; the
            // time and any argument checking are left to the caller.
            return factory();
        }

        /// <summary>
        /// Iterate registered command table for SCPI header
        /// </summary>
        /// <param name="header">Scpi header to check</param>
        /// <param name="acceptReduced">Accept reduced header or not</param>
        /// <returns>Command factory instance or null</returns>
        private Func<RsgCommand> FindFactoryForHeader(SentenceHeader header, bool acceptReduced = true)
        {
            // Linear scan in declaration order, and the first match wins. If two formats both
            // accepted a header, the entry declared earlier would be chosen.
            foreach (var cmd in commandTable)
            {
                // The null check skips header-less entries such as KeepGoing; without it, Check
                // would be called on null.
                if (cmd.HeaderFormat != null &&
                    cmd.HeaderFormat.Check(header, acceptReduced))
                {
                    return cmd.Factory;
                }
            }
            // Null tells CreateForHeader to throw; this method itself never throws for an unknown
            // header.
            return null;
        }

        /// <summary>
        /// Create command by type
        /// </summary>
        /// <param name="commandType">Command type</param>
        /// <param name="time">Command timet</param>
        /// <param name="args">Optional arguments</param>
        public static IRsgCommand CreateFromType(CommandTableEntry commandType, TimeSpan time, RsgCommandArguments args = null)
        {
            // The command is constructed before validation, so a format mismatch throws after
            // construction but before any arguments are applied.
            var cmd = commandType.Factory();
            // With null args, there is no format check, and the command keeps whatever arguments
            // its own construction gave it.
            if (args != null)
            {
                EnsureFormatMatches(commandType, args);
                cmd.SetArgumentsDirectly(args);
            }
            // Set last and whatever args is. For example, CreateFromType(Position,
            // TimeSpan.FromSeconds(5)) gives a new PositionCommand with Time of 5 s and its
            // default arguments.
            cmd.Time = time;
            return cmd;
        }

        /// <summary>
        /// Declare command
        /// </summary>
        /// <param name="format">Command header format</param>
        /// <param name="argsFormat">Command arguments format</param>
        /// <param name="commandName">Command short name</param>
        /// <param name="factory">Factory method</param>
        /// <param name="group">Command group</param>
        /// <returns>Created entry</returns>
        private static CommandTableEntry DeclareCommand(HeaderFormat format, ArgumentsFormat argsFormat, string commandName, Func<RsgCommand> factory, CommandGroup group = CommandGroup.None)
        {
            // Only called from static field initializers. Each call appends, so declaring the same
            // command twice would add two entries, and the earlier one would win the header
            // lookup.
            var entry = new CommandTableEntry(format, argsFormat, commandName, factory, group);
            commandTable.Add(entry);
            return entry;
        }

        public static void EnsureFormatMatches(CommandTableEntry cmdType, RsgCommandArguments args)
        {
            // Uses ArgumentsFormat's != operator, which without an overload is reference
            // comparison, so args must hold this entry's own ArgumentsFormats instance rather than
            // an equal copy. Null args would throw on reading args.Format.
            if (cmdType.ArgumentsFormat != args.Format)
            {
                throw new RsgCommandArgumentsFormatException(cmdType);
            }
        }

        #endregion

        #region RsgCommandArgumentsFormatException

        /// <summary>
        /// EnsureFormatMatches throws it through the CommandTableEntry constructor.
        /// </summary>
        public class RsgCommandArgumentsFormatException : System.Exception
        {
            /// <summary>
            /// The message is fixed text and does not include the given format.
            /// </summary>
            public RsgCommandArgumentsFormatException(ArgumentsFormat format) :
                base(String.Format("Given arguments doesn't match arguments format")) { }

            /// <summary>
            /// The message quotes the entry's CommandName.
            /// </summary>
            public RsgCommandArgumentsFormatException(CommandTableEntry commandEntry) :
                base(String.Format("Rsg command '{0}' arguments format doesn't match supplied arguments list", commandEntry.CommandName)) { }

            /// <summary>
            /// The message names both the expected and the actual entry by CommandName.
            /// </summary>
            public RsgCommandArgumentsFormatException(CommandTableEntry expected, CommandTableEntry actual) :
                base(String.Format("Rsg command arguments mismatch. Expected arguments for command '{0}', but got for command '{1}'", expected.CommandName, actual.CommandName)) { }
        }
        #endregion
    }
}
