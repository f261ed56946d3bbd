/*
 * Holds the alternative candidates for one download in insertion order. Candidates can only be
 * appended, and callers see them through a read-only wrapper.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TortaNia.Navdata.Downloader
{
  public class DownloadTask
  {
    private List<DownloadCandidate> candidates = new List<DownloadCandidate>();
    public ReadOnlyCollection<DownloadCandidate> Candidates
    {
      get
      {
        // Each call wraps the live list in a new wrapper, so later AddCandidate calls show through
        // earlier results.
        return new ReadOnlyCollection<DownloadCandidate>(this.candidates);
      }
    }

    public DownloadTask()
    {
    }

    public DownloadTask(string srcUrl, string srcFileName, string dstDirPath, string dstFileName = "")
    {
      this.AddCandidate(new DownloadCandidate(srcUrl, srcFileName, dstDirPath, dstFileName));
    }

    public DownloadTask(DownloadCandidate candidate)
    {
      this.AddCandidate(candidate);
    }

    public void AddCandidate(DownloadCandidate candidate)
    {
      this.candidates.Add(candidate);
    }
  }
}
