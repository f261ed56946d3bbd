/*
 * Converts doubles to and from text with metric prefixes for the property grid. Parsing splits a
 * leading numeric run from the rest of the text and scales it by the first letter after it.
 * Formatting picks the prefix that brings the number into a readable range and appends the unit
 * name of the PropGridItemPrefixSi bound to the grid row. PropGridItemPrefixSi also calls both
 * static helpers directly to build its description.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Items;

namespace TalriTiaAppControls.PropGridEx.Converters {
  public class PropGridItemConverterPrefixSi : DoubleConverter {
    /// <summary>
    /// The grid passes in the typed text. The cast requires a string, and parsing follows the
    /// prefix rules below rather than plain double parsing.
    /// </summary>
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
      return ConvertFromSiPrefixed((string)(value));
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType) {
      // Only rows backed by a PropGridItemPrefixSi have a unit name, so for any other descriptor
      // or item the value comes back unconverted.
      var item = context.PropertyDescriptor as PropGridItemPropDescriptor;
      if(item == null)
        return value;

      PropGridItemPrefixSi pItem = item.Item as PropGridItemPrefixSi;
      if(pItem == null)
        return value;

      // If the value can't become a double, DoubleConverter's own formatting is used instead.
      try {
        var val = Convert.ToDouble(value);
        return ConvertToSiPrefixed(val, pItem.UnitName);
      }
      catch(Exception) {
        return base.ConvertTo(context, culture, value, destType);
      }
    }

    /// <summary>
    /// Example: in "5 kV" the scan takes "5 " as the number and leaves "kV", and 'k' then scales 5
    /// to 5000. An unknown first letter leaves the number unscaled.
    /// </summary>
    public static double ConvertFromSiPrefixed(string sValue) {
      sValue = PropGridWrapper.AdjustDecimalSeparator(sValue);

      // Every character whose code is at or below '9' counts as part of the number: digits, but
      // also space, sign, comma and dot.
      int pos = 0;
      while(pos < sValue.Length && sValue[pos] <= '9')
        pos++;
      // If no letter is found, the whole text is parsed as a plain number in the current culture.
      if(pos >= sValue.Length)
        return Convert.ToDouble(sValue);

      // Text that starts with a letter yields 0.
      if(pos == 0)
        return 0.0;

      double dValue = Convert.ToDouble(sValue.Remove(pos));
      // TrimStart with an empty array strips leading white space before the prefix letter.
      sValue = sValue.Remove(0, pos).TrimStart(new char[0]);

      // A prefix applies only when at least two characters follow the number, so in "3m" the lone
      // 'm' is ignored and the result is 3.
      if(sValue.Length > 1) {
        switch(sValue[0]) {
          case 'y': dValue = dValue * 0.000000000000000000000001; break;
          case 'z': dValue = dValue * 0.000000000000000000001; break;
          case 'a': dValue = dValue * 0.000000000000000001; break;
          case 'f': dValue = dValue * 0.000000000000001; break;
          case 'p': dValue = dValue * 0.000000000001; break;
          case 'n': dValue = dValue * 0.000000001; break;
          case 'u': dValue = dValue * 0.000001; break;
          case 'm': dValue = dValue * 0.001; break;
          case 'k': case 'K': dValue = dValue * 1000.0; break;
          case 'M': dValue = dValue * 1000000.0; break;
          case 'G': case 'g': dValue = dValue * 1000000000.0; break;
          case 'T': case 't': dValue = dValue * 1000000000000.0; break;
          case 'P': dValue = dValue * 1000000000000000.0; break;
          case 'E': case 'e': dValue = dValue * 1000000000000000000.0; break;
          case 'Z': dValue = dValue * 1000000000000000000000.0; break;
          case 'Y': dValue = dValue * 1000000000000000000000000.0; break;
        }
      }

      return dValue;
    }

    /// <summary>
    /// Sets the sign aside, then scales by powers of 1000 until the magnitude fits. Example with
    /// unit "V": 2500 gives "2.5 kV", -0.5 gives "-500 mV" and 12 gives "12 V". The number is
    /// printed in the current culture.
    /// </summary>
    public static string ConvertToSiPrefixed(double dValue, string prefixName) {
      string sign = string.Empty;
      if(dValue < 0) {
        dValue = dValue * -1.0;
        sign = "-";
      }

      string bezeichnung = string.Empty;
      double newValue = dValue;

      // Below 1, the checks start at the smallest prefix and stop at the first product under 1000.
      // Values from 0.001 up to 1 fall through to milli, and values under 1e-24 still get 'y'.
      if(dValue < 1.0) {
        // Only an exact zero passes this test, because no positive double is below Double.Epsilon.
        // Zero is printed without a prefix.
        if(Math.Abs(0.0 - dValue) < Double.Epsilon) {
          newValue = dValue;
          bezeichnung = string.Empty;
        }
        else if((newValue = dValue * 1000000000000000000000000.0) < 1000.0) bezeichnung = "y";
        else if((newValue = dValue * 1000000000000000000000.0) < 1000.0) bezeichnung = "z";
        else if((newValue = dValue * 1000000000000000000.0) < 1000.0) bezeichnung = "a";
        else if((newValue = dValue * 1000000000000000.0) < 1000.0) bezeichnung = "f";
        else if((newValue = dValue * 1000000000000.0) < 1000.0) bezeichnung = "p";
        else if((newValue = dValue * 1000000000.0) < 1000.0) bezeichnung = "n";
        else if((newValue = dValue * 1000000.0) < 1000.0) bezeichnung = "u";
        else {
          newValue = dValue * 1000.0;
          bezeichnung = "m";
        }
      }
      else {
        // From 1 upward, the checks start at the largest prefix and take the first one whose
        // quotient is at least 1. Values under 1000 get no prefix.
        if((newValue = dValue / 1000000000000000000000000.0) >= 1.0) bezeichnung = "Y";
        else if((newValue = dValue / 1000000000000000000000.0) >= 1.0) bezeichnung = "Z";
        else if((newValue = dValue / 1000000000000000000.0) >= 1.0) bezeichnung = "E";
        else if((newValue = dValue / 1000000000000000.0) >= 1.0) bezeichnung = "P";
        else if((newValue = dValue / 1000000000000.0) >= 1.0) bezeichnung = "T";
        else if((newValue = dValue / 1000000000.0) >= 1.0) bezeichnung = "G";
        else if((newValue = dValue / 1000000.0) >= 1.0) bezeichnung = "M";
        else if((newValue = dValue / 1000.0) >= 1.0) bezeichnung = "k";
        else newValue = dValue;
      }

      // A space always separates the number from prefix and unit, so an empty unit name leaves a
      // trailing space after unprefixed values.
      return sign + Convert.ToString(newValue) + " " + bezeichnung + prefixName;
    }
  }
}
