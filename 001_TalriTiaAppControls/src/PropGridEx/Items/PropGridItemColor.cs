/*
 * Holds a color for the grid, starting as white, with a numeric id that defaults to 0; GetColor
 * casts the stored value and fails if it holds anything other than a Color.
 */
using System.Drawing;
using TalriTiaAppControls.PropGridEx.Base;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemColor: PropGridItem {
    public PropGridItemColor(uint pid, string category, string displayName, string description) : base(pid, category, displayName, description, Color.White) { }
    public PropGridItemColor(string category, string displayName, string description) : this(0, category, displayName, description) { }

    public virtual Color GetColor() {
      return (Color)Value;
    }
  }
}
