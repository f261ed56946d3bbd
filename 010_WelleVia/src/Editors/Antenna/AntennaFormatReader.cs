/*
 * Parses a far-field antenna text file into a list of measurements. Read checks the first line,
 * then ReadMeassurements repeats ReadHeader, which consumes a run of header rows, and ReadData,
 * which consumes exactly ThetaCount × PhiCount data rows. The current line is passed by ref so
 * each helper starts where the previous one stopped. Structural problems surface as a
 * FormatException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace WelleVia.Editors.Antenna
{
    public class AntennaFormatReader
    {
        /// <summary>
        /// Positions after splitting a data row; a row must have exactly Column_COUNT values, of
        /// which only theta, phi and the last column (gain) are kept.
        /// </summary>
        private const int Column_THETA = 0;
        private const int Column_PHI = 1;
        private const int Column_GAIN = 8;
        private const int Column_COUNT = 9;

        /// <summary> Read antenna model from a given input stream </summary>
        public void Read(Stream stream, AntennaModel model)
        {
            // Disposing the reader also closes the given stream.
            using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
            {
                CheckFileType(reader);
                model.Measurements = ReadMeassurements(reader);
            }
        }
         
        private List<AntennaModel.Measurement> ReadMeassurements(StreamReader reader)
        {
            List<AntennaModel.Measurement> result = new List<AntennaModel.Measurement>();
            string currentLine = reader.ReadLine();
            while (currentLine != null)
            {
                // One header block plus its data rows is read, then lines are skipped up to the
                // next one containing '#'. The loop ends at end of stream.
                result.Add(ReadMeassurement(reader, ref currentLine));
                ScrollToNextHeader(reader, ref currentLine);
            }
            return result;
        }

        private void CheckFileType(StreamReader reader)
        {
            string line = reader.ReadLine();
            if (line == null)
                throw new FormatException("Bad data in antenna file");
            // Both substrings must appear, as in "##File Type: Far field" written by
            // AntennaFormatWriter.
            if (!line.Contains("File Type") || !line.Contains("Far field"))
                throw new FormatException("Unknown antenna file type");
        }

        private void ScrollToNextHeader(StreamReader reader, ref string currentLine)
        {
            while((currentLine != null) && !currentLine.Contains("#")) currentLine = reader.ReadLine();
        }

        private AntennaModel.Measurement ReadMeassurement(StreamReader reader, ref string currentLine)
        {
            // read header
            AntennaModel.Measurement meassurement = ReadHeader(reader, ref currentLine);
            // The row count comes from the header, so 37 theta by 37 phi samples gives 1369 rows.
            // A missing or unparsable count is 0, so no rows are read for that block.
            meassurement.Data = ReadData(reader, ref currentLine, meassurement.PhiCount * meassurement.ThetaCount);
            return meassurement;
        }

        private AntennaModel.Measurement ReadHeader(StreamReader reader, ref string currentLine)
        {
            AntennaModel.Measurement meassurement = new AntennaModel.Measurement();
            // A row is a header if it contains '#' or '*' or is empty. The first other line stays
            // in currentLine as the first data row.
            while (currentLine != null && IsHeaderRow(currentLine))
            {
                // The value is the trimmed text after the first colon. Lines matching no key, such
                // as the column-title row, are skipped.
                string parameter = currentLine.Substring(currentLine.IndexOf(":") + 1).Trim();
                if (currentLine.Contains("Far Field Type:"))
                {
                    // Only Gain is accepted; any other type, Directivity included, aborts the
                    // read.
                    if (parameter == "Gain")
                    {
                        meassurement.Type = AntennaModel.Measurement.ResultType.Gain;
                    }
                    else
                        throw new FormatException(string.Format("Unsupported far field type: {0}", parameter));
                }
                else if (currentLine.Contains("Frequency:"))
                {
                    meassurement.Frequency = TryConvertToDouble(parameter);
                }
                else if (currentLine.Contains("Theta Samples:"))
                {
                    meassurement.ThetaCount = TryConvertToInt(parameter);
                }
                else if (currentLine.Contains("Phi Samples:"))
                {
                    meassurement.PhiCount = TryConvertToInt(parameter);
                }
                currentLine = reader.ReadLine();
            }
            return meassurement;
        }

        private List<AntennaModel.Item> ReadData(StreamReader reader, ref string currentLine, int rowCount)
        {
            List<AntennaModel.Item> result = new List<AntennaModel.Item>();

            for (int i = 0; i < rowCount; i++)
            {
                AntennaModel.Item item = ParseItemLine(currentLine);
                result.Add(item);
                currentLine = reader.ReadLine();
            }

            return result;
        }

        private AntennaModel.Item ParseItemLine(string line)
        {
            // Null means the file ended before the row count was met, and '#' means a header
            // started early.
            if (line == null || line.Contains("#"))
            {
                throw new FormatException(string.Format("Wrong format of line: {0}", line));
            }

            string[] values = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (values.Length != Column_COUNT)
            {
                throw new FormatException(string.Format("Unexpected number of items in line: {0}, but {1} expected", values.Length, Column_COUNT));
            }

            AntennaModel.Item item = new AntennaModel.Item(
                TryConvertToDouble(values[Column_THETA]),
                TryConvertToDouble(values[Column_PHI]),
                TryConvertToDouble(values[Column_GAIN])
                );
            return item;
        }

        private bool IsHeaderRow(string currentLine)
        {
            return (currentLine.Contains("#") || currentLine.Contains("*") || String.IsNullOrEmpty(currentLine));
        }

        private double TryConvertToDouble(string str)
        {
            double result = 0;
            try
            {
                // en-US fixes the dot as decimal separator whatever the machine culture.
                result = System.Convert.ToDouble(str, new CultureInfo("en-US"));
            }
            catch (Exception e)
            {
                // A malformed or out-of-range number becomes 0 instead of failing the read; other
                // exceptions propagate.
                if (!((e is System.FormatException) || (e is System.OverflowException)))
                    throw;
            }
            return result;
        }
        private int TryConvertToInt(string str)
        {
            int result = 0;
            try
            {
                result = System.Convert.ToInt32(str);
            }
            catch (Exception e)
            {
                if (!((e is System.FormatException) || (e is System.OverflowException)))
                    throw;
            }
            return result;
        }
    }
}
