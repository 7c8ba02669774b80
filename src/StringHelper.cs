/*
 * Converts between strings and byte arrays in UTF-8, ASCII and hexadecimal, including copies into
 * fixed-size buffers owned by the caller. The buffer overloads encode into a temporary array and
 * copy as many bytes as fit, optionally zeroing the buffer first. The WithEnd variant keeps one
 * byte for a zero terminator, and FromUTF8Byte trims trailing zeros, so such buffers read back as
 * the original string.
 */
using UnityEngine;
using System.Text;

namespace TorlaBex
{
	public static class StringHelper 
	{

		public static void ToUTF8Byte(string strSource, byte[] outByte)
		{
			ToUTF8Byte (strSource, outByte, false);
		}

		public static void ToUTF8Byte(string strSource, byte[] outByte, bool isClear)
		{
			if (outByte == null) {
				return;
			}

			if (isClear) {
				for (int i = 0; i < outByte.Length; i++) {
					outByte[i] = 0;
				}
			}
			
			byte[] tmpBuffer = ToUTF8Byte (strSource);
			// Longer input is cut at the buffer size: 10 encoded bytes into a 4-byte buffer copy
			// only the first 4, which can split a multi-byte character, and bytes past the copy
			// keep their old contents unless isClear was set.
			int length = Mathf.Min(tmpBuffer.Length, outByte.Length);
			System.Buffer.BlockCopy(tmpBuffer, 0, outByte, 0, length);
		}
		
		public static byte[] ToUTF8Byte(string strSource)
		{
            return Encoding.UTF8.GetBytes(strSource);
        }

		public static void ToUTF8ByteWithEnd(string strSource, byte[] outByte)
		{
			ToUTF8ByteWithEnd (strSource, outByte, false);
		}

		public static void ToUTF8ByteWithEnd(string strSource, byte[] outByte, bool isClear)
		{
			if (outByte == null) {
				return;
			}

			if (isClear) {
				for (int i = 0; i < outByte.Length; i++) {
					outByte[i] = 0;
				}
			}

			byte[] tmpBuffer = ToUTF8Byte (strSource);
			// One byte is kept for the terminator, so "abc" into an 8-byte buffer copies 3 bytes,
			// and 6 encoded bytes into a 4-byte buffer also copy 3.
			int length = Mathf.Min(tmpBuffer.Length, outByte.Length - 1);
			System.Buffer.BlockCopy(tmpBuffer, 0, outByte, 0, length);

			// A cleared buffer already holds a zero at outByte[length], so the terminator is
			// written only when the buffer was not cleared.
			if (!isClear) {
				outByte[length] = 0;
			}
		}

		/***********************************************
		 * 根据ByteArray获取UTF8类型的字符串
		 **********************************************/
		public static string FromUTF8Byte(byte[] srcByte)
		{            
			if (srcByte == null) 
			{
				return string.Empty;
			}
			
			string outString = string.Empty;

			try
			{
					outString = System.Text.Encoding.UTF8.GetString(srcByte);
					outString = outString.TrimEnd(new char[]{'\0'});
			}
			catch (System.Exception ex)
			{
				DebugLog.Error(ex);
				DebugLog.Error("Can't translate string from utf8.");
			}
			
			return outString;
		}

		public static string ByteToHex(byte[] bytes)  
		{  
			if (bytes == null) {
				return string.Empty;
			}

			int byteBuffCount = bytes.Length * 2;
			StringBuilder builder = new StringBuilder(byteBuffCount);

            for (int i = 0; i < bytes.Length; i++) 
            {
                // Each byte becomes two upper-case hex digits, so {0x0A, 0xFF} gives "0AFF".
                builder.Append(bytes[i].ToString("X2")); 
            }

            return builder.ToString();
        }

		public static byte[] HexToByte(string str)
		{
			if (string.IsNullOrEmpty (str)) {
				return null;
			}

			if (str.Length % 2 != 0) {
				DebugLog.Error("HexToByte string length must 2 times.");
				return null;
			}
			
			int byteBuffCount = str.Length / 2;
			
			byte[] outByte = new byte[byteBuffCount];
			
			for (int i = 0; i < byteBuffCount; i ++)
			{
				try 
				{
					// Each pair of characters is parsed as one byte, so "0AFF" gives {10, 255};
					// any pair that is not hex makes the whole call return null.
					outByte[i]=System.Byte.Parse(str.Substring(i*2,2),System.Globalization.NumberStyles.HexNumber);
				}
				catch(System.Exception ex)
				{
					DebugLog.Error(ex);
					return null;
				}
			}
		
			return outByte;
		}

		public static void ToASCIIByte(string strSource, byte[] outByte)
		{
			ToASCIIByte (strSource, outByte, false);
		}

		public static void ToASCIIByte(string strSource, byte[] outByte, bool isClear)
		{
			if (outByte == null) {
				return;
			}

			if (isClear) {
				for (int i = 0; i < outByte.Length; i++) {
					outByte[i] = 0;
				}
			}

			byte[] tmpBuffer = ToASCIIByte (strSource);
			int length = Mathf.Min(tmpBuffer.Length, outByte.Length);
			System.Buffer.BlockCopy(tmpBuffer, 0, outByte, 0, length);
		}

		public static byte[] ToASCIIByte(string strSource)
		{
			// Encoding.ASCII replaces characters outside the ASCII range with '?'.
			return Encoding.ASCII.GetBytes(strSource);
		}
		
		/***********************************************
		 * 根据ByteArray获取ASCII类型的字符串
		 **********************************************/
		public static string FromASCIIByte(byte[] srcByte)
		{            
			if (srcByte == null) 
			{
				return string.Empty;
			}
			
			string outString = string.Empty;
			
			try
			{
				// Unlike FromUTF8Byte, trailing zero bytes are not trimmed and stay in the string
				// as '\0' characters.
				outString = Encoding.ASCII.GetString(srcByte);
			}
			catch (System.Exception ex)
			{
				DebugLog.Error(ex);
				DebugLog.Error("Can't translate string from utf8.");
			}
			
			return outString;
		}

	}
}
