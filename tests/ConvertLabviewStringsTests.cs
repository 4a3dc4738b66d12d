/*
 * Checks that little- and big-endian byte-pair text is decoded, and that "Volvo" (odd length),
 * "FH16" (nonzero high bytes) and null come back as given.
 */
using JOSAM.WPFUtilities;
using Xunit;

namespace Tests
{
    public class ConvertLabviewStringsTests
    {
        [Fact]
        public void Utf16BytePairsAreDecoded()
        {
            Assert.Equal("Volvo å", ConvertLabviewStrings.ToString("V\0o\0l\0v\0o\0 \0\u00e5\0", false));
            Assert.Equal("Ab", ConvertLabviewStrings.ToString("\0A\0b", true));
        }

        [Theory]
        [InlineData("Volvo")]
        [InlineData("FH16")]
        [InlineData(null)]
        public void OtherTextComesBackUnchanged(string text)
        {
            Assert.Equal(text, ConvertLabviewStrings.ToString(text, false));
        }
    }
}
