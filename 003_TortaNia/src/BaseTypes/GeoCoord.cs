using System;
using System.Globalization;
using TalriTiaAppUtilities.Common;

namespace TortaNia.BaseTypes
{
  /// <summary>
  /// Class encapulates a geographic coordinate in degrees. Could finare latitude and longitude.
  /// It is an immutable class, so all properties are readonly.
  /// </summary>
  public struct GeoCoord
  {
    /// <summary>
    /// Degree symbol character
    /// </summary>
    public const char Degree = '°';

    /// <summary>
    /// Point character, delimiter before tail
    /// </summary>
    public const char Point = '.';

    /// <summary>
    /// Semicolon
    /// </summary>
    public const char Semicolon = ':';

    /// <summary>
    /// Minute symbol character
    /// </summary>
    public const char Minute = '\'';

    /// <summary>
    /// Second symbol character
    /// </summary>
    public const char Second = '\"';

    /// <summary>
    /// Letter in lower or upper case
    /// </summary>
    public const char Letter = 'D';

    /// <summary>
    /// Space
    /// </summary>
    public const char Space = ' ';

    /// <summary>
    /// Letter in lower or upper case
    /// </summary>
    public const char NorthHemisphere = 'N';

    /// <summary>
    /// Letter in lower or upper case
    /// </summary>
    public const char SouthHemisphere = 'S';

    /// <summary>
    /// Letter in lower or upper case
    /// </summary>
    public const char EastHemisphere = 'E';

    /// <summary>
    /// Letter in lower or upper case
    /// </summary>
    public const char WestHemisphere = 'W';

    /// <summary>
    /// Plus
    /// </summary>
    public const char Plus = '+';

    /// <summary>
    /// Minus
    /// </summary>
    public const char Minus = '-';

    /// <summary>
    /// Maximum coordinate tail precision (up to 6 decimal places)
    /// </summary>
    public const int MaxTailPrecision = 6;

    /// <summary>
    /// Coordinate type
    /// </summary>
    public enum Type
    {
      /// <summary>
      /// Latitude
      /// </summary>
      Latitude,
      /// <summary>
      /// Longitude
      /// </summary>
      Longitude
    };

    private readonly double value;
    private readonly Type type;

