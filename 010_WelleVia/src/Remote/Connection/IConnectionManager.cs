using System.Collections.Generic;

namespace WelleVia.Remote.Connection
{
  /// <summary>
  /// Keeps known connections, which of them are selected and the single active one, all keyed by
  /// address string.
  /// </summary>
  public interface IConnectionManager
  {
    void Add(ConnectionInfo info);
    void Remove(ConnectionInfo info);

    bool IsVisaInstalled();
    /// <summary>
    /// With scan set, the list is refreshed by probing for instruments before it is returned.
    /// </summary>
    List<ConnectionInfo> GetList(bool scan);
    List<ConnectionInfo> GetSelectedList();

    ConnectionInfo GetActiveConnection();
    void SetActiveConnection(string address);

    void Select(string address, bool select);
    bool IsSelected(string address);
    bool IsActive(string address);

    /// <summary>
    /// Serialize and UnSerialize round-trip the list as a string for saving settings.
    /// </summary>
    string Serialize();
    void UnSerialize(string stream);

    void Clear();

    /// <summary>
    /// Call after changing the list so selection and the active item agree again.
    /// </summary>
    void SyncSelectedAndActiveItems();
  }
}
