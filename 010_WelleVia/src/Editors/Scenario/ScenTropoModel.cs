/*
 * Tropo model choices numbered zero to five, with Off last at five.
 */
namespace WelleVia.Editors.Scenario
{
    public enum ScenTropoModel
    {
        Saastamoinen = 0,
        BlackModel = 1,
        GoadGoodman = 2,
        Stanag = 3,
        Do229 = 4,
        Off = 5
    }
}
