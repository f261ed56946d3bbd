using System;
using System.Collections.Generic;
using System.Linq;
using TortaNia.BaseTypes;
using TalriTiaAppUtilities.Units;

namespace WelleVia.Editors.Trajectory.Rsg
{
  /// <summary>
  /// AccelerationCommand
  /// - not defined in the manual.
  /// Properties:
  ///  Acceleration in m/s^2
  /// </summary>
  public class AccelerationCommand : RsgCommand
  {
    /// <summary>
    /// The default constructor fills every argument with the default value from the command's
    /// argument format.
    /// </summary>
    public AccelerationCommand() : base(RsgCommandsFactory.Acceleration) { }
    /// <summary>
    /// The value is range-checked against the format, and an out-of-range value throws
    /// RsgCommandArgumentsFormatException.
    /// </summary>
    public AccelerationCommand(TimeSpan timeToExec, double accelerationValue)
      : base(RsgCommandsFactory.Acceleration, timeToExec, accelerationValue) { }

    /// <summary>
    /// Read-only: changing the value means building new arguments, because the argument list is
    /// never edited in place.
    /// </summary>
    public double Acceleration
    {
      get { return args[0]; }
    }

    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// DPryAttitudeCommand
  /// - not defined in the manual.
  /// Properties:
  ///  Pitch angle in degrees, Roll angle in degrees, Yaw angle in degrees.
  /// </summary>
  public class DPryAttitudeCommand : RsgCommand
  {
    public DPryAttitudeCommand() : base(RsgCommandsFactory.DPryAttitude) { }
    /// <summary>
    /// The three angles are stored in the order pitch, roll, yaw, and the properties below read
    /// them back by that position.
    /// </summary>
    public DPryAttitudeCommand(TimeSpan timeToExec, double pitchDegree, double rollDegree, double yawDegree)
      : base(RsgCommandsFactory.DPryAttitude, timeToExec, pitchDegree, rollDegree, yawDegree) { }

    public double Pitch
    {
      get { return args[0]; }
    }
    public double Roll
    {
      get { return args[1]; }
    }
    public double Yaw
    {
      get { return args[2]; }
    }

    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// DPryRateCommand
  /// - not defined in the manual.
  /// Properties:
  ///  Pitch rate, Roll rate, Yaw rate.
  /// </summary>
  public class DPryRateCommand : RsgCommand
  {
    /// <summary>
    /// There is only a default constructor, so non-default rates can only be set through the
    /// arguments.
    /// </summary>
    public DPryRateCommand() : base(RsgCommandsFactory.DPryRate) { }

    public double RatePitch
    {
      get { return args[0]; }
    }
    public double RateRoll
    {
      get { return args[1]; }
    }
    public double RateYaw
    {
      get { return args[2]; }
    }

    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// EcefAccelCommand
  /// - “Motion” command type 
  /// Properties:
  ///  XAcc, YAcc & ZAcc - accelerations along ECEF axes in [m/s^2]
  /// </summary>
  public class EcefAccelCommand : RsgCommand
  {
    /// <summary>
    /// The axis values are stored in the order X, Y, Z, and XAcc, YAcc and ZAcc read them back by
    /// that position.
    /// </summary>
    public EcefAccelCommand() : base(RsgCommandsFactory.EcefAccel) { }
    public EcefAccelCommand(TimeSpan timeToExec, double xAcc, double yAcc, double zAcc)
      : base(RsgCommandsFactory.EcefAccel, timeToExec, xAcc, yAcc, zAcc) { }

    public double XAcc
    {
      get { return args[0]; }
    }
    public double YAcc
    {
      get { return args[1]; }
    }
    public double ZAcc
    {
      get { return args[2]; }
    }
    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// EcefPositionCommand
  /// - “Motion” command type
  /// Properties:
  ///  X, Y, Z - position in ECEF coordinates in [m]
  /// </summary>
  public class EcefPositionCommand : RsgCommand
  {
    public EcefPositionCommand() : base(RsgCommandsFactory.EcefPosition) { }
    public EcefPositionCommand(TimeSpan timeToExec, double x, double y, double z)
      : base(RsgCommandsFactory.EcefPosition, timeToExec, x, y, z) { }

