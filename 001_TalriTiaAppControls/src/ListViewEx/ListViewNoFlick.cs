using System.Windows.Forms;

namespace TalriTiaAppControls.ListViewEx
{
    /// <summary>
    /// ListView painted through a back buffer, so it does not flicker while rows change.
    /// </summary>
    public class ListViewNoFlick : ListView
    {
        public ListViewNoFlick()
        {
            DoubleBuffered = true;
        }
    }
}
