/*
 * File-or-none parameter under the key "Vehicle", using the ".kmz" extension.
 */
namespace WelleVia.Editors.Scenario.Parameters
{   
    public class ScenParamVehicle : ScenParamFileOrNone
    {
        public ScenParamVehicle() : base("Vehicle", ".kmz")
        {
        }
    }
}
