namespace WelleVia.Remote.Recorder
{
  /// <summary>
  /// Maps a field to its id and label; check IsRegistered first.
  /// </summary>
  public interface IFieldTraits<T>
  {
    bool IsRegistered(T field);
    string GetId(T field);
    string GetLabel(T field);
  }
}
