namespace WelleVia.Utils.Parameters
{
  /// <summary>
  /// Generic get and set store for one parameter value.
  /// </summary>
  public interface IParameterValueStorage<T>
  {
    T Value { get; set; }
  }
}
