/*
 * Loads waypoints from a file behind a modal progress dialog. Load stores the path and shows the
 * dialog, and DoTask reads the file with a reader chosen by the file's type. Any exception
 * recorded for the task is rethrown from Load, wrapped in a translated error. Cancel starts
 * disabled and is turned on only once OnProgressInit reports a progress range.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalriTiaAppUtilities.Translation;
using TortaNia.BaseTypes;
using WelleVia.Editors.Trajectory.Core;
using GsgUi.Remote.FileManagement;
using GsgUi.Translation;

namespace GsgUi.Editors.Trajectory.GoogleMaps
{
  internal class NmeaLoadingProgressTask : FileManagerTaskProgress
  {
    private string filePath;

    private IList<GisWaypoint> points;

    public IList<GisWaypoint> Load(string path)
    {
      filePath = path;
      Progress.Text = CommonTranslation.Loading();
      Progress.SetMessage(path);
      Progress.EnableCancel(false);
      Progress.ShowDialog();

      Exception ex = GetException();
      if (ex != null)
      {
        throw new Exception(GsgUiTranslation.ErrorsWereDetectedDuringFileLoading(), ex);
      }

      return points;
    }

    protected override void OnProgressTaskCancel()
    {
    }

    protected override void DoTask()
    {
      var reader = FileTypeReference.GetFileTypeInfo(filePath).CreateReader();
      reader.DefaultAltitude = 0.0;
      reader.DefaultSpeed = 10.0;
      points = reader.Read(filePath, GetProgressForm());
    }

    protected override void OnProgressInit(int min, int max)
    {
      base.OnProgressInit(min, max);
      // Cancel becomes available only here, after the base class has taken the progress range.
      Progress.EnableCancel(true);
    }
  }
}
