/*
 * Checks Tool.MyBitConverter's bit fields, each given by a byte index, a bit offset and a size.
 * Fields are written into and read from byte arrays, offsets of eight or more carry into later
 * bytes, and fields outside the array are rejected.
 */
using System;
using Xunit;

namespace N14.Browse.Tests
{
    public class MyBitConverterTests
    {
        [Fact]
        public void IntoBytesKeepsTheNeighbouringBitsAndDropsValueBitsAboveTheSize()
        {
            byte[] bytes = { 0xFF, 0xFF };

            // 13 is 1101, so its low 3 bits, 101, go into bits 1 to 3 of 0xFF. Only bit 2 is
            // cleared, which gives 0xFB.
            Tool.MyBitConverter.IntoBytes(13, bytes, 0, 1, 3);

            Assert.Equal(new byte[] { 0xFB, 0xFF }, bytes);
        }

        [Fact]
        public void FieldAcrossAByteBoundaryIsWrittenAndReadBack()
        {
            byte[] bytes = { 0x00, 0x00, 0x00 };

            // Nine one-bits from bit 6 fill bits 6 and 7 of byte 0 (0xC0) and bits 0 to 6 of byte
            // 1 (0x7F).
            Tool.MyBitConverter.IntoBytes(0x1FF, bytes, 0, 6, 9);

            Assert.Equal(new byte[] { 0xC0, 0x7F, 0x00 }, bytes);
            Assert.Equal(0x1FF, Tool.MyBitConverter.ToInt32(bytes, 0, 6, 9));
            Assert.Equal(0x7, Tool.MyBitConverter.ToInt32(bytes, 1, 4, 4));
            // The three-argument form reads one bit here: bit 6 is set and bit 5 is not.
            Assert.Equal(1, Tool.MyBitConverter.ToInt32(bytes, 0, 6));
            Assert.Equal(0, Tool.MyBitConverter.ToInt32(bytes, 0, 5));

            byte[] five = { 0x0A, 0x00, 0x00, 0x00, 0xF0 };

            // 0x12345678 shifted up 4 spans five bytes. Byte 0 keeps its low nibble 0xA, and byte
            // 4 keeps its high nibble 0xF.
            Tool.MyBitConverter.IntoBytes(0x12345678, five, 0, 4, 32);

            Assert.Equal(new byte[] { 0x8A, 0x67, 0x45, 0x23, 0xF1 }, five);
            Assert.Equal(0x12345678, Tool.MyBitConverter.ToInt32(five, 0, 4, 32));
        }

        [Fact]
        public void ToBoolMovesBitsOfEightOrMoreIntoLaterBytes()
        {
            byte[] bytes = { 0x00, 0x04 };

            // Bit 10 of byte 0 is bit 2 of byte 1, which 0x04 sets.
            Assert.True(Tool.MyBitConverter.ToBool(bytes, 0, 10));
            Assert.True(Tool.MyBitConverter.ToBool(bytes, 1, 2));
            Assert.False(Tool.MyBitConverter.ToBool(bytes, 0, 2));
        }

        [Fact]
        public void FieldOutsideTheArrayThrows()
        {
            byte[] bytes = { 0x00, 0x00 };

            // Byte 1 at bit 4 plus 8 bits would need a third byte. A size above 32, index 2 of a
            // two-byte array and a negative offset are also rejected.
            Assert.Throws<ArgumentException>(() => Tool.MyBitConverter.ToInt32(bytes, 1, 4, 8));
            Assert.Throws<ArgumentException>(() => Tool.MyBitConverter.ToInt32(bytes, 0, 0, 33));
            Assert.Throws<ArgumentException>(() => Tool.MyBitConverter.IntoBytes(1, bytes, 2, 0, 1));
            Assert.Throws<ArgumentException>(() => Tool.MyBitConverter.ToBool(bytes, 0, -1));
        }
    }
}
