using TalriTiaAppUtilities.Translation;

namespace TalriTiaAppControls.PropGridEx.Items {
  /// <summary>
  /// A No/Yes choice that maps to 0 and 1 through ToInteger and FromInteger.
  /// </summary>
  public class PropGridItemYesNo : PropGridItemComboBox {
    public PropGridItemYesNo(string category, string displayName, string description)
      : base(category, displayName, description, new[] { CommonTranslation.No(), CommonTranslation.Yes() }) {
    }
  }
}