    /// <summary>
    /// The point is split into X, Y and Z, so later changes to the point do not reach the command.
    /// </summary>
    public EcefPositionCommand(TimeSpan timeToExec, OrthoPoint position)
      : this(timeToExec, position.X, position.Y, position.Z) { }

    public double X
    {
      get { return args[0]; }
    }
    public double Y
    {
      get { return args[1]; }
    }
    public double Z
    {
      get { return args[2]; }
    }

    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// EcefVelocityCommand
  /// - “Motion” command type
  /// Properties:
  ///  XSpeed, YSpeed & ZSpeed - velocity along ECEF axes
  /// </summary>
  public class EcefVelocityCommand : RsgCommand
  {
    public EcefVelocityCommand() : base(RsgCommandsFactory.EcefVelocity) { }
    /// <summary>
    /// Each velocity component is checked against its own range from the format before it is
    /// stored.
    /// </summary>
    public EcefVelocityCommand(TimeSpan timeToExec, double xVelo, double yVelo, double zVelo)
      : base(RsgCommandsFactory.EcefVelocity, timeToExec, xVelo, yVelo, zVelo) { }

    public double XSpeed
    {
      get { return args[0]; }
    }
    public double YSpeed
    {
      get { return args[1]; }
    }
    public double ZSpeed
    {
      get { return args[2]; }
    }

    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// EnuAccelCommand
  /// - not defined in the manual.
  /// Properties:
  ///  Acceleration [m/s^2] along the East, North, and Up axis respectively.
  /// </summary>
  public class EnuAccelCommand : RsgCommand
  {
    public EnuAccelCommand() : base(RsgCommandsFactory.EnuAccel) { }
    /// <summary>
    /// The order must be east, north, up, because AccEast, AccNorth and AccUp read positions 0, 1
    /// and 2.
    /// </summary>
    public EnuAccelCommand(TimeSpan timeToExec, double accEast, double accNorth, double accUp)
      : base(RsgCommandsFactory.EnuAccel, timeToExec, accEast, accNorth, accUp) { }

    public double AccEast
    {
      get { return args[0]; }
    }
    public double AccNorth
    {
      get { return args[1]; }
    }
    public double AccUp
    {
      get { return args[2]; }
    }
    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// EnuVelocityCommand
  /// - “Motion” command type 
  /// Properties:
  ///  SpeedEast, SpeedNorth & SpeedUp - velocity in ENU coordinates in [m/s]
  /// </summary>
  public class EnuVelocityCommand : RsgCommand
  {
    public EnuVelocityCommand() : base(RsgCommandsFactory.EnuVelocity) { }
    /// <summary>
    /// The order must be east, north, up, because SpeedEast, SpeedNorth and SpeedUp read positions
    /// 0, 1 and 2.
    /// </summary>
    public EnuVelocityCommand(TimeSpan timeToExec,
                              double speedEast, double speedNorth, double speedUp)
      : base(RsgCommandsFactory.EnuVelocity, timeToExec, speedEast, speedNorth, speedUp) { }

    public double SpeedEast
    {
      get { return args[0]; }
    }
    public double SpeedNorth
    {
      get { return args[1]; }
    }
    public double SpeedUp
    {
      get { return args[2]; }
    }

    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// HeadingCommand
  /// - not defined in the manual.
  /// Properties:
  ///  Heading in radians.
  /// </summary>
  public class HeadingCommand : RsgCommand
  {
    public HeadingCommand() : base(RsgCommandsFactory.Heading) { }
    /// <summary>
    /// The heading value is checked against the format range, and a value outside it throws.
    /// </summary>
    public HeadingCommand(TimeSpan timeToExec, double headingValue)
      : base(RsgCommandsFactory.Heading, timeToExec, headingValue) { }

