namespace WelleVia.Remote.Device.Control
{
  /// <summary>
  /// Gives access to the current generator interface.
  /// </summary>
  public interface IGsgEquipmentProvider
  {
    IGsgInterface Gsg { get; }
  }
}
