using System;
using System.Collections.Generic;
using System.Linq;
using WelleVia.Utils.Parameters;

namespace WelleVia.Editors.Scenario.Parameters.ComplexSignals
{
  /// <summary>
  /// Parameter that is a list of complex signals (that's why each of them should support serializable parameters).
  /// </summary>
  /// <typeparam name="T"></typeparam>
  public abstract class ScenParamComplexSignals<T> : ScenParamInteger
    where T : ScenParamComplexSignal
  {
    /// <summary>
    /// The parameter's own numeric value is only written as the count of this list and is never
    /// read back into it.
    /// </summary>
    public List<T> Signals { get; private set; }

    protected abstract T CreateNewSignal();
    private readonly string _signalName;
    protected ScenParamComplexSignals(string paramName, int min, int max, string signalName)
      : base(paramName, min, max)
    {
      Signals = new List<T>();
      _signalName = signalName;
    }

    public override string ValueToString()
    {
      return Signals.Count.ToString();
    }
    public override string Serialize()
    {
      var ret = base.Serialize();

      for (int i = 0; i < Signals.Count; ++i)
      {
        // Headers are numbered from 1, for example "[InterferenceSignal 1]".
        var first_line = string.Format("[{0} {1}]", _signalName, i + 1);
        ret += Environment.NewLine + first_line;
        ret += Environment.NewLine + Signals[i].Serialize();
      }
      return ret;
    }
    public override bool UnSerialize(IList<string> parameters)
    {
      // The trailing space stops a name that only starts with the signal name from matching as a
      // header.
      var header = string.Format("[{0} ", _signalName);
      Signals.Clear();
      int curr = 0;
      while (curr >= 0 && curr < parameters.Count)
      {
        string s = parameters[curr];
        if (string.IsNullOrEmpty(s) || !s.StartsWith(header))
        {
          curr++;
          continue;
        }
        var sig = CreateNewSignal();
        // Reading restarts at the line where the signal stopped; a header with no readable lines
        // after it keeps its defaults and reading goes on from the next line.
        var next = sig.UnSerialize(parameters, curr + 1);
        curr = next > 0 ? next : curr + 1;
        Signals.Add(sig);
      }

      // Always true; the signal count line and the min/max range are not checked against the list.
      return true;
    }
    public void FirePrepareSaving()
    {
      foreach(var sig in Signals)
        sig.FirePrepareSaving();
    }
    public void FireSavingDone()
    {
      foreach (var sig in Signals)
        sig.FireSavingDone();
    }
  }

  /// <summary>
  /// Complex signal that contains various parameters.
  /// 1) header should be outside
  /// 2) first line should be skipped (it'll be processed by separate class)
  /// 3) lines with sub-parameters to be processed automatically
  /// </summary>
  public class ScenParamComplexSignal
  {
    protected readonly List<ParamAbstract> paramsList = new List<ParamAbstract>();
    /// <summary>
    /// List of parameter names that should be skipped during serialization.
    /// </summary>
    protected readonly List<string> optionalParams = new List<string>();

    public delegate void SerializationEventHandler();

    /// <summary>
    /// Runs before any line is read, even when no line is accepted.
    /// </summary>
    public event SerializationEventHandler OnPrepareUnserialize; //for cascade initialization
    public event SerializationEventHandler OnUnserializeDone; //fixing/validation
    public event SerializationEventHandler OnPrepareSerialize; //fixing/validation
    public event SerializationEventHandler OnSerializeDone; //not as echo event! for output parameters' updating purposes
    public event SerializationEventHandler OnPrepareSaving;
    public event SerializationEventHandler OnSavingDone;

    public string Serialize()
    {
      if (OnPrepareSerialize != null)
        OnPrepareSerialize();

      string ret = string.Empty;
      foreach (var p in paramsList)
      {
        // An optional parameter is left out only while it holds its default.
        if (optionalParams.Contains(p.Name) && p.IsValueDefault())
          continue;

        if (!string.IsNullOrEmpty(ret))
          ret += Environment.NewLine;
        ret += p.Serialize();
      }

      if (OnSerializeDone != null)
        OnSerializeDone();

      return ret;
    }
    public int UnSerialize(IList<string> lines, int startPos)
    {
      if (OnPrepareUnserialize != null)
        OnPrepareUnserialize();

      var ok = true;
      int curr = startPos;
      // Stops at the first line no parameter accepts (for example the next header) or that fails
      // to parse; that line is left for the caller.
      while (curr < lines.Count && ok != false)
      {
        var line = lines[curr];
        // Only the first matching parameter reads the line; no match gives false.
        ok = paramsList.Where(param => param.IsMatch(line))
                       .Select(param => param.UnSerialize(line))
                       .FirstOrDefault();
        if (ok)
        {
          ++curr;
        }
      }
      if (OnUnserializeDone != null)
        OnUnserializeDone();

      // Returns -1 when not even one line was consumed.
      if (curr <= startPos)
        return -1;
      return curr;
    }
    protected void Add(ParamAbstract parameter)
    {
      paramsList.Add(parameter);
    }
    protected void AddOptional(ParamAbstract parameter)
    {
      Add(parameter);
      // Optional entries are keyed by name, so another parameter with the same name is skipped
      // under the same rule.
      optionalParams.Add(parameter.Name);
    }
    public ParamAbstract GetParameter(string name)
    {
      // Exact, case-sensitive name; the first registered parameter with that name wins, null if
      // none.
      return paramsList.Find(p => p.Name == name);
    }
    public T GetParameterAs<T>(string name) where T : ParamAbstract
    {
      return GetParameter(name) as T;
    }
    public void FirePrepareSaving()
    {
      if (OnPrepareSaving != null)
        OnPrepareSaving();
    }
    public void FireSavingDone()
    {
      if (OnSavingDone != null)
        OnSavingDone();
    }
  }
}
