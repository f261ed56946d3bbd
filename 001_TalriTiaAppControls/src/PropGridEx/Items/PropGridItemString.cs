/*
 * Holds plain text for the grid, starting as an empty string, with no converter or editor of its
 * own.
 */
using System;
using TalriTiaAppControls.PropGridEx.Base;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemString : PropGridItem {
    public PropGridItemString(uint pid, string category, string displayName, string description) : base(pid, category, displayName, description, String.Empty) { }
    public PropGridItemString(string category, string displayName, string description) : this(0, category, displayName, description) { }
  }
}
