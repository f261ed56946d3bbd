using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using TalriTiaAppUtilities.Common;
using ICSharpCode.SharpZipLib.Lzw;

namespace TortaNia.Navdata.Downloader
{
	public class NavdataDownloader : CancelableTask
	{
		/// <summary>
		/// Download file for the given request to the local path, using optional decompression
		/// </summary>
		/// <param name="request">The request to download the file with</param>
		/// <param name="localPath">The local file, where to download to</param>
		/// <param name="decompressStreamFactory">Optional. A decompression factory that, if passed,
		/// causes the downloaded file to be opened up through uncompressing.</param>
		private void DoDownloadFile(WebRequest request, string localPath,
            Func<Stream, Stream> decompressStreamFactory = null)
		{
			using (WebResponse response = request.GetResponse())
			{
				using (Stream responseStream = response.GetResponseStream())
				{
					// Without a factory the raw response is only buffered; with one, the response
					// is decompressed while it is written to disk.
					using (Stream unzippedStream = decompressStreamFactory != null ?
						decompressStreamFactory(responseStream) : new BufferedStream(responseStream))
					{
						// FileMode.Create truncates an existing file, so a failed download can
						// leave a partial file at the destination.
						using (FileStream localStream = new FileStream(localPath, FileMode.Create))
						{
							var buffer = new byte[16384];

							int bytesRead = unzippedStream.Read(buffer, 0, buffer.Length);
							try
							{
								while (bytesRead > 0)
								{
									localStream.Write(buffer, 0, bytesRead);
									bytesRead = unzippedStream.Read(buffer, 0, buffer.Length);
								}
							}
							catch (Exception e)
							{
								Console.WriteLine(e.ToString());
								throw;
							}
						}
					}
				}
			}
		}

		private void DoDownloadFile(DownloadCandidate candidate,
			 Func<Stream, Stream> decompressStreamFactory = null)
		{
			var srcUrl = candidate.SourceUrl;
			var dstFullPath = candidate.DestinationFullFileName;

			try
			{
				WebRequest request = WebRequest.Create(srcUrl);
				// Without credentials on the candidate, an empty NetworkCredential is sent.
				request.Credentials = candidate.Credentials ?? new NetworkCredential();


				// Generic
				if (request is FtpWebRequest)
				{
					var ftpReq = (FtpWebRequest)request;

					ftpReq.EnableSsl = candidate.UseSSL;
					// Binary, passive mode and no keep-alive: binary prevents line-ending changes
					// to compressed data, and each request uses its own connection.
					ftpReq.UseBinary = true;
					ftpReq.UsePassive = true;
					ftpReq.KeepAlive = false;
					ftpReq.Method = WebRequestMethods.Ftp.DownloadFile;

					DoDownloadFile(ftpReq, dstFullPath, decompressStreamFactory);
				}
				else
				{
					// To Download from HTTP/HTTPS
					var httpReq = (HttpWebRequest)request;

					// 'Accept' header determines the acceptable response/file-type for the GET request.
					httpReq.Accept = "*/*";
					// UserAgent header specifies the type of user-agent (browser) that is making the request.
					httpReq.UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0)";

					DoDownloadFile(httpReq, dstFullPath, decompressStreamFactory);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
				throw;
			}
		}

		public delegate void FileDownloadStartedEventHandler(string url);
		private FileDownloadStartedEventHandler _fileDownloadStarted;
		public event FileDownloadStartedEventHandler FileDownloadStarted
		{
			add { _fileDownloadStarted += value; }
			remove { _fileDownloadStarted -= value; }
		}

		public delegate void FileDownloadedEventHandler(string url, string dstFullPath, bool success);
		private FileDownloadedEventHandler _fileDownloaded;
		public event FileDownloadedEventHandler FileDownloaded
		{
			add { _fileDownloaded += value; }
			remove { _fileDownloaded -= value; }
		}

		string Download(DownloadCandidate candidate)
		{
			var srcFileName = Path.GetFileName(candidate.SourceUrl);
			var dstFileName = Path.GetFileName(candidate.DestinationFullFileName);
			// A candidate without a file name in either URL or destination is skipped without
			// firing any event.
			if (string.IsNullOrEmpty(dstFileName) || string.IsNullOrEmpty(srcFileName))
			{
				return null;
			}

			try
			{
				FireFileDownloadStarted(candidate.SourceUrl);

				// The decompressor is chosen from the source file extension, case-insensitively;
				// the destination name is used as given.
				if (srcFileName.ToLower().EndsWith(".z"))
				{
					DoDownloadFile(candidate, s => new LzwInputStream(s));
				}
				else if (srcFileName.ToLower().EndsWith(".gz"))
				{
					DoDownloadFile(candidate, s => new GZipStream(s, CompressionMode.Decompress));
				}
				else
				{
					DoDownloadFile(candidate, null);
				}

				FireFileDownloaded(candidate.SourceUrl, candidate.DestinationFullFileName, true);

				// Returns only the file name, not the full destination path.
				return dstFileName;
			}
			catch
			{
				// Every failure is swallowed here so Execute can try the next candidate; listeners
				// receive an empty path.
				FireFileDownloaded(candidate.SourceUrl, string.Empty, false);
				return null;
			}
		}

		void FireFileDownloaded(string url, string dstFullPath, bool success)
		{
			_fileDownloaded?.Invoke(url, dstFullPath, success);
		}

		void FireFileDownloadStarted(string url)
		{
			_fileDownloadStarted?.Invoke(url);
		}

		/// <summary>
		/// Downloads the first available candidate of each task
		/// </summary>
		/// <returns> file names of the downloaded files</returns>
		public List<string> Execute(List<DownloadTask> tasks)
		{

			var localPaths = new List<string>();

			// Tasks with no successful candidate contribute nothing, so the result can be shorter
			// than tasks and does not line up with task indices.
			foreach (var task in tasks)
			{
				foreach (var candidate in task.Candidates)
				{
					var localPath = Download(candidate);
					if (localPath != null)
					{
						localPaths.Add(localPath);
						break;
					}
				}
			}

			return localPaths;
		}
	}
}
