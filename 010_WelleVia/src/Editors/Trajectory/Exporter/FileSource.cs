using System.Collections.Generic;
using TortaNia.BaseTypes;
using TortaNia.Formats.Base;
using WelleVia.Editors.Trajectory.Core;

namespace WelleVia.Editors.Trajectory.Exporter
{
  /// <summary>
  /// Reads a trajectory file with the reader of its file type.
  /// </summary>
  public class FileSource : ISource
  {
    private readonly string path;
    private readonly GisWptReader reader;

    /// <summary>
    /// An unknown extension throws FormatException here.
    /// </summary>
    public FileSource(string filePath)
    {
      path = filePath;
      reader = FileTypeReference.GetFileTypeInfo(filePath).CreateReader();
    }

    /// <summary>
    /// Callers may set the reader's defaults before Read.
    /// </summary>
    public GisWptReader Reader => reader;

    public IList<GisWaypoint> Read()
    {
      return reader.Read(path);
    }

    public string Name()
    {
      return path;
    }
  }
}
