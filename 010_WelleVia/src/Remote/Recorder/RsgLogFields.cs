/*
 * Holds a fixed table that describes each RSG log field: its column identifier, its translated
 * label and its slot in the old-style field order. RsgLogFieldsDescription builds the table once
 * in a private singleton and exposes static lookups. RsgFieldExtensions puts those lookups on the
 * enum itself, and RsgLogFieldTraits adapts the extensions to IFieldTraits. Check IsRegistered
 * before the other lookups, because they read the dictionary by key.
 */
using System.Collections.Generic;

using WelleVia.Translation;
using TalriTiaAppUtilities.Translation;

namespace WelleVia.Remote.Recorder
{
  /// <summary>
  /// Stateless adapter: each member forwards to the matching extension method, so it gives exactly
  /// the answers of the shared table.
  /// </summary>
  internal class RsgLogFieldTraits : IFieldTraits<RsgLogFieldType>
  {
    public bool IsRegistered(RsgLogFieldType field)
    {
      return field.IsRegistered();
    }
    public string GetId(RsgLogFieldType field)
    {
      return field.GetFieldId();
    }
    public string GetLabel(RsgLogFieldType field)
    {
      return field.GetLabel();
    }
  }

  class RsgLogFieldsDescription
  {
    #region nested types

    /// <summary>
    /// One row of the table. OldStyleFieldOrder is InvalidPosition for fields that have no slot in
    /// the old-style order.
    /// </summary>
    struct RsgFieldTypeData
    {
      public OldStyleRsgFieldsOrder OldStyleFieldOrder;
      public string FieldId;
      public string Label;
    }
    #endregion nested types

    /// <summary>
    /// Set by the field initializer, which runs before the constructor body, so the Add calls below
    /// can use it.
    /// </summary>
    Dictionary<RsgLogFieldType, RsgFieldTypeData> map = new Dictionary<RsgLogFieldType, RsgFieldTypeData>();

