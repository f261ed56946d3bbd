namespace WelleVia.Editors.Trajectory
{
    /// <summary>
    /// Identifiers of the models a map view shows; the main (editable) model has id 0.
    /// </summary>
    public static class WaypointModels
    {
        public const int MainModelId = 0;
    }
}
