using Xunit;

namespace GsgStudio.Tests.GsgUi
{
    /// <summary>
    /// These tests change process-wide state (SecurityManager's registration requirement,
    /// AppSettings' lines, GsgUiServices' launchers), so they run alone.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class GsgUiStateCollection
    {
        public const string Name = "GsgUiState";
    }
}