    /// <summary>
    /// Registers 35 fields. Each label comes from one translation call made here and is then stored
    /// as a string. Id, RecordType, UtcTime, GpsSow and PositionEcefX, Y and Z are given
    /// InvalidPosition.
    /// </summary>
    private RsgLogFieldsDescription()
    {
      Add(RsgLogFieldType.Id,                     OldStyleRsgFieldsOrder.InvalidPosition, "id", WelleViaTranslation.RsgCommandRecordIdLabel());
      Add(RsgLogFieldType.RecordType,             OldStyleRsgFieldsOrder.InvalidPosition, "record_type" , WelleViaTranslation.RsgCommandRecordTypeLabel());
      Add(RsgLogFieldType.ScenarioTime,           OldStyleRsgFieldsOrder.Time, "time", CommonTranslation.Time());
      Add(RsgLogFieldType.UtcTime,                OldStyleRsgFieldsOrder.InvalidPosition, "utc_time" , WelleViaTranslation.AdvLogUtcTime() );
      Add(RsgLogFieldType.GpsSow,                 OldStyleRsgFieldsOrder.InvalidPosition, "gps_sow" , WelleViaTranslation.AdvLogGpsSowTime() );
      Add(RsgLogFieldType.Speed,                  OldStyleRsgFieldsOrder.Speed, "speed_over_ground", WelleViaTranslation.RsgCommandSpeedLabel());
      Add(RsgLogFieldType.Acceleration,           OldStyleRsgFieldsOrder.Acceleration, "acceleration_over_ground", WelleViaTranslation.RsgCommandAccelerationLabel());
      Add(RsgLogFieldType.VerticalSpeed,          OldStyleRsgFieldsOrder.VerticalSpeed, "vertical_speed" , WelleViaTranslation.RsgCommandVSpeedLabel() );
      Add(RsgLogFieldType.VerticalAcceleration,   OldStyleRsgFieldsOrder.VerticalAcceleration, "vertical_acceleration", WelleViaTranslation.RsgCommandVAccelLabel());
      Add(RsgLogFieldType.Heading,                OldStyleRsgFieldsOrder.Heading, "heading", WelleViaTranslation.RsgCommandHeadingLabel());
      Add(RsgLogFieldType.HeadingRate,            OldStyleRsgFieldsOrder.HeadingRate, "heading_rate", WelleViaTranslation.RsgCommandRateHeadingLabel());
      Add(RsgLogFieldType.Pitch,                  OldStyleRsgFieldsOrder.Pitch, "pitch", WelleViaTranslation.RsgCommandPitchLabel());
      Add(RsgLogFieldType.PitchRate,              OldStyleRsgFieldsOrder.PitchRate, "pitch_rate", WelleViaTranslation.RsgCommandRatePitchLabel());
      Add(RsgLogFieldType.Roll,                   OldStyleRsgFieldsOrder.Roll, "roll", WelleViaTranslation.RsgCommandRollLabel());
      Add(RsgLogFieldType.RollRate,               OldStyleRsgFieldsOrder.RollRate, "roll_rate", WelleViaTranslation.RsgCommandRateRollLabel());
      Add(RsgLogFieldType.Yaw,                    OldStyleRsgFieldsOrder.Yaw, "yaw", WelleViaTranslation.RsgCommandYawLabel());
      Add(RsgLogFieldType.YawRate,                OldStyleRsgFieldsOrder.YawRate, "yaw_rate", WelleViaTranslation.RsgCommandRateYawLabel());
      Add(RsgLogFieldType.VelocityECEF_X,         OldStyleRsgFieldsOrder.VelocityECEF_X, "vel_x", WelleViaTranslation.RsgCommandXVelLabel());
      Add(RsgLogFieldType.VelocityECEF_Y,         OldStyleRsgFieldsOrder.VelocityECEF_Y, "vel_y", WelleViaTranslation.RsgCommandYVelLabel());
      Add(RsgLogFieldType.VelocityECEF_Z,         OldStyleRsgFieldsOrder.VelocityECEF_Z, "vel_z", WelleViaTranslation.RsgCommandZVelLabel());
      Add(RsgLogFieldType.AccelerationECEF_X,     OldStyleRsgFieldsOrder.AccelerationECEF_X, "acc_x", WelleViaTranslation.RsgCommandXAccLabel());
      Add(RsgLogFieldType.AccelerationECEF_Y,     OldStyleRsgFieldsOrder.AccelerationECEF_Y, "acc_y", WelleViaTranslation.RsgCommandYAccLabel());
      Add(RsgLogFieldType.AccelerationECEF_Z,     OldStyleRsgFieldsOrder.AccelerationECEF_Z, "acc_z", WelleViaTranslation.RsgCommandZAccLabel());
      Add(RsgLogFieldType.VelocityENU_E,          OldStyleRsgFieldsOrder.VelocityENU_E, "vel_e", WelleViaTranslation.RsgCommandVelEastLabel());
      Add(RsgLogFieldType.VelocityENU_N,          OldStyleRsgFieldsOrder.VelocityENU_N, "vel_n", WelleViaTranslation.RsgCommandVelNorthLabel());
      Add(RsgLogFieldType.VelocityENU_U,          OldStyleRsgFieldsOrder.VelocityENU_U, "vel_u", WelleViaTranslation.RsgCommandVelUpLabel());
      Add(RsgLogFieldType.AccelerationENU_E,      OldStyleRsgFieldsOrder.AccelerationENU_E, "acc_e", WelleViaTranslation.RsgCommandAccEastLabel());
      Add(RsgLogFieldType.AccelerationENU_N,      OldStyleRsgFieldsOrder.AccelerationENU_N, "acc_n", WelleViaTranslation.RsgCommandAccNorthLabel());
      Add(RsgLogFieldType.AccelerationENU_U,      OldStyleRsgFieldsOrder.AccelerationENU_U, "acc_u", WelleViaTranslation.RsgCommandAccUpLabel());
      Add(RsgLogFieldType.GeoPositionLat,         OldStyleRsgFieldsOrder.GeoPositionLat, "latitude", WelleViaTranslation.RsgCommandLatitudeLabel());
      Add(RsgLogFieldType.GeoPositionLon,         OldStyleRsgFieldsOrder.GeoPositionLon, "longitude", WelleViaTranslation.RsgCommandLongitudeLabel());
      Add(RsgLogFieldType.GeoPositionAlt,         OldStyleRsgFieldsOrder.GeoPositionAlt, "altitude", WelleViaTranslation.RsgCommandAltitudeLabel());
      Add(RsgLogFieldType.PositionEcefX,          OldStyleRsgFieldsOrder.InvalidPosition, "pos_x", WelleViaTranslation.RsgCommandXPosLabel());
      Add(RsgLogFieldType.PositionEcefY,          OldStyleRsgFieldsOrder.InvalidPosition, "pos_y", WelleViaTranslation.RsgCommandYPosLabel());
      Add(RsgLogFieldType.PositionEcefZ,          OldStyleRsgFieldsOrder.InvalidPosition, "pos_z", WelleViaTranslation.RsgCommandZPosLabel());
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException on a repeated field type. A duplicate row here
    /// therefore makes type initialization fail, and every later static lookup throws
    /// TypeInitializationException.
    /// </summary>
    private void Add(RsgLogFieldType fieldType, OldStyleRsgFieldsOrder oldStyleFieldOrder, string fieldId, string label)
    {
      map.Add(fieldType, new RsgFieldTypeData
      {
        OldStyleFieldOrder = oldStyleFieldOrder,
        FieldId = fieldId,
        Label = label,
      });
    }

    #region static
    /// <summary>
    /// Created during type initialization, before any static lookup runs. Add is private, so no
    /// fields can be added afterwards.
    /// </summary>
    private static RsgLogFieldsDescription me = new RsgLogFieldsDescription();

    /// <summary>
    /// The only lookup that returns normally for any enum value. The others index the dictionary
    /// and throw KeyNotFoundException for an unregistered type.
    /// </summary>
    public static bool IsFieldRegistered(RsgLogFieldType type)
    {
      return me.map.ContainsKey(type);
    }
    public static string GetName(RsgLogFieldType type)
    {
      return me.map[type].Label;
    }
    public static string GetFieldId(RsgLogFieldType type)
    {
      return me.map[type].FieldId;
    } 
    /// <summary>
    /// Returns the underlying integer of the stored enum member. Fields without an old-style slot
    /// return (int)InvalidPosition, which is the value that marks them.
    /// </summary>
    public static int GetOldStyleFieldPosition(RsgLogFieldType type)
    {
      return (int)me.map[type].OldStyleFieldOrder;
    }
    #endregion static
  }

  /// <summary>
  /// Extension forms of the static lookups. GetLabel maps to GetName, and every lookup except
  /// IsRegistered throws for an unregistered type.
  /// </summary>
  public static class RsgFieldExtensions
  {
    public static bool IsRegistered(this RsgLogFieldType fieldType)
    {
      return RsgLogFieldsDescription.IsFieldRegistered(fieldType);
    }
    public static string GetLabel(this RsgLogFieldType fieldType)
    {
      return RsgLogFieldsDescription.GetName(fieldType);
    }
    public static string GetFieldId(this RsgLogFieldType fieldType)
    {
      return RsgLogFieldsDescription.GetFieldId(fieldType);
    }
    public static int GetOldStyleFieldPosition(this RsgLogFieldType fieldType)
    {
      return RsgLogFieldsDescription.GetOldStyleFieldPosition(fieldType);
    }
  }
}
