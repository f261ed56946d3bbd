using System.Collections.Generic;
using TalriTiaAppUtilities.Common;
using TortaNia.BaseTypes;
using TortaNia.Formats.Base;
using WelleVia.Editors.Trajectory.Core;

namespace WelleVia.Editors.Trajectory.Exporter
{
  /// <summary>
  /// Writes a trajectory file with the writer of its file type.
  /// </summary>
  public class FileDestination : IDestination
  {
    private readonly string path;
    private readonly FileTypeInfo fileTypeInfo;
    private readonly GisWptWriter writer;
    private int pointsCount;

    /// <summary>
    /// An unknown extension throws FormatException here.
    /// </summary>
    public FileDestination(string filePath)
    {
      path = filePath;
      fileTypeInfo = FileTypeReference.GetFileTypeInfo(filePath);
      writer = fileTypeInfo.CreateWriter();
    }

    /// <summary>
    /// Callers may set up the writer before Write.
    /// </summary>
    public GisWptWriter FileWriter => writer;

    public FileTypeInfo GetFileTypeInfo()
    {
      return fileTypeInfo;
    }

    public string FilePath()
    {
      return path;
    }

    /// <summary>
    /// Number of points handed to the last Write.
    /// </summary>
    public int PointsCount => pointsCount;

    public void Write(IList<GisWaypoint> points)
    {
      pointsCount = points.Count;
      writer.Write(path, points);
    }

    /// <summary>
    /// The writer reports the progress of Write and can be cancelled.
    /// </summary>
    public LongTask Task()
    {
      return writer;
    }

    public string Name()
    {
      return path;
    }
  }
}
