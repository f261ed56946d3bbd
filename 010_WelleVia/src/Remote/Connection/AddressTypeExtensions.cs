/*
 * Maps each AddressType value to the fixed upper-case identifier string for it, and returns
 * "UNDEFINED" for any other value.
 */
namespace WelleVia.Remote.Connection
{
  public static class AddressTypeExtensions
  {
    public static string GetStringId(this AddressType connType)
    {
      switch (connType)
      {
        case AddressType.Gpib: return @"GPIB";
        case AddressType.Usb: return @"USB";
        case AddressType.Tcp: return @"TCPIP";
        case AddressType.Raw: return @"RAW";
        default: return @"UNDEFINED";
      }
    }
  }
}
