/*
 * Checks that Tool.Bit rotates 32-bit words so the bits that leave one end come back in at the
 * other.
 */
using Xunit;

namespace N14.Browse.Tests
{
    public class BitTests
    {
        [Fact]
        public void RotationBringsTheBitsShiftedOutBackAtTheOtherEnd()
        {
            Assert.Equal(0x78123456u, Tool.Bit.RotateRight32(0x12345678u, 8));
            Assert.Equal(0x34567812u, Tool.Bit.RotateLeft32(0x12345678u, 8));
        }

        [Fact]
        public void RotationCountsActModuloTheWord()
        {
            Assert.Equal(0x12345678u, Tool.Bit.RotateRight32(0x12345678u, 0));
            // Counts act modulo 32, so 36 rotates like 4: one hex digit, which moves the 8 to the
            // top going right.
            Assert.Equal(0x81234567u, Tool.Bit.RotateRight32(0x12345678u, 36));
            Assert.Equal(0x23456781u, Tool.Bit.RotateLeft32(0x12345678u, 36));
        }
    }
}
