/*
 * Describes one file to fetch: the source URL, the local destination path, an SSL flag and
 * optional credentials, all set only in the constructor.
 */
using System.Net;

namespace TortaNia.Navdata.Downloader
{
  public class DownloadCandidate
  {
    private readonly string srcUrl;

    public string SourceUrl
    {
      get
      {
        return this.srcUrl;
      }
    }

    private readonly string dstFullFileName;

    public string DestinationFullFileName
    {
      get
      {
        return this.dstFullFileName;
      }
    }

    private bool useSsl;

    public bool UseSSL
    {
      get
      {
        return this.useSsl;
      }
    }

    private readonly NetworkCredential credentials;

    public NetworkCredential Credentials
    {
      get
      {
        return this.credentials;
      }
    }

    public DownloadCandidate(
      string srcUrl,
      string srcFileName,
      string dstDirPath,
      string dstFileName = "",
      bool useSsl = false,
      NetworkCredential credentials = null)
    {
      this.srcUrl = srcUrl + srcFileName;
      // A null or empty dstFileName falls back to the source name, so "a.gz" can be saved as "a"
      // only when a name is passed.
      this.dstFullFileName = System.IO.Path.Combine(dstDirPath, string.IsNullOrEmpty(dstFileName) ? srcFileName : dstFileName);
      this.useSsl = useSsl;
      this.credentials = credentials;
    }
  }
}
