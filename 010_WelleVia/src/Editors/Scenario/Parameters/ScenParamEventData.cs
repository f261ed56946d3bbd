/*
 * Declares the EventData file-or-none parameter with extension ".even".
 */
namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamEventData : ScenParamFileOrNone
    {
        #region Ctor
        public ScenParamEventData() : base("EventData", ".even") {}
        #endregion
    }
}
