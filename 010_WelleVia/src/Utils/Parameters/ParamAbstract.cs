/*
 * Holds a named parameter that reads and writes itself as one text line of name, separator and
 * value. Subclasses convert the value with ValueToString and StringToValue. IsMatch finds a line
 * by the name before its first accepted separator, ignoring case. An unnamed parameter uses the
 * whole trimmed line as its value.
 */
using System.Collections.Generic;
using System.Linq;
using TalriTiaAppUtilities.ObnevelLog;

namespace WelleVia.Utils.Parameters
{
  /// <summary>
  /// Abstract prototype of parameters that can be (de)serialized.
  /// </summary>
  public abstract class ParamAbstract
  {
    public static readonly char Space = ' ';
    public static readonly char Tab = '\t';

    public string Name { get; private set; }

    public virtual bool IsValueDefault()
    {
      return false; //for most simple parameters
    }
    /// <summary>
    /// Returns the constructor's separator, so output always uses it even when Tab is also accepted
    /// on input.
    /// </summary>
    public char Separator //it's used mostly for sreialization and fuzzy/full word match
    {
      get
      {
        if (separators.Count <= 0)
          return Space;
        return separators[0];
      }
    }
    private readonly List<char> separators = new List<char>();

    protected ParamAbstract(string name, char separator)
    {
      Name = name ?? string.Empty;
      Name = Name.Trim();
      separators.Add(separator);
      // A space separator also accepts a tab when reading, so "Count\t5" matches a parameter named
      // Count.
      if (separator == Space)
        separators.Add(Tab);
    }
    /// <summary>
    /// Serializes given string value.
    /// </summary>
    /// <param name="value_str"></param>
    /// <returns>Our string.</returns>
    public string Serialize(string value_str)
    {
      var trimmed = string.IsNullOrEmpty(value_str) ? string.Empty : value_str.Trim();
      // Unnamed parameters write only the value. For Name Count, a space separator and value " 5
      // ", the result is "Count 5".
      if (string.IsNullOrEmpty(Name)) //Name is empty while value is possible not
        return trimmed;
      return Name + Separator + trimmed;
    }
    /// <summary>
    /// Serializes parameter's value.
    /// </summary>
    /// <returns>Our string.</returns>
    public virtual string Serialize()
    {
      return Serialize(ValueToString());
    }
    public virtual void Serialize(IList<string> parameters)
    {
      // Overwrites every line that matches the name, and appends a new line only when none
      // matched.
      bool matched = false;
      for (int i = 0; i < parameters.Count; ++i)
      {
        if (IsMatch(parameters[i]))
        {
          matched = true;
          parameters[i] = Serialize(ValueToString());
        }
      }
      if (!matched)
        parameters.Add(Serialize(ValueToString()));
    }
    public virtual bool UnSerialize(string parameter)
    {
      var  ret = false;
      if (!string.IsNullOrEmpty(parameter))
      {
        string value_str = null;
        if (string.IsNullOrEmpty(Name))
          value_str = parameter.Trim();
        else
        {
          var first = ExtractParameterName(parameter);
          if (first.Equals(Name, System.StringComparison.InvariantCultureIgnoreCase))
          {
            // For "count 5" and Name Count, val_raw is " 5". The space is checked and dropped,
            // leaving "5".
            var val_raw = parameter.Substring(Name.Length);
            // The character right after the name must be one of the accepted separators, as in
            // IsMatch.
            if (val_raw.Length > 0 && separators.Contains(val_raw[0]))
              value_str = val_raw.Substring(1).Trim();
          }
        }
        if (value_str != null)
          ret = StringToValue(value_str);
      }

      // Any failure is logged with the name and the raw line: an empty line, another name, a
      // missing separator or a rejected value.
      if (!ret)
      {
        var name = Name ?? string.Empty;
        Log.Error(name + " - " + parameter);
      }

      return ret;
    }
    public virtual bool UnSerialize(IList<string> parameterLines)
    {
      // Reads only the first matching line. With no match it reports success and leaves the value
      // unchanged.
      foreach (string s in parameterLines.Where(IsMatch))
        return UnSerialize(s);
      return true;
    }

    public abstract string ValueToString();
    public abstract bool StringToValue(string strValue);

    /// <summary>
    /// Returns the trimmed text before the first accepted separator, or empty when there is none,
    /// so a bare name without a separator never matches.
    /// </summary>
    private string ExtractParameterName(string parameter)
    {
      //the fast way
      var pos = parameter.IndexOfAny(separators.ToArray());
      if (pos < 0)
        return string.Empty;
      return parameter.Substring(0, pos).Trim();
    }
    public virtual bool IsMatch(string parameter)
    {
      var first = ExtractParameterName(parameter);
      return !string.IsNullOrEmpty(first) && first.Equals(Name, System.StringComparison.InvariantCultureIgnoreCase);
    }
  }
}
