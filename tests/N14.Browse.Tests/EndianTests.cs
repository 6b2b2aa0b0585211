/*
 * Checks Tool.Endian's 16- and 32-bit reads at an index of a byte array in both byte orders, and
 * that a read running past the end throws.
 */
using System;
using Xunit;

namespace N14.Browse.Tests
{
    public class EndianTests
    {
        private static readonly byte[] Bytes = { 0xFF, 0x12, 0x34, 0x56, 0x80 };

        [Fact]
        public void LittleEndianReadsLowByteFirstAtTheIndex()
        {
            Assert.Equal(0x3412, Tool.Endian.LittleEndian16(Bytes, 1));
            // Bytes 12 34 56 80 read low-first give 0x80563412. Its top bit is set, so the int is
            // negative and the expected value needs unchecked.
            Assert.Equal(unchecked((int)0x80563412), Tool.Endian.LittleEndian32(Bytes, 1));
        }

        [Fact]
        public void BigEndianReadsHighByteFirstAtTheIndex()
        {
            Assert.Equal(0x1234, Tool.Endian.BigEndian16(Bytes, 1));
            Assert.Equal(0x12345680, Tool.Endian.BigEndian32(Bytes, 1));
        }

        [Fact]
        public void ReadPastTheEndThrows()
        {
            // Index 4 leaves one byte for a two-byte read, and index 2 leaves three bytes for a
            // four-byte read.
            Assert.Throws<IndexOutOfRangeException>(() => Tool.Endian.LittleEndian16(Bytes, 4));
            Assert.Throws<IndexOutOfRangeException>(() => Tool.Endian.LittleEndian32(Bytes, 2));
            Assert.Throws<IndexOutOfRangeException>(() => Tool.Endian.BigEndian16(Bytes, 4));
            Assert.Throws<IndexOutOfRangeException>(() => Tool.Endian.BigEndian32(Bytes, 2));
        }
    }
}
