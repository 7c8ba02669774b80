/*
 * Static helpers for raw byte arrays: filling, testing for all zeros, copying and comparing
 * contents. The methods share no state and each stands alone. The plain Copy overload quietly
 * copies the shorter of the two lengths from offset 0. The ranged Copy overload checks indexes and
 * lengths first, logs each rejected case through DebugLog, and returns false instead of throwing.
 */
using System;

namespace TorlaBex
{
    /// <summary>
    /// byte[]を扱うヘルパー関数群
    /// </summary>
    public class BufferHelper
    {
        /// <summary>
        /// バッファを0でクリアする
        /// </summary>
        public static void Clear(byte[] buffer)
        {
            // Passes 0 to the fill overload, so every element becomes 0; an empty array is left as
            // it was.
            Clear(buffer, 0);
        }

        /// <summary>
        /// バッファをvalでクリアする
        /// </summary>
        public static void Clear(byte[] buffer, byte val)
        {
            // Fills in place over the whole length, so a 3-byte array filled with 7 becomes {7, 7,
            // 7}.
            for (int index = 0; index < buffer.Length; index++)
            {
                buffer[index] = val;
            }
        }

        /// <summary>
        /// 指定されたバッファがすべて0で構成されているかどうか
        /// </summary>
        public static bool IsZero(byte[] srcBuffer)
        {
            // A null array counts as all zero. An empty array also returns true, because the loop
            // never runs.
            if (srcBuffer == null)
            {
                return true;
            }

            for (int index = 0; index < srcBuffer.Length; index++)
            {
                if (srcBuffer[index] != 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// destBufferにsrcBufferの内容をコピーする
        /// </summary>
        public static bool Copy(byte[] srcBuffer, byte[] destBuffer)
        {
            if(srcBuffer == null || destBuffer == null)
            {
                return false;
            }

            // Copies only the overlap, starting at offset 0. A 10-byte source into a 4-byte
            // destination copies 4 bytes. A 4-byte source into a 10-byte destination leaves bytes
            // 4 to 9 untouched.
            int copyLength = UnityEngine.Mathf.Min(srcBuffer.Length, destBuffer.Length);
            Buffer.BlockCopy(srcBuffer, 0, destBuffer, 0, copyLength);

            return true;
        }

        /// <summary>
        /// destBufferにsrcBufferの内容をコピーする
        /// </summary>
        public static bool Copy(byte[] srcBuffer, int srcIndex, byte[] destBuffer, int destIndex, int length)
        {
            if(srcBuffer == null || destBuffer == null)
            {
                DebugLog.Error("Buffer is null");
                return false;
            }

            // Negative indexes and lengths are not rejected here; BlockCopy throws for them and
            // the catch below returns false.
            if(srcIndex >= srcBuffer.Length)
            {
                DebugLog.Error("srcIndex is overflow");
                return false;
            }

            if(destIndex >= destBuffer.Length)
            {
                DebugLog.Error("destIndex is overflow");
                return false;
            }

            // This check and the next one require the range to fit inside both arrays. With a
            // 10-byte source and srcIndex 8, only 2 bytes remain, so length 3 is rejected.
            if(length > (srcBuffer.Length - srcIndex))
            {
                DebugLog.Error("the length is bigger than srcBuffer copy");
                return false;
            }

            if(length > (destBuffer.Length - destIndex))
            {
                DebugLog.Error("the length is bigger than destBuffer copy");
                return false;
            }

            // A failure inside BlockCopy is logged and reported as false.
            try
            {
                Buffer.BlockCopy(srcBuffer, srcIndex, destBuffer, destIndex, length);
            }
            catch(Exception e)
            {
                DebugLog.Error(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// バッファが同じであるか
        /// </summary>
        public static bool Equal(byte[] buffer1, byte[] buffer2)
        {
            // Two null references also compare equal here and return true.
            if(buffer1 == buffer2)
            {
                // 参照が同じならtrue
                return true;
            }
            
            if(buffer1.Length != buffer2.Length)
            {
                // バッファサイズが違うならfalse
                return false;
            }

            // Returns at the first differing byte, so the cost grows with the length of the
            // matching prefix.
            for(int cntByte = 0; cntByte < buffer1.Length; cntByte++)
            {
                if(buffer1[cntByte] != buffer2[cntByte])
                {
                    return false;
                }
            }

            // どのbyteも等しかったらtrue.
            return true;
        }
    }
}
