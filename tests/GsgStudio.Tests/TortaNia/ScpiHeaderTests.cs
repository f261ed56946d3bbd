using TortaNia.Protocols.Scpi;
using Xunit;

namespace GsgStudio.Tests.TortaNia
{
    public class ScpiHeaderTests
    {
        [Fact]
        public void HeaderFormatAcceptsShortAndLongFormsOnly()
        {
            var position = new HeaderFormat("SOURce:SCENario:POSition");

            Assert.True(position.Check(new SentenceHeader("SOUR:SCEN:POS"), true));
            Assert.True(position.Check(new SentenceHeader("source:scenario:position"), true));
            Assert.Equal("SOUR:SCEN:POS", position.ToString(HeaderFormat.OutputStyle.Short));
            // Short forms need acceptReduced; other commands and partial mnemonics never match.
            Assert.False(position.Check(new SentenceHeader("SOUR:SCEN:POS"), false));
            Assert.False(position.Check(new SentenceHeader("SOUR:SCEN:SPE"), true));
            Assert.False(position.Check(new SentenceHeader("SOUR:SCEN:POSI"), true));
        }
    }
}
