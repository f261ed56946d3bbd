/*
 * Builds one download task per day for daily GPS broadcast navigation files. Each task holds an
 * ordered list of alternative hosts and file names, most of them saved under one uncompressed
 * local name. Day i uses startTime plus i days, and that date drives the directory and file names.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace TortaNia.Navdata.Downloader
{
  public class DownloadTaskProviderGps : IDownloadTaskProvider
  {
    public List<DownloadTask> GetTaskList(DateTime startTime, int durationInDays, int durationInHours, string dstDirPath)
    {
      List<DownloadTask> downloadTaskList = new List<DownloadTask>();
      // Zero or negative durationInDays yields an empty list.
      for (int index = 0; index < durationInDays; ++index)
      {
        DateTime dateTime = startTime.AddDays((double) index);
        // Two-digit year for the names: 2021 gives 21, 1998 gives 98, printed with {2:00}.
        int num = dateTime.Year - (dateTime.Year > 1999 ? 2000 : 1900);
        DownloadTask task = new DownloadTask();
        // For day 32 of 2021 the directory is ".../daily/2021/032/21n/", and the file name below
        // is "brdc0320.21n".
        string srcUrl1 = string.Format("ftp://gdc.cddis.eosdis.nasa.gov/pub/gps/data/daily/{0}/{1:000}/{2:00}n/", (object) dateTime.Year, (object) dateTime.DayOfYear, (object) num);
        string str1 = string.Format("brdc{0:000}0.{1:00}n", (object) dateTime.DayOfYear, (object) num);
        string dstFileName = str1;
        // Only the first host's three candidates use SSL and these anonymous credentials; the
        // later candidates use the constructor defaults of no SSL and no credentials.
        NetworkCredential credentials1 = new NetworkCredential("anonymous", "gnss-data@mail.example");
        DownloadCandidate candidate1 = new DownloadCandidate(srcUrl1, str1 + ".Z", dstDirPath, dstFileName, true, credentials1);
        DownloadCandidate candidate2 = new DownloadCandidate(srcUrl1, str1 + ".gz", dstDirPath, dstFileName, true, credentials1);
        // Before the cutoff date the ".Z" archive comes before ".gz"; from that date on ".gz"
        // comes first.
        if (dateTime.Date < new DateTime(2020, 11, 30))
        {
          task.AddCandidate(candidate1);
          task.AddCandidate(candidate2);
        }
        else
        {
          task.AddCandidate(candidate2);
          task.AddCandidate(candidate1);
        }
        // The uncompressed file on the same host is the last alternative for this host.
        task.AddCandidate(new DownloadCandidate(srcUrl1, str1, dstDirPath, dstFileName, true, credentials1));
        string srcUrl2 = string.Format("ftp://gssc.esa.int/igs/data/daily/{0:0000}/{1:000}/", (object) dateTime.Year, (object) dateTime.DayOfYear);
        string str2 = string.Format("brdc{0:000}0.{1:00}n", (object) dateTime.DayOfYear, (object) num);
        string str3 = str2 + ".Z";
        task.AddCandidate(new DownloadCandidate(srcUrl2, str3, dstDirPath, str2));
        string srcUrl3 = string.Format("ftp://igs.ensg.ign.fr/pub/igs/data/{0:0000}/{1:000}/", (object) dateTime.Year, (object) dateTime.DayOfYear);
        string str4 = string.Format("brdc{0:000}0.{1:00}n", (object) dateTime.DayOfYear, (object) num);
        string str5 = str4 + ".Z";
        task.AddCandidate(new DownloadCandidate(srcUrl3, str5, dstDirPath, str4));
        string srcUrl4 = string.Format("ftp://igs.ensg.ign.fr/pub/igs/data/hourly/{0:0000}/{1:000}/", (object) dateTime.Year, (object) dateTime.DayOfYear);
        string str6 = string.Format("brdc{0:000}0.{1:00}n", (object) dateTime.DayOfYear, (object) num);
        // The hourly directory uses 'z' in place of the '0' session character, but the file is
        // still saved under the daily "brdc...0" name.
        string str7 = string.Format("brdc{0:000}z.{1:00}n.Z", (object) dateTime.DayOfYear, (object) num);
        task.AddCandidate(new DownloadCandidate(srcUrl4, str7, dstDirPath, str6));
        string srcUrl5 = string.Format("ftp://serenad-public.cnes.fr/SERENAD0/FROM_NTMFV2/NAV/{0:0000}/{1:000}/", (object) dateTime.Year, (object) dateTime.DayOfYear);
        // This host uses an upper-case name, and the local name keeps that case.
        string str8 = string.Format("BRDC{0:000}0.{1:00}n", (object) dateTime.DayOfYear, (object) num);
        string str9 = str8 + ".Z";
        task.AddCandidate(new DownloadCandidate(srcUrl5, str9, dstDirPath, str8));
        // This host's directory has only the year. Its four name variants differ in case and
        // prefix, and each is saved under its own name because no dstFileName is given.
        string srcUrl6 = string.Format("ftp://ftp.glonass-iac.ru/MCC/BRDC/{0}/", (object) dateTime.Year);
        task.AddCandidate(new DownloadCandidate(srcUrl6, string.Format("BRDC{0:000}0.{1:00}n", (object) dateTime.DayOfYear, (object) num), dstDirPath));
        task.AddCandidate(new DownloadCandidate(srcUrl6, string.Format("brdc{0:000}0.{1:00}n", (object) dateTime.DayOfYear, (object) num), dstDirPath));
        task.AddCandidate(new DownloadCandidate(srcUrl6, string.Format("MCCK{0:000}0.{1:00}n", (object) dateTime.DayOfYear, (object) num), dstDirPath));
        task.AddCandidate(new DownloadCandidate(srcUrl6, string.Format("mcck{0:000}0.{1:00}n", (object) dateTime.DayOfYear, (object) num), dstDirPath));
        // Each day's task is added in order, so the list index equals the day offset from
        // startTime.
        downloadTaskList.Add(task);
      }
      return downloadTaskList;
    }
  }
}
