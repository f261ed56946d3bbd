/*
 * Wraps PropGridItemEnumEx as an exclusive list of string choices and maps the selected text to
 * and from its position in the array.
 */
namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemComboBox : PropGridItemEnumEx {
    readonly string[] choices;

    public PropGridItemComboBox(uint pid, string category, string name, string descr, string[] choices)
      : base(pid, category, name, descr, choices, true) {
      this.choices = choices;
    }

    public PropGridItemComboBox(string category, string name, string descr, string[] choices)
      : base(category, name, descr, choices, true) {
      this.choices = choices;
    }

    /// <summary>
    /// Returns 0 when the current text matches no choice, which is the same result as the first
    /// entry.
    /// </summary>
    public int ToInteger() {
      for(int i = 0; i < choices.Length; ++i)
        if(choices[i] == (string)Value)
          return i;
      return 0;
    }

    /// <summary>
    /// Any index outside the array selects the first choice; for example, 5 with three choices
    /// gives choices[0]. An empty array makes this throw.
    /// </summary>
    public void FromInteger(int value) {
      Value = value >= 0 && value < choices.Length ? choices[value] : choices[0];
    }
  }
}