    public double Heading
    {
      get { return args[0]; }
    }

    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// Class represents RSG arguments description for a command.
  /// </summary>
  public class RsgCommandArguments
  {
    #region Factory methods
    /// <summary>
    /// Builds one value per format entry from its DefaultValue, so the count always matches and the
    /// constructor's checks pass.
    /// </summary>
    public static RsgCommandArguments CreateDefaultArgumentList(ArgumentsFormat argsFormat)
    {
      var list = new List<double>(argsFormat.Count);
      for (int i = 0; i < argsFormat.Count; i++)
      {
        list.Add(argsFormat[i].ValueDesc.DefaultValue);
      }
      return new RsgCommandArguments(argsFormat, list);
    }
    /// <summary>
    /// The array is used as the value list as it is, without a copy, so the caller should not
    /// change it afterwards.
    /// </summary>
    public static RsgCommandArguments CreateArgumentsList(ArgumentsFormat argsFormat,
                                                          params double[] values)
    {
      return new RsgCommandArguments(argsFormat, values);
    }
    #endregion
    
    #region Constructors

    /// <summary>
    /// This only works for formats with exactly one argument; any other count throws.
    /// </summary>
    public RsgCommandArguments(ArgumentsFormat format, double singleValue)
      : this(format, new List<double>() {singleValue}) { }

    /// <summary>
    /// The count must equal format.Count, and each value must pass CheckValueInRange for the entry
    /// at the same position. Any failure throws RsgCommandArgumentsFormatException before a field
    /// is set.
    /// </summary>
    public RsgCommandArguments(ArgumentsFormat format, IList<double> valuesList)
    {
      if (format.Count != valuesList.Count)
      {
        throw new RsgCommandsFactory.RsgCommandArgumentsFormatException(format);
      }
      for (int i = 0; i < format.Count; i++)
      {
        if (!format[i].ValueDesc.CheckValueInRange(valuesList[i]))
        {
          throw new RsgCommandsFactory.RsgCommandArgumentsFormatException(format);
        }
      }

      this.format = format;
      // The list is stored as a reference. The indexer is read-only, so the class itself never
      // changes it.
      values = valuesList;
    }
    #endregion

    /// <summary>
    /// Number of arguments.
    /// </summary>
    public int Count
    {
      get { return values.Count; }
    }

    /// <summary>
    /// Expected format of arguments.
    /// </summary>
    public ArgumentsFormat Format
    {
      get { return format; }
    }

    public double this[int index]
    {
      get { return values[index]; }
    }

    /// <summary>
    /// Returns a new list each time, pairing each value with the unit description at the same
    /// position. Changes to the result do not reach this object.
    /// </summary>
    public IList<ValueWithUnits> GetInternalList()
    {
      var res = new List<ValueWithUnits>(values.Count);

      for (int i = 0; i < values.Count; i++)
        res.Add(new ValueWithUnits(values[i], format[i].ValueDesc));

      return res;
    }

    readonly IList<double> values;
    readonly ArgumentsFormat format;
  }

  /// <summary>
  /// KeepGoingCommand
  ///  - “Motion” command type, 
  /// Properties:
  ///  Length of the time interval (argument is recorded in seconds)
  /// </summary>
  public class KeepGoingCommand : RsgCommand
  {
    public KeepGoingCommand() : base(RsgCommandsFactory.KeepGoing) { }
    /// <summary>
    /// The interval is stored as total seconds. For example, 1 min 30 s is stored as 90.
    /// </summary>
    public KeepGoingCommand(TimeSpan timeToExec, TimeSpan keepGoing)
      : base(RsgCommandsFactory.KeepGoing, timeToExec, keepGoing.TotalSeconds) { }

    /// <summary>
    /// The setter replaces the whole arguments object, with the range check, rather than editing
    /// the old one, which clones may still share.
    /// </summary>
    public TimeSpan TimeLength
    {
      set { args = new RsgCommandArguments(args.Format, value.TotalSeconds); }
      // Converts the stored seconds back to a TimeSpan, so a value round-trips as whole TimeSpan
      // precision allows.
      get { return TimeUtils.TimeSpanFromSeconds(args[0]); }
    }

    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// KeplerOrbitCommand
  /// - “Motion” command type, 
  /// Properties:
  ///   Mean anomaly - rad (between 0 and 2pi)
  ///   Eccentricity - unitless (0 <= e < 1)
  ///   Semi major axis in m
  ///   Ascension of ascending node (between 0 and 2pi) 
  ///   Inclination (from 0 to pi)
  ///   RAAN is measured along the equatorial plane from the point in the plane perpendicular 
  ///   to the vernal (spring) equinox
  ///   Argument of perigee (between 0 and 2pi)
  /// </summary>
  public class KeplerOrbitCommand : RsgCommand
  {
    /// <summary>
    /// There is only a default constructor, so all six elements start at the format defaults.
    /// </summary>
    public KeplerOrbitCommand() : base(RsgCommandsFactory.KeplerOrbit) { }

