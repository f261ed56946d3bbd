using System.IO;
using WelleVia.Editors.Antenna;
using Xunit;

namespace GsgStudio.Tests.WelleVia
{
    public class AntennaFileTests
    {
        [Fact]
        public void AntennaFileRoundTripsThroughReaderAndWriter()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ant");
            var written = new AntennaModel();
            written.AddMeasurement(1575.42, -3);
            written.AddMeasurement(1227.6, 0);
            written.Edit(0, 40, 2.5);
            Assert.True(AntennaFileWriter.TryWriteAntennaModel(path, written));

            var read = new AntennaModel();
            Assert.True(AntennaFileReader.TryReadAntennaModel(path, read));

            Assert.Equal(written.GetFrequencies(), read.GetFrequencies());
            Assert.Equal(written.Measurements[0].Data.Count, read.Measurements[0].Data.Count);
            Assert.Equal(2.5, read.Measurements[0].Data[40].Value);
            Assert.Equal(-3, read.Measurements[0].Data[41].Value);

            // Only gain patterns are read; a directivity one is refused and leaves the model empty.
            written.SetTypeForMeasurement(1, AntennaModel.Measurement.ResultType.Directivity);
            Assert.True(AntennaFileWriter.TryWriteAntennaModel(path, written));
            Assert.False(AntennaFileReader.TryReadAntennaModel(path, read));
            File.Delete(path);
            Assert.Empty(read.Measurements);
        }
    }
}
