using System;

namespace WelleVia.Utils.Parameters
{
  public abstract class ParamValue<T> : ParamAbstract
    where T : IComparable
  {
    /// <summary>
    /// Overriding of our value is expected, for your own default value specifics.
    /// </summary>
    public virtual T Value
    {
      get { return paramStorage.Value; }
      set { paramStorage.Value = value; }
    }
    public T DefValue
    {
      get { return defaultValue; }
      set { defaultValue = value; }
    }

    /// <summary>
    /// Starts with an in-object storage; SetCustomParamStorage can swap it later.
    /// </summary>
    protected IParameterValueStorage<T> paramStorage = new VariableParamValueStorage();
    protected T defaultValue;

    public ParamValue(string name, char separator, T defaultValue)
      : base(name, separator)
    {
      this.defaultValue = defaultValue;
      paramStorage.Value = defaultValue;
    }
    public override bool IsValueDefault()
    {
      // Exact comparison against the default, used to skip optional parameters on save.
      return paramStorage.Value.CompareTo(defaultValue) == 0;
    }
    public void SetCustomParamStorage(IParameterValueStorage<T> storage)
    {
      var old = paramStorage;
      paramStorage = storage;
      // The current value is carried over, so the new storage's previous value is overwritten.
      paramStorage.Value = old.Value;
    }

    private class VariableParamValueStorage : IParameterValueStorage<T>
    {
      private T value;
      public T Value { get { return value; } set { this.value = value; } }
    }
  };

  /// <summary>
  /// Parameter with numeric range (e.g. range based value).
  /// If you want you own default value inside range you could elimiitate minimum.
  /// </summary>
  public abstract class ParamNumeric<T> : ParamValue<T>
    where T : IComparable
  {
    public T MinValue { get; set; } //overriding of min is prohibited
    public T MaxValue { get; set; }
    /// <summary>
    /// Overriding protection: SetValue() is expected sometimes instead of simple Value = parameter setting.
    /// </summary>
    public override T Value
    {
      // The getter reads storage directly, so a value set through a custom storage is not
      // range-checked.
      get { return this.paramStorage.Value; }
      set { SetValue(value); }
    }

    public ParamNumeric(string name, char separator, T min, T max, T def)
      : base(name, separator, def)
    {
      MinValue = min;
      MaxValue = max;
    }
    public void SetValue(T newValue)
    {
      // Out-of-range values are dropped without error and the old value is kept; both bounds are
      // inclusive.
      if (newValue.CompareTo(MinValue) >= 0 && newValue.CompareTo(MaxValue) <= 0)
        this.paramStorage.Value = newValue;
    }
  };
}
