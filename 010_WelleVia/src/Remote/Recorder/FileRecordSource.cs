/*
 * Replays an NMEA text file as a record source. It reads 1024-character blocks, and each block
 * that completes sentences is written to the output and redirect port and then passed to the UI.
 * It sleeps 10 ms between blocks and repeats until Stop sets stopFlag, reporting Launching at the
 * start and Stopped at the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

using TalriTiaNmea.Services.Messages;

namespace WelleVia.Remote.Recorder
{
	public class FileRecordSource : RecordSource
	{
		private string filePath;

		public FileRecordSource(string filePath)
		{
			this.filePath = filePath;
		}

		public override void Record(StreamWriter output, string outputPath, StreamWriter extOutput = null)
		{
			SetState(RecordSource2.AcquireState.Launching);

			NmeaLinesExtractor nmeaLinesExtractor = new NmeaLinesExtractor();

			using (StreamReader input = new StreamReader(filePath, Encoding.GetEncoding(28591)))
			{
				while (!stopFlag)
				{
					char[] chars = new char[1024];
					// At end of file this returns 0, so the block is empty and the loop keeps
					// waiting until stopped.
					int charactersRead = input.ReadBlock(chars, 0, 1024);

					string strReceived = new string(chars, 0, charactersRead);

					IList<string> readyDataChunks = new List<string>();
					// A true result means readyDataChunks now holds complete sentences to forward.
					bool isNewNmeaSentence = nmeaLinesExtractor.Feed(strReceived, readyDataChunks);
					if (isNewNmeaSentence)
					{
						string readyString = NmeaLinesExtractor.JoinNmeaStrings(readyDataChunks);
						WriteData(readyString, output);
						SendStringToUi(readyDataChunks);
					}

					Thread.Sleep(10);
				}
			}

			SetState(RecordSource2.AcquireState.Stopped);
		}
	}
}
