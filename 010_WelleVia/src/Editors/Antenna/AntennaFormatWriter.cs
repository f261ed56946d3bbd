/*
 * Writes an AntennaModel in the text format AntennaFormatReader parses. A file-type line comes
 * first, then each measurement as '#'-prefixed header lines followed by one data row per Item in
 * Data order. Numbers go through a StreamWriter whose format provider is fixed to en-US, so
 * decimal points do not depend on the machine culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace WelleVia.Editors.Antenna
{
    public class AntennaFormatWriter
    {
        /// <summary> Store antenna model to a given output stream </summary>
        public void Write(Stream stream, AntennaModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("Input antenna model must not be null");
            }
            try
            {
                // Disposing this writer flushes the text and closes the caller's stream.
                using (FormattingStreamWriter streamWriter = new FormattingStreamWriter(stream, Encoding.ASCII, new CultureInfo("en-US")))
                {
                    WriteMeasurements(streamWriter, model);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Overriding FormatProvider makes every WriteLine(format, args) call below format numbers
        /// with the supplied culture.
        /// </summary>
        private class FormattingStreamWriter : StreamWriter
        {
            private readonly IFormatProvider formatProvider;

            public FormattingStreamWriter(Stream path, Encoding encoding, IFormatProvider formatProvider) : base(path, encoding)
            {
                this.formatProvider = formatProvider;
            }
            public override IFormatProvider FormatProvider
            {
                get
                {
                    return formatProvider;
                }
            }
        }

        private void WriteMeasurements(StreamWriter writer, AntennaModel model)
        {
            // Written once, before any measurement; the reader requires "File Type" and "Far
            // field" in the first line.
            MeasurementWriter.WriteFileType(writer);
            foreach (var measurement in model.Measurements)
            {
                var wrt = new MeasurementWriter(writer, measurement);
                wrt.Write();
            }
        }

        /// <summary>
        /// Holds the shared writer and one measurement, so the header and data helpers need no
        /// parameters.
        /// </summary>
        private class MeasurementWriter
        {
            private StreamWriter writer;
            private AntennaModel.Measurement meassurement;

            public MeasurementWriter(StreamWriter writer, AntennaModel.Measurement meassurement)
            {
                this.writer = writer;
                this.meassurement = meassurement;
            }

            public static void WriteFileType(StreamWriter writer)
            {
                writer.WriteLine("##File Type: Far field");
            }

            public void Write()
            {
                WriteHeader();
                WriteData();
            }

            /// <summary>
            /// Every header line starts with '#', which the reader uses to recognise header rows
            /// and to find the next measurement. The reader then expects ThetaCount × PhiCount data
            /// rows, so Data must have that length to read back.
            /// </summary>
            private void WriteHeader()
            {
                WriteFrequency();
                WriteThetaSamples();
                WritePhiSamples();
                WriteResultType();
                WriteHeaderLines();
            }

            private void WriteData()
            {
                foreach (var item in meassurement.Data)
                {
                    WriteItem(item);
                }
            }

            private void WriteFrequency()
            {
                writer.WriteLine("#Frequency: {0:E5}", meassurement.Frequency);
            }

            private void WriteResultType()
            {
                // An unrecognised type writes no type line.
                switch (meassurement.Type)
                {
                    case AntennaModel.Measurement.ResultType.Gain:
                        writer.WriteLine("#Far Field Type: Gain");
                        break;
                    case AntennaModel.Measurement.ResultType.Directivity:
                        writer.WriteLine("#Far Field Type: Directivity");
                        break;
                    default:
                        break;
                }
            }

            private void WriteThetaSamples()
            {
                writer.WriteLine("#No. of Theta Samples: " + meassurement.ThetaCount);
            }

            private void WritePhiSamples()
            {
                writer.WriteLine("#No. of Phi Samples: " + meassurement.PhiCount);
            }

            private void WriteHeaderLines()
            {
                writer.WriteLine("#No. of Header Lines: 1");
                switch (meassurement.Type)
                {
                    case AntennaModel.Measurement.ResultType.Gain:
                        // Nine column names, matching the nine values of each data row.
                        writer.WriteLine("#    \"Theta\"    \"Phi\"    \"Re(Etheta)\"    \"Im(Etheta)\"    \"Re(Ephi)\"    \"Im(Ephi)\"    \"Gain(Theta)\"    \"Gain(Phi)\"    \"Gain(Total)\"");
                        break;
                    case AntennaModel.Measurement.ResultType.Directivity:
                        writer.WriteLine("#    \"Theta\"    \"Phi\"    \"Re(Etheta)\"    \"Im(Etheta)\"    \"Re(Ephi)\"    \"Im(Ephi)\"    \"Directivity(Theta)\"    \"Directivity(Phi)\"    \"Directivity(Total)\"");
                        break;
                    default:
                        break;
                }
            }

            private void WriteItem(AntennaModel.Item item)
            {
                // Nine columns: theta, phi, six zero placeholders (argument 2 repeated) and the
                // value last, where the reader takes the gain. For theta 5, phi 10, value 3.2 the
                // row begins "5.000000000000E+001 1.000000000000E+001" and ends
                // "3.2000000000E+000".
                writer.WriteLine("{0:E12} {1:E12} {2:E10} {2:E10} {2:E10} {2:E10} {2:E10} {2:E10} {3:E10}", item.Theta, item.Phi, 0d, item.Value);
            }
        }
    }
}
