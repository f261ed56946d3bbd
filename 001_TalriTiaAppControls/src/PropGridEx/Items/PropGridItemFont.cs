/*
 * Holds a font for the grid, starting as a new Arial 10-point instance for each item; GetFont
 * casts the stored value and fails on anything that isn't a Font.
 */
using System.Drawing;
using TalriTiaAppControls.PropGridEx.Base;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemFont : PropGridItem {
    public PropGridItemFont(uint pid, string category, string displayName, string description) : base(pid, category, displayName, description, new Font("Arial", 10.0f)) { }
    public PropGridItemFont(string category, string displayName, string description) : this(0, category, displayName, description) { }

    public virtual Font GetFont() {
      return (Font)Value;
    }
  }
}