    /// <summary>
    /// Numeric value of coordinate in degrees
    /// </summary>
    public double Value
    {
      get { return this.value; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public GeoCoord(double value, Type type)
    {
      // The value is normalised before it is stored, so a GeoCoord never holds a latitude outside
      // -90..90. Longitude is wrapped by Angle.NormalizeMinus180toPlus180.
      this.value = GetNormalizedValue(value, type);
      this.type = type;
    }

    /// <summary>
    /// Extracts the value of coordinate
    /// </summary>
    /// <returns></returns>
    public double GetValue()
    {
      return this.value;
    }

    /// <summary>
    /// Extracts coordinate type
    /// </summary>
    /// <returns></returns>
    public Type GetCoordType()
    {
      return this.type;
    }

    /// <summary>
    /// Returns new object with changed value
    /// </summary>
    public GeoCoord ChangedValue(double newValue)
    {
      return new GeoCoord(newValue, this.type);
    }

    /// <summary>
    /// Latitude is clamped, not wrapped, so 95 becomes 90 rather than 85. Longitude is wrapped, so
    /// values past ±180 come back into range.
    /// </summary>
    private static double GetNormalizedValue(double value, Type type)
    {
      var result = value;
      if (type == GeoCoord.Type.Latitude)
      {
        if (value > 90)
          result = 90.0;
        if (value < -90)
          result = -90;
      }
      if (type == GeoCoord.Type.Longitude)
        result = Angle.NormalizeMinus180toPlus180(value);
      return result;
    }

    /// <summary>
    /// Returns string containing of all allowed characters.
    /// Upper and lowercase hemisphere letters set and all non-digit characters are included.
    /// </summary>
    /// <returns>String</returns>
    public string GetAllowedChars()
    {
      return GetAllowedChars(this.type);
    }

    /// <summary>
    /// Returns string containing of all allowed characters for a given coordinate type.
    /// Upper and lowercase hemisphere letters are selected according to given coordinate type.
    /// </summary>
    /// <param name="type">Coordinate type</param>
    /// <returns>String</returns>
    public static string GetAllowedChars(Type type)
    {
      // This set is the union of every character the parser accepts, so it has to stay in step
      // with the constants used by Parser and Format.
      var str = "0123456789";
      str += GeoCoord.Degree;
      str += GeoCoord.Point;
      str += GeoCoord.Semicolon;
      str += GeoCoord.Minute;
      str += GeoCoord.Second;
      str += GeoCoord.Letter;
      str += char.ToLower(GeoCoord.Letter);
      str += GeoCoord.Space;
      str += GeoCoord.Plus;
      str += GeoCoord.Minus;
      // Only the hemisphere letters of the given type are added. This difference is what lets
      // ParseCoordType tell latitude from longitude text.
      if (type == Type.Latitude)
      {
        str += GeoCoord.NorthHemisphere;
        str += char.ToLower(GeoCoord.NorthHemisphere);
        str += GeoCoord.SouthHemisphere;
        str += char.ToLower(GeoCoord.SouthHemisphere);
      }
      else if (type == Type.Longitude)
      {
        str += GeoCoord.EastHemisphere;
        str += char.ToLower(GeoCoord.EastHemisphere);
        str += GeoCoord.WestHemisphere;
        str += char.ToLower(GeoCoord.WestHemisphere);
      }
      return str;
    }

    /// <summary>
    /// Returns true if every character of a given string is in the list of a given coordinate type allowed chars
    /// </summary>
    /// <param name="str">Input string</param>
    /// <param name="type">Coordinate type</param>
    /// <returns>True if string contains only allowed characters</returns>
    public static bool ValidateForAllowedChars(string str, GeoCoord.Type type)
    {
      var allowedChars = GetAllowedChars(type);
      return ValidateForAllowedChars(str, allowedChars);
    }

    /// <summary>
    /// Returns true if every character of a given string is in the list of allowed chars
    /// </summary>
    /// <param name="str">Input string</param>
    /// <param name="allowedChars">Input string of allowed characters</param>
    /// <returns>True if string contains only allowed characters</returns>
    public static bool ValidateForAllowedChars(string str, string allowedChars)
    {
      // An empty string has no characters to reject, so it returns true.
      foreach (var ch in str)
        if (allowedChars.IndexOf(ch) < 0)
          return false;
      return true;
    }

    /// <summary>
    /// Returns type of coordinate by one of it hemisphere-specific letter. If hemisphere letter is missing, default type is used.
    /// </summary>
    /// <param name="str">Input string</param>
    /// <param name="defaultType">Default coordinate type</param>
    /// <returns>Coordinate type</returns>
    public static Type ParseCoordType(string str, Type defaultType)
    {
      // A string with no hemisphere letter passes both checks, so the default type is returned. A
      // string holding both N/S and E/W letters fails both checks and throws.
      str = str.Trim();
      var isLatitude = ValidateForAllowedChars(str, GeoCoord.Type.Latitude);
      var isLongitude = ValidateForAllowedChars(str, GeoCoord.Type.Longitude);

      if (!isLatitude && !isLongitude)
        throw new FormatException(string.Format("Wrong format of latitude or longitude string: {0}", str));
      if (isLatitude && !isLongitude)
        return GeoCoord.Type.Latitude;
      // This branch can only be reached with isLongitude set, so the inner test always holds here.
      if (!isLatitude)
        if (isLongitude)
          return GeoCoord.Type.Longitude;
      return defaultType;
    }

    /// <summary>
    /// Returns string according to the specified format description
    /// </summary>
    /// <param name="format">Coordinate format</param>
    /// <returns>String representation of coordinate</returns>
    public string ToString(GeoCoord.Format format)
    {
      // Hemisphere letter before first integer part
      var str = "";
      var value = this.value;
      // With Sign or LetterBefore the symbol goes in front; only LetterAfter appends it after the
      // loop. The sign itself is taken from the value before it is made absolute below.
      if (format.GetHemisphere() != GeoCoord.Format.Hemisphere.LetterAfter)
        str += format.GetHemisphereStr(this);
      if (value < 0)
        value = Math.Abs(value);

      // Integer parts
      var dms = new DMS(value, format.GetOutputFormat());
      var carryFlag = false;
      // The tail is rounded to text before the integer parts are printed. When rounding reaches 1,
      // the carry goes up into DMS first, so 59.9999999 minutes prints as the next whole degree
      // and not as 59.1000000.
      var tailStr = format.ComposeTailStr(dms.Tail, out carryFlag);
      if (carryFlag)
        dms.ApplyCarryFromTail();
      // Degrees are padded to 2 places for latitude and 3 for longitude, which only has an effect
      // with AllFieldsPadded.
      str += format.Int2Str(dms.Degrees, type == Type.Latitude ? 2 : 3);

      switch (format.GetOutputFormat())
      {
        case DMS.Format.DegreesOnly:
          if (tailStr.Length > 0)
          {
            str += GeoCoord.Point;
            str += tailStr;
          }
          str += format.GetSeparatorStr(GeoCoord.Format.Element.Degrees);
          break;
        case DMS.Format.DegreesMinutes:
          str += format.GetSeparatorStr(GeoCoord.Format.Element.Degrees);
          // AsShortAsPossible leaves out a zero minutes field with no tail, so 30.0 in
          // DegreesMinutes prints as just the degrees and their separator.
          if (format.GetStyle() != GeoCoord.Format.Style.AsShortAsPossible || dms.Minutes > 0 || tailStr.Length > 0)
          {
            str += format.Int2Str(dms.Minutes, 2);
            if (tailStr.Length > 0)
            {
              str += GeoCoord.Point;
              str += tailStr;
            }
            str += format.GetSeparatorStr(GeoCoord.Format.Element.Minutes);
          }
          break;
        case DMS.Format.DegreesMinutesSeconds:
          str += format.GetSeparatorStr(GeoCoord.Format.Element.Degrees);
          if (format.GetStyle() != GeoCoord.Format.Style.AsShortAsPossible || dms.Minutes > 0 || dms.Seconds > 0 || tailStr.Length > 0)
          {
            str += format.Int2Str(dms.Minutes, 2);
            str += format.GetSeparatorStr(GeoCoord.Format.Element.Minutes);
            // The seconds field is dropped on its own when it is zero, even if the minutes field
            // was printed.
            if (format.GetStyle() != GeoCoord.Format.Style.AsShortAsPossible || dms.Seconds > 0 || tailStr.Length > 0)
            {
              str += format.Int2Str(dms.Seconds, 2);
              if (tailStr.Length > 0)
              {
                str += GeoCoord.Point;
                str += tailStr;
              }
              str += format.GetSeparatorStr(GeoCoord.Format.Element.Seconds);
            }
          }
          break;
      }

      // Hemisphere letter after last integer part
      if (format.GetHemisphere() == GeoCoord.Format.Hemisphere.LetterAfter)
        str += format.GetHemisphereStr(this);
      // Trim removes the padding space GetHemisphereStr adds with the Space separator, as well as
      // a trailing Space separator.
      return str.Trim();
    }

    /// <summary>
    /// Parses a string into a coordinate of a given type
    /// </summary>
    /// <param name="str">Input string</param>
    /// <param name="type">Coordinate type</param>
    /// <returns>Parsed coordinate</returns>
    public static GeoCoord Parse(string str, Type type)
    {
      // The parser works in its constructor and throws on bad input, so a GeoCoord is only built
      // when parsing succeeded.
      var parser = new Parser(str, type);
      var coordinate = parser.GetCoordinate();
      return new GeoCoord(coordinate, type);
    }

    /// <summary>
    /// DMS coordinate representation
    /// </summary>
    public class DMS
    {
      /// <summary>
      /// Format type
      /// </summary>
      public enum Format
      {
        /// <summary>
        /// Degrees only
        /// </summary>
        DegreesOnly,
        /// <summary>
        /// Degrees and minutes
        /// </summary>
        DegreesMinutes,
        /// <summary>
        /// Degrees, minutes and seconds
        /// </summary>
        DegreesMinutesSeconds
      };

      private readonly Format format;
      private int degrees;
      private int minutes;
      private int seconds;
      private double tail;

      /// <summary>
      /// Degrees value
      /// </summary>
      public int Degrees { get { return this.degrees; } }
      /// <summary>
      /// Minutes value
      /// </summary>
      public int Minutes { get { return this.minutes; } }
      /// <summary>
      /// Seconds value
      /// </summary>
      public int Seconds { get { return this.seconds; } }
      /// <summary>
      /// Minute fraction
      /// </summary>
      public double Tail { get { return this.tail; } }

      /// <summary>
      /// Coordinate format. Actual fields values depend on the format type.
      /// For example, DegreesOnly format contains no Minutes and no Seconds (they are always zero), so minutes and seconds values are contained in tail value.
      /// </summary>
      public DMS(double coord, Format format)
      {
        this.format = format;
        // The cast truncates toward zero. Callers pass a non-negative value, since ToString takes
        // Math.Abs first.
        this.degrees = (int)coord;
        if (this.format == Format.DegreesOnly)
        {
          this.minutes = 0;
          this.seconds = 0;
          // In DegreesOnly format the whole fraction of a degree is the tail. For example, 12.75
          // gives degrees 12 and tail 0.75.
          this.tail = coord - this.degrees;
        }
        else
        {
          var minutes = (coord - degrees) * 60.0;
          this.minutes = (int)minutes;
          if (this.format == Format.DegreesMinutes)
          {
            this.seconds = 0;
            this.tail = minutes - this.minutes;
          }
          else
          {
            // This example shows how each field is derived: 12.7525 gives minutes 45.15, then
            // minutes 45, seconds 9.0, seconds 9 and tail of about 0.0.
            var seconds = (minutes - Minutes) * 60;
            this.seconds = (int)seconds;
            this.tail = seconds - this.seconds;
          }
        }
        // Floating-point subtraction can leave a tiny negative tail. Clamping it to zero keeps the
        // tail text from getting a minus sign.
        if (tail < 0)
          tail = 0;
      }

      /// <summary>
      /// Incrementing by 1 last non-zero element. For example, incrementing DMS for DegreesMinutes format increments Minutes by 1if Minutes are not zero, and increments Degrees otherwise.
      /// This method is designed to simlify the task of carrying the integer part from tail.
      /// </summary>
      public void ApplyCarryFromTail()
      {
        // The carry always goes into the lowest integer field for the format, whatever its value,
        // and overflow at 60 ripples upward. Degrees themselves are not wrapped, so carrying into
        // 90 or 180 is left as it is.
        switch (this.format)
        {
          case DMS.Format.DegreesOnly:
            // Carring to the declared integer part
            degrees++;
            break;
          case DMS.Format.DegreesMinutes:
            minutes += 1;
            if (minutes == 60)
            {
              minutes = 0;
              degrees++;
            }
            break;
          case DMS.Format.DegreesMinutesSeconds:
            seconds += 1;
            if (seconds == 60)
            {
              seconds = 0;
              minutes++;
              if (minutes == 60)
              {
                degrees++;
                minutes = 0;
              }
            }
            break;
        }
      }

    }

    /// <summary>
    /// Format settings for coordinate component formatting
    /// </summary>
    public class Format
    {
      /// <summary>
      /// Element type
      /// </summary>
      public enum Element
      {
        /// <summary>
        /// Degrees
        /// </summary>
        Degrees,
        /// <summary>
        /// Minutes
        /// </summary>
        Minutes,
        /// <summary>
        /// Seconds
        /// </summary>
        Seconds,
        /// <summary>
        /// Tail
        /// </summary>
        Tail
      };

      /// <summary>
      /// Hemisphere symbol type
      /// </summary>
      public enum Hemisphere
      {
        /// <summary>
        /// Hemisphere-related sign (+/-)
        /// </summary>
        Sign,
        /// <summary>
        /// Hemisphere-related letter before first integer element
        /// </summary>
        LetterBefore,
        /// <summary>
        /// Hemisphere-related letter after last integer element
        /// </summary>
        LetterAfter
      };

      /// <summary>
      /// Separator one
      /// </summary>
      public enum Separator
      {
        /// <summary>
        /// Degree/Minutes/Second symbols
        /// </summary>
        Degree,
        /// <summary>
        /// Points
        /// </summary>
        Point,
        /// <summary>
        /// Semicolon
        /// </summary>
        Semicolon,
        /// <summary>
        /// Letters Degrees/Minutes/Seconds
        /// </summary>
        Letter,
        /// <summary>
        ///Space
        /// </summary>
        Space
      };

      /// <summary>
      /// Style determines which integer elements of the coordinate string are printed
      /// </summary>
      public enum Style
      {
        /// <summary>
        /// Minimum possible number of elements
        /// </summary>
        AsShortAsPossible,
        /// <summary>
        /// All possible elements
        /// </summary>
        AllFields,
        /// <summary>
        /// All possible elements with padding by leading zeroes
        /// </summary>
        AllFieldsPadded
      };

      private DMS.Format outputFormat;
      private Separator separator;
      private Hemisphere hemisphere;
      private Style style;
      private int tailPrecision;

      /// <summary>
      /// Constructor. All the format settings are default: DMS output, degree-related separator, hemisphere letters as prefix, minimum number of elements to print fractional part.
      /// </summary>
      public Format()
      {
        this.outputFormat = DMS.Format.DegreesMinutesSeconds;
        this.separator = Separator.Degree;
        this.hemisphere = Hemisphere.LetterBefore;
        // A tail precision of -1 means unset. ComposeTailStr then uses up to MaxTailPrecision
        // optional digits.
        this.style = Style.AsShortAsPossible;
        tailPrecision = -1;
      }

      /// <summary>
      /// Set output format
      /// </summary>
      /// <param name="format">New output format</param>
      public void SetOutputFormat(DMS.Format format)
      {
        this.outputFormat = format;
      }
      /// <summary>
      /// Set separator type
      /// </summary>
      /// <param name="separatorType">New separator</param>
      public void SetSeparator(Separator separatorType)
      {
        this.separator = separatorType;
      }
      /// <summary>
      /// Set hemisphere letter position
      /// </summary>
      /// <param name="hemisphereType">New position</param>
      public void SetHemisphere(Hemisphere hemisphereType)
      {
        this.hemisphere = hemisphereType;
      }
      /// <summary>
      /// Set style
      /// </summary>
      /// <param name="styleValue"></param>
      public void SetStyle(Style styleValue)
      {
        this.style = styleValue;
      }
      /// <summary>
      /// Set tail precision (maximum number of digits in fractional part)
      /// </summary>
      /// <param name="tailPrecisionValue">Maximum number of digits( max value is equal to <see cref="MaxTailPrecision"/>)</param>
      public void SetTailPrecision(int tailPrecisionValue)
      {
        // Only the upper bound is clamped. Zero and negative values are stored as they are, and
        // ComposeTailStr treats them as unset, except that 0 stops AllFieldsPadded from padding.
        this.tailPrecision = tailPrecisionValue > GeoCoord.MaxTailPrecision ? GeoCoord.MaxTailPrecision : tailPrecisionValue;
      }

      /// <summary>
      /// Get output format
      /// </summary>
      /// <returns></returns>
      public DMS.Format GetOutputFormat()
      {
        return this.outputFormat;
      }
      /// <summary>
      /// Get separator
      /// </summary>
      /// <returns></returns>
      public Separator GetSeparator()
      {
        return this.separator;
      }
      /// <summary>
      /// Get hemisphere letter position
      /// </summary>
      /// <returns></returns>
      public Hemisphere GetHemisphere()
      {
        return this.hemisphere;
      }
      /// <summary>
      /// Get style
      /// </summary>
      /// <returns></returns>
      public Style GetStyle()
      {
        return this.style;
      }
      /// <summary>
      /// Get maximum number of digits of fractional part
      /// </summary>
      /// <returns></returns>
      public int GetTailPrecision()
      {
        return tailPrecision;
      }

      /// <summary>
      /// Returns string containing separator of a given format type
      /// </summary>
      /// <param name="element">Coordinate element type, after which the separator should be placed</param>
      /// <returns></returns>
      public string GetSeparatorStr(Element element)
      {
        var str = "";
        switch (element)
        {
          case Element.Degrees:
            // The Point separator adds nothing after degrees, minutes or seconds, so values are
            // joined only by the decimal points of their tails.
            switch (this.separator)
            {
              case Separator.Degree:
                str += Degree; break;
              case Separator.Semicolon:
                str += Semicolon; break;
              case Separator.Letter:
                str += Letter; break;
              case Separator.Space:
                str += Space; break;
            }
            break;
          case Element.Minutes:
            switch (this.separator)
            {
              case Separator.Degree:
              case Separator.Letter:
                str += GeoCoord.Minute; break;
              case Separator.Semicolon:
                str += Semicolon; break;
              case Separator.Space:
                str += Space; break;
            }
            break;
          case Element.Seconds:
            // Only the Degree and Letter separators end the seconds field. Semicolon and Space add
            // nothing, so the string does not end with a separator.
            switch (this.separator)
            {
              case Separator.Degree:
              case Separator.Letter:
                str += GeoCoord.Second; break;
            }
            break;
        }
        return str;
      }

      /// <summary>
      /// Returns string containing a hemisphere-related symbol according to the given coordinate value and format settings.
      /// Designed to simplify the printing of the string.
      /// </summary>
      /// <param name="coord">Coordinate</param>
      /// <returns>String with symbol</returns>
      public string GetHemisphereStr(GeoCoord coord)
      {
        // With the Space separator, a space is put between the number and a trailing letter, or
        // between a leading letter and the number.
        var str = (this.separator == Separator.Space && this.hemisphere == Hemisphere.LetterAfter) ? " " : "";
        if (this.hemisphere == Hemisphere.Sign)
        {
          // Under AsShortAsPossible a plus sign is left out, but a minus sign is always shown.
          if (this.style != Style.AsShortAsPossible || coord.GetValue() < 0)
            str += (coord.GetValue() < 0 ? Minus : Plus);
        }
        else if (coord.GetCoordType() == GeoCoord.Type.Latitude)
          str += (coord.GetValue() < 0 ? SouthHemisphere : NorthHemisphere);
        else if (coord.GetCoordType() == GeoCoord.Type.Longitude)
          str += (coord.GetValue() < 0 ? WestHemisphere : EastHemisphere);
        if (this.separator == Separator.Space && this.hemisphere == Hemisphere.LetterBefore)
          str += Space;
        return str;
      }

      /// <summary>
      /// Converts integer value to string taking into account the format style
      /// </summary>
      /// <param name="value">Integer value</param>
      /// <param name="fixedWidth">Fixes the string width is a case of AllFieldsPadded style</param>
      /// <returns>String</returns>
      /// <remarks>For example, if float value of 64.512 is rounded to integer part of 65 in conversion to DMS,
      /// AllFieldsPadded format will produce an integer part string of "065"</remarks>
      public string Int2Str(int value, int fixedWidth)
      {
        string valueStr;
        if (style != GeoCoord.Format.Style.AllFieldsPadded)
        {
          valueStr = value.ToString(CultureInfo.InvariantCulture);
        }
        else
        {
          // Determining the string length and pad zeroes
          var pattern = new string('0', fixedWidth);
          // The doubled braces make this a format string such as "{0:000}", so 5 with width 3
          // prints as "005".
          var formatStr = string.Format("{{0:{0}}}", pattern);
          valueStr = string.Format(CultureInfo.InvariantCulture, formatStr, value);
        }
        return valueStr;
      }

      /// <summary>
      /// Returns string containing fractional part according to format settings.
      /// </summary>
      /// <param name="tail">Fractional part value</param>
      /// <param name="carryFlag">Carry flag indicates that fractional part is very close to integer and should be rounded to it</param>
      /// <returns>Fractional part string</returns>
      public string ComposeTailStr(double tail, out bool carryFlag)
      {
        // A '#' digit is optional and drops trailing zeros, while a '0' digit forces them. For
        // example, 0.5 with precision 3 gives ".5" or ".500".
        var zeroChr = style == Style.AsShortAsPossible ? '#' : '0';
        var pattern = tailPrecision > 0 ? new string(zeroChr, tailPrecision) : new string('#', MaxTailPrecision);
        var formatStr = string.Format("{{0:.{0}}}", pattern);
        // A custom format with no leading zero renders 0.25 as ".25" and a value that rounds to 1
        // as "1". That leading "1" is how the carry is detected.
        var tailStr = string.Format(CultureInfo.InvariantCulture, formatStr, tail);

        // Determining carry flag
        carryFlag = tailStr.StartsWith("1");
        if (carryFlag)
          tailStr = string.Empty;

        // Omitting "0." from string beginning
        tailStr = tailStr.TrimStart('.');
        // Under AsShortAsPossible an empty tail means no decimal point is printed. The other
        // styles always print a tail.
        if (tailStr.Length == 0)
        {
          // If zero is printed with a padding, it should be replaced from "" to "0" for AllFields mode
          if (style == Style.AllFields)
            tailStr = "0";
          else if (style == Style.AllFieldsPadded && tailPrecision != 0)
            // PAdding of the tail string to selected length
            tailStr = new string('0', tailPrecision > 0 ? tailPrecision : MaxTailPrecision);
        }

        return tailStr;
      }
    }

    internal class Parser
    {
      private enum State
      {
        HeadingHemisphere,
        Sign,
        Degrees,
        Minutes,
        Seconds,
        TailDegrees,
        TailMinutes,
        TailSeconds,
        TrailingHemisphere,
        Parsed
      };
      private enum HemisphereType { Heading, Trailing };

      private int pos;
      private readonly string str;

      private readonly Type type;
      private double value;
      private double sign;
      private bool isHemisphereFound;
      private bool isSignFound;

      public Parser(string inputStr, Type coordType)
      {
        this.pos = 0;
        // Parsing is upper-case only, so lower-case hemisphere and 'd' letters are folded here.
        // The whole parse runs in the constructor and throws on failure.
        this.str = inputStr.Trim().ToUpperInvariant();
        this.value = 0;
        this.type = coordType;

        this.sign = 1;
        this.isHemisphereFound = false;
        this.isSignFound = false;

        this.Parse();
      }

      /// <summary>
      /// After the input string has been parsed, the resulted coordinate value could be fetched from the parser object.
      /// </summary>
      /// <returns>Coordinate value</returns>
      public double GetCoordinate()
      {
        return this.value * this.sign;
      }

      private void ClearResult()
      {
        value = 0;
        sign = 1;
        pos = 0;
        isHemisphereFound = false;
        isSignFound = false;
      }

      private char GetCurrChar()
      {
        // Past the end this returns '\0', which every state treats as end of input.
        if (pos < 0 || pos >= str.Length)
          return '\0';
        return str[pos];
      }

      private void GoToNextChar()
      {
        if (pos < this.str.Length)
          pos++;
      }

      private void GoToPrevChar()
      {
        if (pos > 0)
          pos--;
      }

      private void SkipWhitespace()
      {
        while ((pos >= 0) && (pos < str.Length) && (Char.IsWhiteSpace(str[pos])))
          this.pos++;
      }

      private State ParseHemisphere(HemisphereType hemisphereType)
      {
        this.SkipWhitespace();
        var ch = this.GetCurrChar();
        switch (ch)
        {
          case GeoCoord.NorthHemisphere:
          case GeoCoord.SouthHemisphere:
          case GeoCoord.EastHemisphere:
          case GeoCoord.WestHemisphere:
            {
              if (this.isHemisphereFound)
                throw new Exception("Hemisphere specified twice");

              // A sign and a hemisphere letter may both appear only if they agree, for example
              // "-S"; a letter such as "+S" conflicts and throws.
              if (isSignFound)
                if ((sign < 0 && ch == GeoCoord.NorthHemisphere) ||
                    (sign > 0 && ch == GeoCoord.SouthHemisphere) ||
                    (sign < 0 && ch == GeoCoord.EastHemisphere) ||
                    (sign > 0 && ch == GeoCoord.WestHemisphere))
                  throw new Exception("Hemisphere not corresponds to sign");
              if (type == GeoCoord.Type.Longitude && (ch == NorthHemisphere || ch == SouthHemisphere))
                throw new Exception(string.Format("'{0}' prefix corresponds to latitude, but longitude expected", ch));
              if (this.type == GeoCoord.Type.Latitude && (ch == EastHemisphere || ch == WestHemisphere))
                throw new Exception(string.Format("'{0}' prefix corresponds to longitude, but latitude expected", ch));

              if (ch == GeoCoord.SouthHemisphere || ch == GeoCoord.WestHemisphere)
                sign = -1;
              isHemisphereFound = true;

              GoToNextChar();
              break;
            }
          default:
            {
              // A heading letter is optional, but the trailing position accepts nothing other than
              // a hemisphere letter.
              if (hemisphereType == GeoCoord.Parser.HemisphereType.Trailing)
                throw new Exception("Wrong symbol found");
              break;
            }
        }
        if (hemisphereType == HemisphereType.Heading)
        {
          SkipWhitespace();
          return State.Sign;
        }
        return State.Parsed;
      }

      private State ParseSign()
      {
        var ch = this.GetCurrChar();
        switch (ch)
        {
          case '+':
          case '-':
            {
              if (isHemisphereFound)
                if ((sign < 0 && ch == '+') ||
                    (sign > 0 && ch == '-'))
                  throw new Exception("Sign of the coordinate doesn't correspond to the given hemisphere");
              if (ch == '-') sign = -1;
              isSignFound = true;

              GoToNextChar();
              break;
            }
        }
        SkipWhitespace();
        return State.Degrees;
      }

      /// <summary>
      /// Only the first 6 digits are accumulated. The 7th digit rounds the last kept digit, and any
      /// further digits are read but ignored. For example, "1234567" gives 123457 with a digits
      /// count of 6.
      /// </summary>
      private double ParseIntCountDigits(int maxValue, out int digitsCount)
      {
        // Minimum count of digits needed to properly round to 6th figure after comma
        const int minNeededDigitsCount = 7;

        int intValue = 0;
        int forwardNumRange = 0;
        while (pos < this.str.Length)
        {
          char ch = this.GetCurrChar();
          if (!Char.IsDigit(ch))
            break;
          forwardNumRange++;
          int decDigitValue = ch - '0';

          if (forwardNumRange > GeoCoord.MaxTailPrecision)
          {
            if (forwardNumRange == minNeededDigitsCount && decDigitValue >= 5)
              intValue++;
          }
          else
          {
            intValue = (intValue * 10) + decDigitValue;
          }

          GoToNextChar();
        }

        // Degrees are limited to 90 or 180 and minutes and seconds to 60, so 60 itself is accepted
        // for minutes and seconds.
        if (intValue > maxValue)
          throw new Exception("Value of coordinate element exceeds maximum allowed value");
        digitsCount = (forwardNumRange > GeoCoord.MaxTailPrecision) ? GeoCoord.MaxTailPrecision : forwardNumRange;

        return intValue;
      }

      private double ParseInt(int maxValue)
      {
        int digitsCount = 0;
        return ParseIntCountDigits(maxValue, out digitsCount);
      }

      private double ParseTail(double divisor)
      {
        int digitCount = 0;
        var digits = ParseIntCountDigits((int)(Math.Pow(10, GeoCoord.MaxTailPrecision)), out digitCount);

        // When a degree fraction of full precision rounds to below 3, meaning 0.000002 or less, it
        // is dropped to zero.
        if (digitCount == GeoCoord.MaxTailPrecision && digits < 3 && divisor == 1)
          digits = 0;
        // The digit count is used as the scale, so "5" means 0.5 and "05" means 0.05, before
        // dividing by 60 or 3600 for minutes or seconds.
        return (digits / Math.Pow(10, digitCount)) / divisor;
      }

      private State ParseDegrees()
      {
        var newState = State.Degrees;

        this.value = ParseInt(type == GeoCoord.Type.Latitude ? 90 : 180);

        var ch = this.GetCurrChar();
        if (ch == '\0')
          // Single coordinate
          newState = State.Parsed;
        else if (ch == GeoCoord.Degree || ch == Semicolon || ch == GeoCoord.Letter)
        {
          GoToNextChar();
          SkipWhitespace();
          newState = State.Minutes;
        }
        else if (ch == GeoCoord.Point)
        {
          GoToNextChar();
          newState = State.TailDegrees;
        }
        else if (char.IsWhiteSpace(ch))
        {
          // Whitespace skip
          this.SkipWhitespace();
          ch = this.GetCurrChar();
          if (Char.IsDigit(ch))
            newState = State.Minutes;
          else if (ch == GeoCoord.Degree || ch == Semicolon || ch == GeoCoord.Letter)
          {
            GoToNextChar();
            SkipWhitespace();
            newState = State.Minutes;
          }
          else
          {
            // Single coordinate
            newState = State.TrailingHemisphere;
          }
        }
        else
          // Single coordinate
          newState = State.TrailingHemisphere;
        return newState;
      }

      private State ParseMinutes()
      {
        var newState = State.Minutes;

        this.value += ParseInt(60) / 60.0;

        var ch = this.GetCurrChar();
        if (ch == '\0')
          newState = State.Parsed;
        else if (ch == GeoCoord.Minute || ch == GeoCoord.Semicolon)
        {
          GoToNextChar();
          SkipWhitespace();
          newState = State.Seconds;
        }
        else if (ch == GeoCoord.Point)
        {
          GoToNextChar();
          newState = State.TailMinutes;
        }
        else if (Char.IsWhiteSpace(ch))
        {
          // Whitespace skip
          this.SkipWhitespace();
          ch = this.GetCurrChar();
          // Single coordinate
          if (Char.IsDigit(ch))
            newState = State.Seconds;
          else if (ch == Minute || ch == Semicolon)
          {
            GoToNextChar();
            SkipWhitespace();
            newState = State.Seconds;
          }
          else
          {
            // Single coordinate
            newState = State.TrailingHemisphere;
          }
        }
        else
          // Single coordinate
          newState = State.TrailingHemisphere;
        return newState;
      }

      private State ParseSeconds()
      {
        var newState = State.Seconds;

        this.value += ParseInt(60) / 3600.0;

        var ch = this.GetCurrChar();
        if (ch == '\0')
          newState = State.Parsed;
        else if (ch == GeoCoord.Second)
        {
          GoToNextChar();
          SkipWhitespace();
          newState = State.TrailingHemisphere;
        }
        else if (ch == GeoCoord.Point)
        {
          GoToNextChar();
          newState = State.TailSeconds;
        }
        else if (Char.IsWhiteSpace(ch))
        {
          // Whitespace skip
          this.SkipWhitespace();
          ch = this.GetCurrChar();
          if (ch == Second)
          {
            GoToNextChar();
            SkipWhitespace();
            newState = State.TrailingHemisphere;
          }
          else
          {
            // Single coordinate
            newState = State.TrailingHemisphere;
          }
        }
        else
          // Single coordinate
          newState = State.TrailingHemisphere;
        return newState;
      }

      private State ParseTailDegrees()
      {
        var newState = State.TailDegrees;

        this.value += ParseTail(1);

        var ch = this.GetCurrChar();
        if (ch == '\0')
          newState = State.Parsed;
        else if (ch == GeoCoord.Degree || ch == GeoCoord.Letter)
        {
          GoToNextChar();
          SkipWhitespace();
          newState = State.TrailingHemisphere;
        }
        else if (char.IsWhiteSpace(ch))
        {
          // Whitespace skip
          this.SkipWhitespace();
          ch = this.GetCurrChar();

          // Single coordinate
          if (ch == GeoCoord.Degree || ch == GeoCoord.Letter)
          {
            GoToNextChar();
            this.SkipWhitespace();
            newState = State.TrailingHemisphere;
          }
          else
          {
            // Single coordinate
            newState = State.TrailingHemisphere;
          }
        }
        else
          // Single coordinate
          newState = State.TrailingHemisphere;
        return newState;
      }

      private State ParseTailMinutes()
      {
        var newState = State.TailMinutes;

        this.value += ParseTail(60);

        var ch = this.GetCurrChar();
        if (ch == '\0')
        {
          newState = State.Parsed;
        }
        else if (ch == GeoCoord.Minute)
        {
          GoToNextChar();
          SkipWhitespace();
          newState = State.TrailingHemisphere;
        }
        else if (char.IsWhiteSpace(ch))
        {
          // Whitespace skip
          this.SkipWhitespace();
          ch = this.GetCurrChar();
          // Single coordinate
          if (ch == Minute)
          {
            GoToNextChar();
            SkipWhitespace();
            newState = State.TrailingHemisphere;
          }
          else
          {
            // Single coordinate
            newState = State.TrailingHemisphere;
          }
        }
        else
          // Single coordinate
          newState = State.TrailingHemisphere;
        return newState;
      }

      private State ParseTailSeconds()
      {
        var newState = State.TailSeconds;

        this.value += ParseTail(3600);

        var ch = this.GetCurrChar();
        if (ch == '\0')
        {
          newState = State.Parsed;
        }
        else if (ch == GeoCoord.Second)
        {
          GoToNextChar();
          SkipWhitespace();
          newState = State.TrailingHemisphere;
        }
        else if (char.IsWhiteSpace(ch))
        {
          // Whitespace skip
          this.SkipWhitespace();
          ch = this.GetCurrChar();
          // Single coordinate
          if (ch == Second)
          {
            GoToNextChar();
            SkipWhitespace();
            newState = State.TrailingHemisphere;
          }
          else
          {
            // Single coordinate
            newState = State.TrailingHemisphere;
          }
        }
        else
          // Single coordinate
          newState = State.TrailingHemisphere;
        return newState;
      }

      private void Parse()
      {
        ClearResult();
        if (this.str.Length == 0)
          throw new Exception("Input string is empty");

        State state = State.HeadingHemisphere;
        // The loop stops once pos reaches the end, so whichever state is pending at that point is
        // never run, and a trailing hemisphere is optional.
        while (pos < this.str.Length)
        {
          switch (state)
          {
            case State.HeadingHemisphere:
              state = this.ParseHemisphere(HemisphereType.Heading);
              break;
            case State.Sign:
              state = this.ParseSign();
              break;
            case State.Degrees:
              state = this.ParseDegrees();
              break;
            case State.Minutes:
              state = this.ParseMinutes();
              break;
            case State.Seconds:
              state = this.ParseSeconds();
              break;
            case State.TailDegrees:
              state = this.ParseTailDegrees();
              break;
            case State.TailMinutes:
              state = this.ParseTailMinutes();
              break;
            case State.TailSeconds:
              state = this.ParseTailSeconds();
              break;
            case State.TrailingHemisphere:
              state = this.ParseHemisphere(HemisphereType.Trailing);
              break;
            case State.Parsed:
            default:
              {
                SkipWhitespace();
                var ch = this.GetCurrChar();
                // This check only runs while input remains. A state that ends in Parsed with text
                // still left makes that text an error.
                if (ch != 0)
                  throw new Exception(string.Format("Wrong symbol '{0}'found after successfully parsed coordinate", ch));
                break;
              }
          }
        }
      }
    }
  }
}
