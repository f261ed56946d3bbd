namespace WelleVia.Remote.Connection
{
  /// <summary>
  /// Undefined is the default value for an unset address.
  /// </summary>
  public enum AddressType
  {
    Undefined,
    Gpib,
    Usb,
    Tcp,
    Raw
  }
}
