/*
 * Shows a caption in one shared output control while the mouse is over a registered control, and
 * clears it when the mouse leaves. Add walks a control and all its descendants, storing the
 * caption for each in one dictionary and hooking mouse and dispose events that Show, Hide and
 * Remove then handle. Until SetTextOutput names an output, hovering changes nothing, so it can be
 * called before or after Add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalriTiaAppControls.Simple
{
  /// <summary>
  /// Simple build-in tool-tip system
  /// 
  /// Usage:
  ///   Register a control and all its children to show text on hover
  ///     GlobalToolTip.Add(someControl, "Text to display");
  /// 
  ///   Select the control to update
  ///     GlobalToolTip.SetTextOutput(someControl);
  /// 
  /// </summary>
  public class GlobalToolTip
  {
    /// <summary>
    /// Created lazily by Instance on first access; the getter uses no locking.
    /// </summary>
    private static GlobalToolTip instance;

    /// <summary>
    /// Registering a control again replaces its caption through the indexer.
    /// </summary>
    private Dictionary<Control, string> map = new Dictionary<Control, string>();

    private Control output;

    private GlobalToolTip()
    {

    }

    public static GlobalToolTip Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new GlobalToolTip();
        }

        return instance;
      }
    }

    public static void Add(Control control, string caption)
    {
      var gtt = GlobalToolTip.Instance;
      // Controls added to the tree after this call are not registered.
      var controls = GetControlHierarchy(control).ToList();
      foreach (var controlElm in controls)
      {
        gtt.Add_(controlElm, caption);
      }
    }

    public static void SetTextOutput(Control output)
    {
      GlobalToolTip.Instance.output = output;
    }

    private void Add_(Control control, string caption)
    {
      this.map[control] = caption;
      control.MouseEnter += Show;
      control.MouseLeave += Hide;
      control.Disposed += Remove;
    }

    /// <summary>
    /// Runs when a control is disposed, dropping its caption and detaching its handlers.
    /// </summary>
    private void Remove(object sender, EventArgs e)
    {
      var control = (Control)sender;
      if (this.map.ContainsKey(control))
      {
        this.map.Remove(control);
        control.MouseEnter -= Show;
        control.MouseLeave -= Hide;
        control.Disposed -= Remove;
      }
    }

    private void Show(object sender, EventArgs e)
    {
      var control = (Control)sender;
      if (this.output != null)
      {
        if (this.map.ContainsKey(control))
        {
          this.output.Text = this.map[control];
        }
      }
    }

    private void Hide(object sender, EventArgs e)
    {
      if (this.output != null)
      {
        // Clears the text on any leave, whether or not that control showed a caption.
        this.output.Text = "";
      }
    }

    /// <summary>
    /// Breadth-first order: a form holding one panel with two buttons yields the form, then the
    /// panel, then both buttons.
    /// </summary>
    private static IEnumerable<Control> GetControlHierarchy(Control root)
    {
      var queue = new Queue<Control>();
      queue.Enqueue(root);

      do
      {
        var control = queue.Dequeue();
        yield return control;

        var childrens = control.Controls.OfType<Control>();
        foreach (var child in childrens)
          queue.Enqueue(child);

      } while (queue.Count > 0);
    }

  }
}
