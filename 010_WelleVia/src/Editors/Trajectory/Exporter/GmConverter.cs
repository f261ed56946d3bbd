using System;
using System.Collections.Generic;
using TalriTiaAppUtilities.Common;
using TortaNia.BaseTypes;
using TortaNia.Services.GisMath;

namespace WelleVia.Editors.Trajectory.Exporter
{
  /// <summary>
  /// Trajectory converter run in a worker thread: reads the source, passes the points through the
  /// transformers in list order and writes the result to the destination. The progress of each
  /// step is forwarded as this task's progress, and Cancel reaches the step that runs.
  /// </summary>
  public class GmConverter : ThreadTask
  {
    private readonly List<ITrajectoryTransformer> trajectoryTransformers = new List<ITrajectoryTransformer>();

    public ISource Source { get; set; }

    public IDestination Destination { get; set; }

    public IList<ITrajectoryTransformer> TrajectoryTransformers => trajectoryTransformers;

    /// <summary>
    /// A cancel between steps stops the run; the destination is then not written.
    /// </summary>
    protected override void DoTask()
    {
      IList<GisWaypoint> points = Source.Read();
      foreach (var transformer in trajectoryTransformers)
      {
        if (IsCanceled())
          return;
        var input = points;
        RunStep(transformer.GetLongTaskNotifier(), () => points = transformer.ProcessTrajectory(input));
      }
      if (IsCanceled())
        return;
      RunStep(Destination.Task(), () => Destination.Write(points));
    }

    /// <summary>
    /// A step without a task (null) runs without progress.
    /// </summary>
    private void RunStep(LongTask stepTask, Action step)
    {
      if (stepTask == null)
      {
        step();
        return;
      }
      TaskCancelEventHandler cancel = stepTask.Cancel;
      stepTask.TaskProgressInit += SetProgressRange;
      stepTask.TaskProgressChanged += UpdateProgress;
      TaskCancel += cancel;
      try
      {
        step();
      }
      finally
      {
        stepTask.TaskProgressInit -= SetProgressRange;
        stepTask.TaskProgressChanged -= UpdateProgress;
        TaskCancel -= cancel;
      }
    }
  }
}
