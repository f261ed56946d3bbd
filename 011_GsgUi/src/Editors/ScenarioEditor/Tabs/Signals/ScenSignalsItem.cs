/*
 * Base for one signal shown in a grid. It builds its expandable grid item at construction and
 * raises Update so the owning grid can refresh.
 */
using TalriTiaAppControls.PropGridEx.Items;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Signals
{
    internal abstract class ScenSignalsItem
    {
        public readonly PropGridItemExpandable Item;
        protected readonly string Category = string.Empty;

        public delegate void UpdateEventHandler();
        public event UpdateEventHandler Update;

        protected ScenSignalsItem(string description)
        {
            Item = CreateItem(description);
        }

        private PropGridItemExpandable CreateItem(string description)
        {            
            // Category is set by a field initializer, so it is already empty here. The hash-code
            // name lasts only until the grid renames its items by position.
            return new PropGridItemExpandable(Category, this.GetHashCode().ToString(), description);
        }

        public abstract  void OnPropGridValueChanged();

        public void FireUpdateEvent()
        {
            if (Update != null)
            {
                Update();
            }
        }
    }
}
