using System.Text;
using Xunit;

namespace N14.Browse.Tests
{
    public class TextTests
    {
        [Fact]
        public void BytesToStringDecodesShiftJisUpToTheFirstNulWithoutLineFeeds()
        {
            // 武 \n 将 NUL A
            byte[] bytes = { 0x95, 0x90, 0x0A, 0x8F, 0xAB, 0x00, 0x41 };

            Assert.Equal("武将", Tool.Text.BytesToString(bytes));
        }

        [Fact]
        public void BytesToStringTurns84A1IntoFBA7BeforeDecoding()
        {
            byte[] bytes = { 0x41, 0x84, 0xA1, 0x00 };
            // FB A7 is an extension character that not every Shift_JIS table holds, so the
            // expected text comes from the same decoder.
            string expected = Encoding.GetEncoding("Shift_JIS").GetString(new byte[] { 0x41, 0xFB, 0xA7 });

            Assert.Equal(expected, Tool.Text.BytesToString(bytes, 0, 4));
            Assert.NotEqual("A┌", expected);
        }

        [Fact]
        public void StringToBytesAppendsTheTerminatingZero()
        {
            Assert.Equal(new byte[] { 0x95, 0x90, 0x8F, 0xAB, 0x00 }, Tool.Text.StringToBytes("武将"));
        }

        [Fact]
        public void StringToBytesTruncatesToTheSizeAndEndsWithZero()
        {
            Assert.Equal(new byte[] { 0x41, 0x42, 0x00 }, Tool.Text.StringToBytes("ABCD", 3));
            Assert.Equal(new byte[] { 0x41, 0x00 }, Tool.Text.StringToBytes("A", 8));
        }
    }
}
