/*
 * Three absolute power modes, numbered from zero: On, Off, then Value.
 */
namespace WelleVia.Editors.Events
{
    public enum AbsPowerType
    {
        On = 0,
        Off,
        Value,

    }
}
