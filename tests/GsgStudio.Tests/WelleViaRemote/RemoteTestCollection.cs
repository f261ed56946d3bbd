using Xunit;

namespace GsgStudio.Tests.WelleViaRemote
{
    /// <summary>
    /// The device classes share process-wide state (EmulatorParams, RemoteClassFactory, the raw
    /// SCPI port 5025), so these tests run one at a time.
    /// </summary>
    [CollectionDefinition(Name)]
    public class RemoteTestCollection
    {
        public const string Name = "WelleViaRemote";
    }
}
