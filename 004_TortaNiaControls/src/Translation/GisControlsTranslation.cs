/*
 * Gives static access to localized GIS control labels and descriptions (latitude, longitude,
 * altitude, axis and degree-format labels) by passing fixed tag strings to the TranslationModule
 * base.
 */
using TalriTiaAppUtilities.Translation;

namespace TortaNiaControls.Translation
  {
  public class GisControlsTranslation : TranslationModule<GisControlsTranslation>
    {
    /// <summary>
    /// Runs once, before the first use of any static member, so DoInitialize registers the module
    /// name before any lookup.
    /// </summary>
    static GisControlsTranslation()
      {
      DoInitialize("GisControlsTranslation");
      }


    /// <summary>
    /// Forwards to the base DoTranslate; every item accessor below goes through here.
    /// </summary>
    public static string Translate(string tag)
      {
      return DoTranslate(tag);
      }

    /// <summary>
    /// Checks for a tag through the base without translating it.
    /// </summary>
    public static bool HasTranslation(string tag)
      {
      return DoHasTranslation(tag);
      }

    #region Translation items

    /// <summary>
    /// Each accessor passes a literal tag equal to its own method name; renaming a method leaves
    /// its lookup tag unchanged.
    /// </summary>
    public static string AltitudeAboveEllipsoid()
      {
      return Translate("AltitudeAboveEllipsoid");
      }

    public static string AltitudeAboveEllipsoidDescr()
      {
      return Translate("AltitudeAboveEllipsoidDescr");
      }

    public static string LabelDeg()
      {
      return Translate("LabelDeg");
      }

    public static string LabelDegMin()
      {
      return Translate("LabelDegMin");
      }

    public static string LabelDegMinSec()
      {
      return Translate("LabelDegMinSec");
      }

    public static string LabelX()
      {
      return Translate("LabelX");
      }

    public static string LabelY()
      {
      return Translate("LabelY");
      }

    public static string LabelZ()
      {
      return Translate("LabelZ");
      }

    public static string Latitude()
      {
      return Translate("Latitude");
      }

    public static string LatitudeDescr()
      {
      return Translate("LatitudeDescr");
      }

    public static string Longitude()
      {
      return Translate("Longitude");
      }

    public static string LongitudeDescr()
      {
      return Translate("LongitudeDescr");
      }

    #endregion
    }
  }
