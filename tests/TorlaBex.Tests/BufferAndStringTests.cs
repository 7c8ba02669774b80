using System.Text;
using Xunit;

namespace TorlaBex.Tests
{
    public class BufferAndStringTests
    {
        [Fact]
        public void BufferHelperClearsChecksCopiesAndCompares()
        {
            byte[] buffer = { 1, 2, 3 };
            Assert.False(BufferHelper.IsZero(buffer));
            BufferHelper.Clear(buffer);
            Assert.True(BufferHelper.IsZero(buffer));
            // A null buffer counts as all zero.
            Assert.True(BufferHelper.IsZero(null));

            byte[] copy = { 9, 9, 9, 9 };
            // Only the source length is copied. The fourth byte of the destination keeps its 9.
            Assert.True(BufferHelper.Copy(new byte[] { 5, 6, 7 }, copy));
            Assert.Equal(new byte[] { 5, 6, 7, 9 }, copy);
            Assert.False(BufferHelper.Copy(null, copy));

            Assert.True(BufferHelper.Equal(new byte[] { 1, 2 }, new byte[] { 1, 2 }));
            // Two nulls are equal. Arrays of different length are never equal, even when the extra
            // byte is 0.
            Assert.True(BufferHelper.Equal(null, null));
            Assert.False(BufferHelper.Equal(new byte[] { 1, 2 }, new byte[] { 1, 3 }));
            Assert.False(BufferHelper.Equal(new byte[] { 1, 2 }, new byte[] { 1, 2, 0 }));
        }

        [Fact]
        public void RangedCopyStaysWithinBothBuffers()
        {
            byte[] src = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            byte[] dest = new byte[5];

            // Bytes src[4..7] (5,6,7,8) go to dest[1..4], and dest[0] stays 0.
            Assert.True(BufferHelper.Copy(src, 4, dest, 1, 4));
            Assert.Equal(new byte[] { 0, 5, 6, 7, 8 }, dest);

            string error = ConsoleCapture.Run(() =>
            {
                // An index equal to the buffer length is out of range (10 for src, 5 for dest).
                Assert.False(BufferHelper.Copy(src, 10, dest, 0, 1));
                Assert.False(BufferHelper.Copy(src, 0, dest, 5, 1));
                // 4 + 7 = 11 exceeds src's 10 bytes, and below, 2 + 4 = 6 exceeds dest's 5.
                Assert.False(BufferHelper.Copy(src, 4, dest, 0, 7));
                Assert.False(BufferHelper.Copy(src, 0, dest, 2, 4));
                Assert.False(BufferHelper.Copy(src, 0, null, 0, 1));
            }).error;
            Assert.Contains("srcIndex is overflow", error);
            Assert.Contains("destIndex is overflow", error);
            Assert.Contains("the length is bigger than srcBuffer copy", error);
            Assert.Contains("the length is bigger than destBuffer copy", error);
            Assert.Contains("Buffer is null", error);
            // Every refused copy leaves the destination untouched.
            Assert.Equal(new byte[] { 0, 5, 6, 7, 8 }, dest);
        }

        [Fact]
        public void StringHelperWritesTextIntoFixedBuffersAndHex()
        {
            byte[] buffer = new byte[16];
            // The é takes two UTF-8 bytes, so with the end zero 7 of 16 bytes are used. The
            // trailing zeros are not part of the string read back.
            StringHelper.ToUTF8ByteWithEnd("héllo", buffer);
            Assert.Equal("héllo", StringHelper.FromUTF8Byte(buffer));

            // Input digits may be either case. ByteToHex always writes uppercase.
            byte[] bytes = StringHelper.HexToByte("0fA0ff");
            Assert.Equal(new byte[] { 0x0F, 0xA0, 0xFF }, bytes);
            Assert.Equal("0FA0FF", StringHelper.ByteToHex(bytes));
        }

        [Fact]
        public void FixedBuffersAreCutAtTheirSize()
        {
            byte[] buffer = { 7, 7, 7, 7, 7, 7 };
            // Without the clear flag the bytes after the text keep their old 7s. Passing true
            // zeroes them.
            StringHelper.ToUTF8Byte("abc", buffer);
            Assert.Equal(new byte[] { 97, 98, 99, 7, 7, 7 }, buffer);
            StringHelper.ToUTF8Byte("abc", buffer, true);
            Assert.Equal(new byte[] { 97, 98, 99, 0, 0, 0 }, buffer);

            byte[] small = { 7, 7, 7, 7 };
            // The text is cut so the last byte is still the end zero: 3 characters plus 0 fill the
            // 4 bytes.
            StringHelper.ToUTF8ByteWithEnd("hello", small);
            Assert.Equal(new byte[] { 104, 101, 108, 0 }, small);

            byte[] ascii = new byte[3];
            // A non-ASCII character becomes '?' (63). FromASCIIByte keeps the unused zero byte as
            // "\0".
            StringHelper.ToASCIIByte("aé", ascii);
            Assert.Equal(new byte[] { 97, 63, 0 }, ascii);
            Assert.Equal("a?\0", StringHelper.FromASCIIByte(ascii));
        }

        [Fact]
        public void HexToByteRefusesOddLengthAndBadDigits()
        {
            Assert.Null(StringHelper.HexToByte(null));
            string error = ConsoleCapture.Run(() =>
            {
                // Odd length is logged and gives null. Bad digits also give null.
                Assert.Null(StringHelper.HexToByte("abc"));
                Assert.Null(StringHelper.HexToByte("0fzz"));
            }).error;
            Assert.Contains("HexToByte string length must 2 times.", error);
            Assert.Equal(string.Empty, StringHelper.ByteToHex(null));
            Assert.Equal(string.Empty, StringHelper.FromUTF8Byte(null));
        }
    }
}