    public double MeanAnomaly
    {
      get { return args[0]; }
    }
    public double Eccentricity
    {
      get { return args[1]; }
    }
    public double SemiMajorAxis
    {
      get { return args[2]; }
    }
    public double AscensionOfAscendingNode
    {
      get { return args[3]; }
    }
    public double Inclination
    {
      get { return args[4]; }
    }
    public double ArgumentOfPerigee
    {
      get { return args[5]; }
    }
    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// PositionCommand
  /// - “Motion” command type,
  /// Properties:
  ///  Latitude, Longitude and Altitude in [m]
  /// </summary>
  public class PositionCommand : RsgCommand
  {
    public PositionCommand() : base(RsgCommandsFactory.Position) { }
    public PositionCommand(TimeSpan timeToExec, GisGeoPointConst position)
      : this(timeToExec, position.Latitude, position.Longitude, position.Altitude) { }
    /// <summary>
    /// The position is stored as latitude, longitude, altitude, in that order, which the getters
    /// below depend on.
    /// </summary>
    public PositionCommand(TimeSpan timeToExec, double lat, double lon, double alt)
      : base(RsgCommandsFactory.Position, timeToExec, lat, lon, alt) { }

    public double Latitude
    {
      get { return args[0]; }
    }
    public double Longitude
    {
      get { return args[1]; }
    }
    public double Altitude
    {
      get { return args[2]; }
    }

    /// <summary>
    /// Builds a new point from the stored values on every call.
    /// </summary>
    public GisGeoPointConst GetPosition()
    {
      return new GisGeoPointConst(Latitude, Longitude, Altitude);
    }

    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// PryAttitudeCommand
  /// - “Motion” command type
  /// Properties:
  ///  Pitch angle in rad, Roll angle in rad, Yaw angle in rad 
  /// </summary>
  public class PryAttitudeCommand : RsgCommand
  {
    public PryAttitudeCommand() : base(RsgCommandsFactory.PryAttitude) { }
    public PryAttitudeCommand(TimeSpan timeToExec,
                              double pitchRadians,
                              double rollRadians,
                              double yawRadians)
      : base(RsgCommandsFactory.PryAttitude,
             timeToExec, pitchRadians, rollRadians, yawRadians) { }

    public double Pitch
    {
      get { return args[0]; }
    }
    public double Roll
    {
      get { return args[1]; }
    }
    public double Yaw
    {
      get { return args[2]; }
    }

    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// PryRateCommand
  /// - “Motion” command type
  /// Properties:
  ///  Pitch rate in rad/s, Roll rate in rad/s, Yaw rate in rad/s 
  /// </summary>
  public class PryRateCommand : RsgCommand
  {
    /// <summary>
    /// There is only a default constructor, so the rates start at the format defaults.
    /// </summary>
    public PryRateCommand() : base(RsgCommandsFactory.PryRate) { }

    public double RatePitch
    {
      get { return args[0]; }
    }
    public double RateRoll
    {
      get { return args[1]; }
    }
    public double RateYaw
    {
      get { return args[2]; }
    }

    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// RateHeadingCommand
  /// - command type “Motion”
  /// Properties:
  ///  Heading rate in radians per [s].
  /// </summary>
  public class RateHeadingCommand : RsgCommand
  {
    public RateHeadingCommand() : base(RsgCommandsFactory.RateHeading) { }
    /// <summary>
    /// The rate is range-checked against the format of this command type.
    /// </summary>
    public RateHeadingCommand(TimeSpan timeToExec, double rateHeadingValue)
      : base(RsgCommandsFactory.RateHeading, timeToExec, rateHeadingValue) { }

    public double Rate
    {
      get { return args[0]; }
    }

    public override void AcceptVisitor(IRsgCommandVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
