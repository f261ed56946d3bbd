/*
 * Static entry point for the remote layer; it chooses emulator or real implementations according
 * to EmulatorParams.IsUsed. Initialize is guarded by a flag, so repeated calls do nothing. It
 * starts the NiVisaManager for real hardware, creates the connection manager and loads the saved
 * connections from AppSettings.Remote when that is present. UnInitialize reverses these steps,
 * writes the connections back and drops the manager, so GetConnectionManager returns null outside
 * an Initialize and UnInitialize pair.
 */
using WelleVia.Remote.Connection;
using WelleVia.Remote.Device.Core;
using WelleVia.Remote.Device.Files;
using WelleVia.Utils.Settings;
using TalriTiaNiVisa;

namespace WelleVia.Remote
{
  public class RemoteClassFactory 
  {
    /// <summary>
    /// Null before Initialize and after UnInitialize. Each new Initialize creates a new manager and
    /// reloads it from the settings.
    /// </summary>
    static IConnectionManager connectionManager = null;
    private static readonly NiVisaManager visaManager = new NiVisaManager();

    private static bool isInitialized = false;
    public static void Initialize()
    {
      if(!isInitialized)
      {
        if (!WelleVia.Remote.Device.Core.EmulatorParams.IsUsed)
        {
          visaManager.Initialize();
        }
        if (connectionManager == null)
        {
          if (WelleVia.Remote.Device.Core.EmulatorParams.IsUsed)
          {
            connectionManager = new WelleVia.Remote.Connection.ConnectionManagerEmul();
          }
          else
          {
            connectionManager = new WelleVia.Remote.Connection.ConnectionManagerImpl(visaManager);
          }
          if (AppSettings.Remote != null)
          {
            connectionManager.UnSerialize(AppSettings.Remote.Connections.Value);
          }
        }
        isInitialized = true;
      }
    }
    public static void UnInitialize()
    {
      if(isInitialized)
      {
        if (!WelleVia.Remote.Device.Core.EmulatorParams.IsUsed)
        {
          visaManager.UnInitialize();
        }
        if (connectionManager != null)
        {
          if (AppSettings.Remote != null)
          {
            // Serialized before the reference is dropped, so connections changed during the
            // session are written back to AppSettings.
            AppSettings.Remote.Connections.Value = connectionManager.Serialize();
          }
          connectionManager = null;
        }
        isInitialized = false;
      }
    }
    public static IDevice CreateDevice()
    {
      if (WelleVia.Remote.Device.Core.EmulatorParams.IsUsed)
      {
        return new DeviceEmul();
      }
      return new DeviceWrapper();
    }
    
    /// <summary>
    /// In emulator mode the device argument is not used.
    /// </summary>
    internal static DevFileDriver CreateDeviceFileDriver(IDevice device)
    {
      if (WelleVia.Remote.Device.Core.EmulatorParams.IsUsed)
      {
        return new DevFileDriverEmul();
      }
      return new DevFileDriverUnit(device);
    }
    public static IConnectionManager GetConnectionManager()
    {
      return connectionManager;
    }
  }
}
