/*
 * Abstract base requiring each settings category to implement Load and Save.
 */
namespace GsgStudioView.App.Settings
{
    abstract class SettingsCategory
    {
        public abstract void Load();
        public abstract void Save();
    }
}
