/*
 * Turns upload lifecycle callbacks into updates on the uploader form: the overall progress bar and
 * status label, one list view row per resource, and the final message boxes. Handlers that touch
 * controls check InvokeRequired and, when called off the UI thread, re-invoke themselves through
 * Invoke before doing any work. A run is expected to go through OnUploadBegin, then progress and
 * per-resource events, then OnUploadEnd, which reports the outcome and re-enables the controls.
 * The _wasErrorsHandled flag links the free-space error handler to OnUploadEnd.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TalriTiaAppControls.ListViewEx;
using TalriTiaAppControls.Simple;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.ObnevelLog;
using TalriTiaAppUtilities.Translation;
using WelleVia.Utils.Settings;
using GsgUi.Translation;

namespace GsgUi.Remote.Uploader
{
  class UploaderEvents
  {
    private readonly FormUploader _form;
    private readonly ProgressBarInvoker _progressInvoker;
    /// <summary>
    /// Reset by OnUploadBegin and set once the free-space dialog has been shown; while true,
    /// OnUploadEnd reports failure without a second dialog, even when no exception arrives.
    /// </summary>
    private bool _wasErrorsHandled;

    public UploaderEvents(FormUploader form)
    {
      _form = form;
      _progressInvoker = new ProgressBarInvoker(form.statusProgressBar, form);
    }

    public void OnFormSizeChanged()
    {
      try
      {
        AcStatusStrip.StretchProgress(_form.statusStrip, _form.statusProgressBar);
        ListViewSizer.ResizeColumns(_form.listView, new[] {90, 100, 320, -1, -1});
      }
      catch (Exception ex)
      {
        // Resize failures are shown to the user instead of propagating out of the size-changed
        // handler.
        MsgBox.Error(_form, ex);
      }
    }

    public void OnFormClosing(FormClosingEventArgs e)
    {
      if (_form.Manager.IsBusy())
      {
        // Closing is blocked while the manager is busy, but the settings below are still saved on
        // a blocked close.
        e.Cancel = true;
        MsgBox.Warning(_form, GsgUiTranslation.MsgTextCloseBusyWindow());
      }

      AppSettings.Remote.UploaderPath.Value = _form.textBoxPath.Text;

      AppSettings.Remote.SelectScenarioAfterUpload.Value = _form.checkBoxSelectScenario.Checked;
    }

    public void OnUploadBegin()
    {
      if (_form.InvokeRequired)
      {
        _form.Invoke(new Action(OnUploadBegin));
      }
      else
      {
        _wasErrorsHandled = false;
        _form.statusLabel.Text = string.Empty;
        _form.UpdateControlsEnableState(false);
      }
    }

    public void OnUploadProgressInit(int min, int max)
    {
      _progressInvoker.OnInit(min, max);
    }

    public void OnUploadProgressChanged(int value)
    {
      if (_form.InvokeRequired)
      {
        _form.Invoke(new Action<int>(OnUploadProgressChanged), value);
      }
      else
      {
        // Integer percentage relative to Maximum, so value 37 with Maximum 200 gives 3700/200 = 18
        // and the label reads " 18%".
        var state = value*100/_form.statusProgressBar.Maximum;
        _form.statusLabel.Text = string.Format(@" {0}%", state);
        _progressInvoker.OnValueChanged(value);
      }
    }

    public void OnUploadEnd(Exception e)
    {
      if (_form.InvokeRequired)
      {
        _form.Invoke(new Action<Exception>(OnUploadEnd), e);
      }
      else
      {
        // The bar is filled before any modal dialog, so it shows completion while the box is open;
        // it is reset to Minimum only after the dialog returns.
        _form.statusProgressBar.Value = _form.statusProgressBar.Maximum;

        // Success needs both no exception and no already-reported error; a free-space error
        // therefore ends as a failure showing status text only.
        if ((e == null) && !_wasErrorsHandled)
        {
          OnUploadEndSuccessfully();
        }
        else
        {
          _form.statusLabel.Text = CommonTranslation.StatusFailed();

          if (!_wasErrorsHandled)
          {
            var msg = string.Empty;
            if (_form.IsFirmwareUpdate())
            {
              msg = GsgUiTranslation.UploaderMsgNokFirmware();
            }
            else
            {
              msg = GsgUiTranslation.UploaderMsgNokScenario();
            }
            if (_form.IsFirmwareUpdate())
            {
              // Firmware failures get an extra power-cycle hint appended after the failure text.
              msg += "\n\n" + GsgUiTranslation.UploaderMsgPleasePowerCycleUnit();
            }
            MsgBox.Error(_form, e, msg);
          }
        }

        _form.statusProgressBar.Value = _form.statusProgressBar.Minimum;
        _form.UpdateControlsEnableState(true);
      }
    }

    private void OnUploadEndSuccessfully()
    {
      // if canceled handle it insted of success
      if (_form.Manager.IsCanceled())
      {
        // On cancel, rows still showing the waiting status are closed through OnSubUploadEnd with
        // a null exception. Because IsCanceled is true there, they are marked canceled in brown.
        // Column 2 holds the status and column 4 the resource key used by FindItem.
        foreach (ListViewItem item in _form.listView.Items)
        {
          var status = item.SubItems[2];
          var rsrc = item.SubItems[4];

          if (CommonTranslation.StatusWaiting().Equals(status.Text))
          {
            OnSubUploadEnd(rsrc.Text, null);
          }
        }

        _form.statusLabel.Text = CommonTranslation.StatusCanceled();

        if (_form.IsFirmwareUpdate())
        {
          MsgBox.Warning(_form, GsgUiTranslation.UploaderMsgCanceledFirmware());
        }
        else
        {
          MsgBox.Warning(_form, GsgUiTranslation.UploaderMsgCanceledScenario());
        }
      }
      else
      {
        _form.statusLabel.Text = CommonTranslation.StatusFinished();

        if (_form.IsFirmwareUpdate())
        {
          MsgBox.Show(_form, GsgUiTranslation.UploaderMsgOkFirmware());
        }
        else
        {
          List<string> files = _form.GetFiles();
          // More than one file selects the attachments wording. For example, two files produce the
          // header, a "Files:" line, and one tab-indented file name per line.
          var msg = files.Count > 1 ?
            GsgUiTranslation.UploaderMsgOkScenarioWithAttachments()
            : GsgUiTranslation.UploaderMsgOkSingleScenario();
          msg += ".\r\n\r\n";
          msg += GsgUiTranslation.UploaderMsgFiles();
          msg += ":\r\n";

          foreach (var fileName in _form.GetFiles())
          {
            msg += "\t" + Path.GetFileName(fileName) + "\r\n";
          }
          MsgBox.Show(_form, msg);
        }
      }
    }

    public void OnSubUploadBegin(string rsrc, string idn)
    {
      if (_form.InvokeRequired)
      {
        _form.Invoke(new Action<string, string>(OnSubUploadBegin), rsrc, idn);
      }
      else
      {
        var item = _form.FindItem(rsrc);
        // Column 3 of the resource's row receives the identifier reported when that resource
        // starts.
        item.SubItems[3].Text = idn;
      }
    }

    public void OnSubUploadProgressChanged(string rsrc, int value)
    {
      if (_form.InvokeRequired)
      {
        _form.Invoke(new Action<string, int>(OnSubUploadProgressChanged), rsrc, value);
      }
      else
      {
        var item = _form.FindItem(rsrc);
        var oldText = item.SubItems[2].Text;
        var text = string.Format(@"{0} %", value);

        // The cell is written only when the percentage text differs, so repeated reports of the
        // same value leave the row untouched.
        if (!oldText.Equals(text))
        {
          item.SubItems[2].Text = text;
        }
      }
    }

    /// <summary>
    /// Uses 1024-based steps and truncates. For example, 1536 gives "1 Kb", and 5000000 gives 4882
    /// Kb, then 4, so "4 Mb".
    /// </summary>
    private static string FormatSizeInBytes(long size)
    {
      if (size < 1024)
      {
        return string.Format(@"{0} b", size);
      }

      if (size < 1024 * 1024)
      {
        return string.Format(@"{0} Kb", size / 1024);
      }

      if (size < 1024 * 1024 * 1024)
      {
        return string.Format(@"{0} Mb", size / 1024 / 1024);
      }

      return string.Format(@"{0} Gb", size / 1024 / 1024 / 1024);
    }

    public void OnSubUploadNotEnoughFreeSpace(string rsrc, long neededSpace, long availableSpace)
    {
      if (_form.InvokeRequired)
      {
        _form.Invoke(new Action<string, long, long>(OnSubUploadNotEnoughFreeSpace), rsrc, neededSpace, availableSpace);
      }
      else
      {
        // The format string receives the resource, the needed size and the available size, in that
        // order.
        MsgBox.Error(_form, string.Format(GsgUiTranslation.UploaderMsgNotEnoughFreeSpace(),
          rsrc, FormatSizeInBytes(neededSpace), FormatSizeInBytes(availableSpace)));
        _wasErrorsHandled = true;
      }
    }

    public void OnSubUploadEnd(string rsrc, Exception e)
    {
      if (_form.InvokeRequired)
      {
        _form.Invoke(new Action<string, Exception>(OnSubUploadEnd), rsrc, e);
      }
      else
      {
        var item = _form.FindItem(rsrc);

        // Process exceptions
        if (e != null)
        {
          // The exception is logged, then the row shows it combined with the failed status in red.
          Log.Error(e);

          _form.SetItemStatus(
            item,
            MsgBox.CombineExceptionWithDescription(e, CommonTranslation.StatusFailed(), true),
            System.Drawing.Color.Red);
        }
          // If there are not exception check wether user canceled or not
        else if (_form.Manager.IsCanceled())
        {
          // When there is no exception, a canceled run marks the row brown, even though that
          // resource itself ended without error.
          _form.SetItemStatus(item, CommonTranslation.StatusCanceled(), System.Drawing.Color.Brown);
        }
        else
        {
          _form.SetItemStatus(item, CommonTranslation.StatusSuccessfully(), System.Drawing.Color.Green);
        }
      }
    }
  }
}
