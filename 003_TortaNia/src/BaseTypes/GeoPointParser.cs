using System;
using System.Linq;

using TalriTiaAppUtilities.Converters;

namespace TortaNia.BaseTypes
{
  /// <summary>
  /// Parser for geographic coordinates
  /// </summary>
  public class GeoPointParser
  {
    /// <summary>
    /// Altitude required
    /// </summary>
    public bool AltitudeRequired { get; set; }

    private char[] coordSeparators = new[] { ';' };

    /// <summary>
    /// Validate characters within text as legal ones. If there are illegal characters - returns false.
    /// </summary>
    /// <param name="text">String which char is to be verified</param>
    /// <returns>True if all chars are legal, false if there is an illegal one</returns>
    public bool ValidateChars(string text)
    {
      var allowedChars = GeoCoord.GetAllowedChars(GeoCoord.Type.Latitude) +
                         GeoCoord.GetAllowedChars(GeoCoord.Type.Longitude) +
                         new string(this.coordSeparators);
      return GeoCoord.ValidateForAllowedChars(text, allowedChars);
    }

    /// <summary>
    /// Parsing text into GisGeoPoint structure
    /// </summary>
    /// <param name="text">Text to be parsed</param>
    /// <returns>GisGeoPoint created from text</returns>
    public GisGeoPointConst Parse(string text)
    {
      text = text.Trim();
      var elements = text.Split(coordSeparators, StringSplitOptions.RemoveEmptyEntries);
      // The altitude must be present only when AltitudeRequired is set. Otherwise either 2 or 3
      // fields are allowed, and empty fields from ";;" are dropped before counting.
      if ((AltitudeRequired && elements.Length != 3) ||
          (elements.Length < 2 || elements.Length > 3))
        throw new ParseError("Wrong coordinates format");

      // Determining coordinate types by hemisphere-related letters (allow non-precise letters)
      // If hemisphere letter is missed, order is presumed to be <Latitude>;<Longitude>
      var type0 = GeoCoord.ParseCoordType(elements[0], GeoCoord.Type.Latitude);
      // The defaults assume latitude comes first. Hemisphere letters can swap the order, for
      // example "30E;45N".
      var type1 = GeoCoord.ParseCoordType(elements[1], GeoCoord.Type.Longitude);

      // Two fields of the same type, such as both holding N/S letters, cannot form a point.
      if (type0 == type1)
        throw new ParseError("Wrong coordinates format");

      var alt = 0.0;
      if (elements.Length >= 3)
      {
        var altStr = elements[2];
        alt = DblConverter.Parse(altStr, 0);
      }

      GeoCoord coord0 = GeoCoord.Parse(elements[0], type0);
      GeoCoord coord1 = GeoCoord.Parse(elements[1], type1);

      // Latitude and longitude are matched by type, not by position, so the output order does not
      // depend on the input order.
      var lat = type0 == GeoCoord.Type.Latitude ? coord0.Value : coord1.Value;
      var lon = type1 == GeoCoord.Type.Longitude ? coord1.Value : coord0.Value;

      return new GisGeoPointConst(lat, lon, alt);
    }

    /// <summary>
    /// Custom exception for parser errors
    /// </summary>
    public class ParseError : Exception
    {
#pragma warning disable 1591
      public ParseError(string message) : base(message)
      {
      }
#pragma warning restore 1591
    }
  }
}
