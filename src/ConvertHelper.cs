/*
 * Converts between text and values for integers, floats, booleans, enums, dates, Unity vectors,
 * quaternions and colors, and formats money and timer strings. The String-to-X parsers return the
 * caller's default for null or empty text; most of them also log the exception and return the
 * default when parsing fails. The numeric and bool array parsers split on a separator and run the
 * single-value parser on each piece. Float, vector and quaternion text uses ',' between components
 * and the invariant culture, so Vector3ToString output parses back through StringToVector3. The
 * class holds only constant format data and no mutable state.
 */
using System;
using System.Globalization;

using UnityEngine;

namespace TorlaBex
{
    /// <summary>
    /// 汎用データ形式変換
    /// </summary>
    public class ConvertHelper
    {
        /// <summary>
        /// 変換の区切り文字
        /// </summary>
        private static readonly char[] SEP_CHAR = new char[] { ',' };
        /// <summary>
        /// ',' joins the components written by Vector3ToString and QuaternionToString, matching
        /// SEP_CHAR used when splitting.
        /// </summary>
        private const string SEP_STR = ",";
        /// <summary>
        /// Three sections apply to positive, negative and zero values. 1234567 gives '1,234,567',
        /// -1000 gives '-1,000' and 0 gives '0'. The group mark actually printed comes from the
        /// current culture.
        /// </summary>
        private const string MONEY_FORMAT_STR = "#,##0;-#,##0;0";

        /// <summary>
        /// 09:18.00
        /// 分:秒.ミリ秒
        /// </summary>
        private const string TIME_FORMAT_STR = "{0:D2}:{1:D2}.{2:D2}";

        //==========================================================================================
        // データ変換
        //==========================================================================================

        #region String To Other

        /// <summary>
        /// 文字列をintへ変換(16進数文字列は0xを頭につける)
        /// </summary>
        public static int StringToInt(string tempString, int defaultValue)
        {
            // Empty text returns the default without logging, so blank pieces in array text stay
            // quiet.
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }

            int val;

            try
            {
                int fromBase = 10;
                // TrimStart with an empty array trims whitespace, so only a lowercase '0x' after
                // optional leading spaces selects base 16. Convert.ToInt32 then accepts the prefix
                // itself. '0X1F' stays base 10, fails, and returns the default.
                if (tempString.TrimStart(new char[] { }).StartsWith("0x"))
                {
                    fromBase = 16;
                }
                // In base 16 the digits are read as a 32-bit two's-complement pattern, so
                // '0xFFFFFFFF' gives -1 rather than overflowing. In base 10, '2147483648'
                // overflows and the default is returned.
                val = Convert.ToInt32(tempString, fromBase);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                DebugLog.Error("Can not convert string:" + tempString + " to int.");
                val = defaultValue;
            }
            return val;
        }

        /// <summary>
        /// 文字列をint配列へ変換(16進数文字列は0xを頭につける)
        /// </summary>
        public static int[] StringToIntArray(string tempString, int defaultValue, char separator)
        {
            int[] val = null;
            if (!string.IsNullOrEmpty(tempString))
            {
                // Every piece becomes one element, empty pieces included. '1,,0x10' with ',' and
                // default -1 gives {1, -1, 16}. Null or empty input returns null rather than an
                // empty array.
                string[] splitArray = tempString.Split(new char[] { separator });
                if (splitArray.Length > 0)
                {
                    val = new int[splitArray.Length];
                    for (int i = 0; i < val.Length; ++i)
                    {
                        val[i] = StringToInt(splitArray[i], defaultValue);
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// 文字列をuintへ変換(16進数文字列は0xを頭につける)
        /// </summary>
        public static uint StringToUInt(string tempString, uint defaultValue)
        {
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }

            uint val;
            try
            {
                int fromBase = 10;
                if (tempString.TrimStart(new char[] { }).StartsWith("0x"))
                {
                    fromBase = 16;
                }
                // In base 16, '0xFFFFFFFF' gives 4294967295. A negative decimal such as '-1'
                // throws, and the default is returned.
                val = Convert.ToUInt32(tempString, fromBase);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                val = defaultValue;
            }
            return val;
        }

        /// <summary>
        /// 文字列をuint配列へ変換(16進数文字列は0xを頭につける)
        /// </summary>
        public static uint[] StringToUIntArray(string tempString, uint defaultValue, char separator)
        {
            uint[] val = null;
            if (!string.IsNullOrEmpty(tempString))
            {
                // Uses the same split-and-parse as StringToIntArray. '5,-1' with default 0 gives
                // {5, 0} and logs one error for '-1'.
                string[] splitArray = tempString.Split(new char[] { separator });
                if (splitArray.Length > 0)
                {
                    val = new uint[splitArray.Length];
                    for (int i = 0; i < val.Length; ++i)
                    {
                        val[i] = StringToUInt(splitArray[i], defaultValue);
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// 文字列をInt64へ変換(16進数文字列は0xを頭につける)
        /// </summary>
        public static Int64 StringToInt64(string tempString, Int64 defaultValue)
        {
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }

            Int64 val;
            try
            {
                int fromBase = 10;
                if (tempString.TrimStart(new char[] { }).StartsWith("0x"))
                {
                    fromBase = 16;
                }
                // Base 16 reads up to 16 digits as a 64-bit two's-complement pattern, so
                // '0x8000000000000000' gives Int64.MinValue.
                val = Convert.ToInt64(tempString, fromBase);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                val = defaultValue;
            }
            return val;
        }

        /// <summary>
        /// 文字列をInt64配列へ変換(16進数文字列は0xを頭につける)
        /// </summary>
        public static Int64[] StringToInt64Array(string tempString, Int64 defaultValue, char separator
            )
        {
            Int64[] val = null;
            if (!string.IsNullOrEmpty(tempString))
            {
                // Each piece goes through StringToInt64 separately, so one bad piece takes the
                // default without affecting its neighbours.
                string[] splitArray = tempString.Split(new char[] { separator });
                if (splitArray.Length > 0)
                {
                    val = new Int64[splitArray.Length];
                    for (int i = 0; i < val.Length; ++i)
                    {
                        val[i] = StringToInt64(splitArray[i], defaultValue);
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// 文字列をbyteへ変換(16進数文字列は0xを頭につける)
        /// </summary>
        public static byte StringToByte(string tempString, byte defaultValue)
        {
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }

            byte val;
            try
            {
                int fromBase = 10;
                if (tempString.TrimStart(new char[] { }).StartsWith("0x"))
                {
                    fromBase = 16;
                }
                // Accepts 0 to 255 in either base. '0xFF' gives 255, while '256' or '0x100'
                // overflows and the default is returned.
                val = Convert.ToByte(tempString, fromBase);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                DebugLog.Error("Can not convert string:" + tempString + " to byte.");
                val = defaultValue;
            }
            return val;
        }

        /// <summary>
        /// 文字列をbyte配列へ変換(16進数文字列は0xを頭につける)
        /// </summary>
        public static byte[] StringToByteArray(string tempString, byte defaultValue, char separator
            )
        {
            byte[] val = null;
            if (!string.IsNullOrEmpty(tempString))
            {
                // Array length equals the number of pieces, so '1,2,' gives three bytes, the last
                // one being defaultValue.
                string[] splitArray = tempString.Split(new char[] { separator });
                if (splitArray.Length > 0)
                {
                    val = new byte[splitArray.Length];
                    for (int i = 0; i < val.Length; ++i)
                    {
                        val[i] = StringToByte(splitArray[i], defaultValue);
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// 文字列をsbyteへ変換(16進数文字列は0xを頭につける)
        /// </summary>
        public static sbyte StringToSByte(string tempString, sbyte defaultValue)
        {
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }

            sbyte val;
            try
            {
                int fromBase = 10;
                if (tempString.TrimStart(new char[] { }).StartsWith("0x"))
                {
                    fromBase = 16;
                }
                // In base 16 the hex digits are read as a two's-complement byte, so '0x80' gives
                // -128 and '0xFF' gives -1. Decimal text must lie within -128 to 127.
                val = Convert.ToSByte(tempString, fromBase);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                DebugLog.Error("Can not convert string:" + tempString + " to byte.");
                val = defaultValue;
            }
            return val;
        }

        /// <summary>
        /// 文字列をsbyte配列へ変換
        /// </summary>
        public static sbyte[] StringToSByteArray(string tempString, sbyte defaultValue, char separator
            )
        {
            sbyte[] val = null;
            if (!string.IsNullOrEmpty(tempString))
            {
                // No hex note appears in the summary, but each piece goes through StringToSByte,
                // so '0x7F' pieces still parse as hex.
                string[] splitArray = tempString.Split(new char[] { separator });
                if (splitArray.Length > 0)
                {
                    val = new sbyte[splitArray.Length];
                    for (int i = 0; i < val.Length; ++i)
                    {
                        val[i] = StringToSByte(splitArray[i], defaultValue);
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// 文字列をfloatへ変換
        /// </summary>
        public static float StringToFloat(string tempString, float defaultValue)
        {
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }

            // The invariant culture also allows exponents and ',' as a group mark: '1e3' reads as
            // 1000 and '1,5' as 15, not 1.5.
            try
            {
                // Data text uses a period decimal on every device, so the invariant culture
                // parses it; hex is not accepted here.
                return Convert.ToSingle(tempString, CultureInfo.InvariantCulture);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                return defaultValue;
            }
        }

        /// <summary>
        /// 文字列をfloat配列へ変換
        /// </summary>
        public static float[] StringToFloatArray(string tempString, float defaultValue, char separator
            )
        {
            float[] val = null;
            if (!string.IsNullOrEmpty(tempString))
            {
                // Each piece parses on its own. '0.5;x;2' with ';' and default 0 gives {0.5, 0, 2}
                // and logs one error for 'x'.
                string[] splitArray = tempString.Split(new char[] { separator });
                if (splitArray.Length > 0)
                {
                    val = new float[splitArray.Length];
                    for (int i = 0; i < val.Length; ++i)
                    {
                        val[i] = StringToFloat(splitArray[i], defaultValue);
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// 文字列をdoubleへ変換
        /// </summary>
        public static double StringToDouble(string tempString, double defaultValue)
        {
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }

            try
            {
                // Follows the same invariant-culture rules as StringToFloat at double precision,
                // so '2.5e-3' gives 0.0025.
                return Convert.ToDouble(tempString, CultureInfo.InvariantCulture);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                return defaultValue;
            }
        }

        /// <summary>
        /// 文字列をdouble配列へ変換
        /// </summary>
        public static double[] StringToDoubleArray(string tempString, double defaultValue, char separator
            )
        {
            double[] val = null;
            if (!string.IsNullOrEmpty(tempString))
            {
                // Each piece goes through StringToDouble, with empty pieces taking defaultValue
                // without logging.
                string[] splitArray = tempString.Split(new char[] { separator });
                if (splitArray.Length > 0)
                {
                    val = new double[splitArray.Length];
                    for (int i = 0; i < val.Length; ++i)
                    {
                        val[i] = StringToDouble(splitArray[i], defaultValue);
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// 文字列をstring変換
        /// </summary>
        public static string StringToString(string tempString, string defaultValue)
        {
            // Only null or empty text is replaced; whitespace-only text such as ' ' is returned
            // unchanged.
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }
            return tempString;
        }

        /// <summary>
        /// 文字列をstring配列へ変換
        /// </summary>
        public static string[] StringToStringArray(string tempString, string defaultValue, char separator
            )
        {
            string[] val = null;
            if (!string.IsNullOrEmpty(tempString))
            {
                // Returns the Split result directly. Empty pieces stay as empty strings, so 'a,,b'
                // gives {'a', '', 'b'}.
                string[] splitArray = tempString.Split(new char[] { separator });
                if (splitArray.Length > 0)
                {
                    val = splitArray;
                }
            }
            return val;
        }

        /// <summary>
        /// 文字列をboolへ変換
        /// </summary>
        public static bool StringToBool(string tempString, bool defaultValue)
        {
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }

            try
            {
                // Convert.ToBoolean accepts 'True' or 'false' in any case, with surrounding
                // spaces. '1', 'yes' and other text throw, and the default is returned.
                return Convert.ToBoolean(tempString);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                return defaultValue;
            }
        }

        /// <summary>
        /// 文字列をbool配列へ変換
        /// </summary>
        public static bool[] StringToBoolArray(string tempString, bool defaultValue, char separator
            )
        {
            bool[] val = null;
            if (!string.IsNullOrEmpty(tempString))
            {
                // Each piece goes through StringToBool, so 'true,1' with default false gives
                // {true, false}.
                string[] splitArray = tempString.Split(new char[] { separator });
                if (splitArray.Length > 0)
                {
                    val = new bool[splitArray.Length];
                    for (int i = 0; i < val.Length; ++i)
                    {
                        val[i] = StringToBool(splitArray[i], defaultValue)
                            ;
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// 文字列をVector3変換. ex."0.0,100.0,0.0"
        /// </summary>
        public static Vector3 StringToVector3(string tempString, Vector3 defaultValue)
        {
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }

            Vector3 val = Vector3.zero;

            try
            {
                // Always splits on ',' whatever separator the array helpers use; components are
                // read with the invariant culture's period decimal.
                string[] val_str = tempString.Split(SEP_CHAR);

                // Exactly three pieces are required. '1,2' or '1,2,3,4' returns the default
                // without logging, while '1,a,3' throws, is logged, and also returns the default.
                if (val_str.Length != 3)
                {
                    return defaultValue;
                }

                val.x = Convert.ToSingle(val_str[0], CultureInfo.InvariantCulture);
                val.y = Convert.ToSingle(val_str[1], CultureInfo.InvariantCulture);
                val.z = Convert.ToSingle(val_str[2], CultureInfo.InvariantCulture);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                val = defaultValue;
            }
            return val;
        }

        /// <summary>
        /// 文字列をQuaternion変換. ex."0.0,100.0,0.0,1.1"
        /// </summary>
        public static Quaternion StringToQuaternion(string tempString, Quaternion defaultValue)
        {
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }

            Quaternion val = Quaternion.identity;

            try
            {
                // Returning early on a wrong piece count skips the catch, so that case is never
                // logged.
                string[] val_str = tempString.Split(SEP_CHAR);

                if (val_str.Length != 4)
                {
                    return defaultValue;
                }

                // Components are stored as written, with no normalization. '0,0,0,1' gives the
                // identity rotation, and '0,0,0,2' stays unnormalized.
                val.x = Convert.ToSingle(val_str[0], CultureInfo.InvariantCulture);
                val.y = Convert.ToSingle(val_str[1], CultureInfo.InvariantCulture);
                val.z = Convert.ToSingle(val_str[2], CultureInfo.InvariantCulture);
                val.w = Convert.ToSingle(val_str[3], CultureInfo.InvariantCulture);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                val = defaultValue;
            }
            return val;
        }

        /// <summary>
        /// 文字列をVector2変換.
        /// ex. "0.0,100.0"
        /// </summary>
        public static Vector2 StringToVector2(string tempString, Vector2 defaultValue)
        {
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }

            Vector2 val = Vector2.zero;

            try
            {
                string[] val_str = tempString.Split(SEP_CHAR);

                // Exactly two pieces are required. Any other count returns the default without
                // logging.
                if (val_str.Length != 2)
                {
                    return defaultValue;
                }

                val.x = Convert.ToSingle(val_str[0], CultureInfo.InvariantCulture);
                val.y = Convert.ToSingle(val_str[1], CultureInfo.InvariantCulture);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                val = defaultValue;
            }
            return val;
        }


        /// <summary>
        /// 文字列をColor変換.
        /// 実数
        /// ex. "0.0,100.0,0.0"
        /// </summary>
        public static Color StringToColor(string tempString, Color defaultValue)
        {
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }

            // Starting from black (0,0,0,1) means missing channels keep those values, so '1,0.5'
            // gives r 1, g 0.5, b 0 and alpha 1.
            Color val = Color.black;

            try
            {
                string[] val_str = tempString.Split(SEP_CHAR);

                if (val_str.Length <= 0 || val_str.Length > 4)
                {
                    return defaultValue;
                }

                for (int i = 0; i < val_str.Length; ++i)
                {
                    // Color's indexer maps 0 to 3 onto r, g, b and a, so a fourth piece sets
                    // alpha. Values are not clamped, so '2' stays 2 in the red channel.
                    val[i] = Convert.ToSingle(val_str[i], CultureInfo.InvariantCulture);
                }
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                val = defaultValue;
            }

            return val;
        }


        /// <summary>
        /// 文字列をColor変換.
        /// バイト or Hex
        /// </summary>
        public static Color StringToColorByteOrHex(string tempString, Color defaultValue)
        {
            // A leading '#' selects the hex parser. Anything else, including null, goes to the
            // byte parser, which returns the default for null or empty text.
            if (!string.IsNullOrEmpty(tempString) && tempString.StartsWith("#"))
            {
                return StringToColorHex(tempString, defaultValue);
            }
            return StringToColorByte(tempString, defaultValue);
        }

        /// <summary>
        /// 文字列をColor変換.
        /// バイト値
        /// ex. "0,100,0"
        /// </summary>
        public static Color StringToColorByte(string tempString, Color defaultValue)
        {
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }

            Color val = Color.black;

            try
            {

                string[] val_str = tempString.Split(SEP_CHAR);

                if (val_str.Length <= 0 || val_str.Length > 4)
                {
                    return defaultValue;
                }

                byte byteVal = 0;
                for (int i = 0; i < val_str.Length; ++i)
                {
                    // Convert.ToByte uses the current culture and rejects values above 255.
                    // '255,128,0' gives (1, 0.502, 0, 1), while '300,0,0' makes the whole color
                    // fall back to the default.
                    byteVal = Convert.ToByte(val_str[i]);

                    val[i] = byteVal / 255f;
                }
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                val = defaultValue;
            }
            return val;
        }

        /// <summary>
        /// 文字列をColor変換.
        /// HEX値.
        /// ex. "#FF0000FF"
        /// </summary>
        public static Color StringToColorHex(string tempString, Color defaultValue)
        {
            if (string.IsNullOrEmpty(tempString))
            {
                return defaultValue;
            }

            Color val = Color.black;
            try
            {
                // The hex parser can also be called directly, so it checks the '#' again. Text
                // without it returns the default without logging.
                if (tempString[0] != '#')
                {
                    return defaultValue;
                }

                string str;

                // 3つのバイト列
                byte byteVal = 0;
                // Reads r, g and b from character pairs at offsets 1, 3 and 5. '#FF8000' gives r
                // 1, g 128/255 and b 0, with alpha left at 1 from black. Shorter text stops early
                // and leaves the remaining channels at 0.
                for (int loop = 0; loop < 3; ++loop)
                {
                    str = string.Empty;
                    int offs = 2 * loop + 1;
                    int offs2 = offs + 1;
                    if (offs >= tempString.Length)
                        break;

                    // #を排除
                    str += tempString[offs];

                    // A lone trailing digit is read by itself, so '#FF8' sets g to 8/255 rather
                    // than 0x88/255.
                    if (offs2 < tempString.Length)
                    {
                        str += tempString[offs2];
                    }

                    // Non-hex characters such as 'G' throw. The error is logged and the whole
                    // default color is returned, even if earlier channels were already read.
                    byteVal = Convert.ToByte(str, 16);

                    val[loop] = byteVal / 255f;
                }

                // アルファ値
                if (tempString.Length > 7)
                {
                    str = string.Empty;

                    str += tempString[7];

                    if (8 < tempString.Length)
                    {
                        str += tempString[8];
                    }

                    byteVal = Convert.ToByte(str, 16);

                    val[3] = byteVal / 255f;
                }
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                val = defaultValue;
            }
            return val;
        }


        /// <summary>
        /// 文字列をEnum型へ変換
        /// </summary>
        public static T StringToEnum<T>(string name, T defaultValue)
        {
            if (string.IsNullOrEmpty(name))
            {
                return defaultValue;
            }
            T value = defaultValue;
            try
            {
                // Enum.Parse is case-sensitive and also accepts numeric text and comma-joined flag
                // names, so '3' parses even when no member has the value 3. If T is not an enum
                // type, the call throws and the default is returned.
                value = (T)System.Enum.Parse(typeof(T), name);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e);
                value = defaultValue;
            }
            return value;
        }

        /// <summary>
        /// 文字列を時刻へ変換
        /// </summary>
        public static DateTime StringToTime(string createTimeStr, string format, DateTime defalut)
        {
            DateTime createTime = new DateTime();
            // The null provider selects the current culture, so '/' and ':' in format are that
            // culture's separators. DateTimeStyles.None rejects surrounding whitespace. Null text
            // or text that does not match returns the default without logging.
            if (!DateTime.TryParseExact(createTimeStr, format
                                        , null, System.Globalization.DateTimeStyles.None
                                        , out createTime))
            {
                return defalut; // frontend format is invalid.
            }
            return createTime;
        }

        #endregion // String To Other

        #region Other To String

        /// <summary>
        /// int値を文字列へ変換
        /// </summary>
        public static string IntToString(int val)
        {
            return IntToString(val, string.Empty);
        }

        /// <summary>
        /// int値を文字列へ変換
        /// </summary>
        public static string IntToString(int val, string defaultValue)
        {
            string str = string.Empty;

            try
            {
                // Current-culture conversion with no group marks, so 1000 becomes '1000' and -5
                // becomes '-5'.
                str = Convert.ToString(val);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                str = defaultValue;
            }

            return str;
        }


        /// <summary>
        /// int値を文字列へ変換
        /// </summary>
        public static string IntArrayToString(int[] val, char separator)
        {
            return IntArrayToString(val, string.Empty, separator);
        }

        /// <summary>
        /// int値を文字列へ変換
        /// </summary>
        public static string IntArrayToString(int[] val, string defaultValue, char separator
            )
        {
            // Null and empty arrays both give an empty string, not defaultValue.
            if (val == null)
            {
                return string.Empty;
            }

            if (val.Length <= 0)
            {
                return string.Empty;
            }

            string[] strs = new string[val.Length];

            for (int index = 0; index < val.Length; index++)
            {
                strs[index] = IntToString(val[index], defaultValue);
            }

            // Pieces are joined with the separator only between them. {1, -2, 3} with ';' gives
            // '1;-2;3', which StringToIntArray with ';' reads back.
            return String.Join(separator.ToString(), strs);
        }

        /// <summary>
        /// int値をuint型へ変換
        /// </summary>
        public static uint IntToUInt(int val, uint defalutVal)
        {
            uint num = 0;
            try
            {
                // Negative input overflows and returns defalutVal. -1 gives defalutVal, while 5
                // gives 5.
                num = Convert.ToUInt32(val);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                num = defalutVal;
            }

            return num;
        }

        /// <summary>
        /// uint値を文字列へ変換
        /// </summary>
        public static string UIntToString(uint val)
        {
            return UIntToString(val, string.Empty);
        }

        /// <summary>
        /// uint値を文字列へ変換
        /// </summary>
        public static string UIntToString(uint val, string defaultValue)
        {
            string str = string.Empty;
            try
            {
                str = Convert.ToString(val);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                str = defaultValue;
            }
            return str;
        }


        /// <summary>
        /// uint値を文字列へ変換
        /// </summary>
        public static string UIntArrayToString(uint[] val, char separator)
        {
            return UIntArrayToString(val, string.Empty, separator);
        }

        /// <summary>
        /// uint値を文字列へ変換
        /// </summary>
        public static string UIntArrayToString(uint[] val, string defaultValue, char separator
            )
        {
            // Follows the same empty-string rule and join as IntArrayToString, so {7, 8} with ','
            // gives '7,8'.
            if (val == null)
            {
                return string.Empty;
            }
            if (val.Length <= 0)
            {
                return string.Empty;
            }

            string[] strs = new string[val.Length];
            for (int index = 0; index < val.Length; index++)
            {
                strs[index] = UIntToString(val[index], defaultValue);
            }
            return String.Join(separator.ToString(), strs);
        }

        /// <summary>
        /// Uint値をFloat値へ変換
        /// </summary>
        private float UIntToFloat(uint val, float defVal)
        {
            try
            {
                // A float holds 24 bits of precision, so values above 16777216 round. For example,
                // 16777217 becomes 16777216.
                return Convert.ToSingle(val);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
            }
            return defVal;
        }

        /// <summary>
        /// int16値を文字列へ変換
        /// </summary>
        public static string Int16ToString(short val)
        {
            return Int16ToString(val, string.Empty);
        }

        /// <summary>
        /// int16値を文字列へ変換
        /// </summary>
        public static string Int16ToString(short val, string defaultValue)
        {
            string str = string.Empty;

            try
            {
                str = Convert.ToString(val);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                str = defaultValue;
            }
            return str;
        }

        /// <summary>
        /// int16値を文字列へ変換
        /// </summary>
        public static string Int16ArrayToString(short[] val, char separator
            )
        {
            return Int16ArrayToString(val, string.Empty, separator);
        }

        /// <summary>
        /// int16値を文字列へ変換
        /// </summary>
        public static string Int16ArrayToString(short[] val, string defaultValue, char separator
            )
        {
            // Null and empty arrays give an empty string. {-1, 2} with ',' gives '-1,2'.
            if (val == null)
            {
                return string.Empty;
            }

            if (val.Length <= 0)
            {
                return string.Empty;
            }

            string[] strs = new string[val.Length];

            for (int index = 0; index < val.Length; index++)
            {
                strs[index] = Int16ToString(val[index], defaultValue);
            }

            return String.Join(separator.ToString(), strs);
        }

        /// <summary>
        /// uint16値を文字列へ変換
        /// </summary>
        public static string UInt16ToString(UInt16 val)
        {
            return Convert.ToString(val);
        }

        /// <summary>
        /// uint16値を文字列へ変換
        /// </summary>
        public static string UInt16ToString(UInt16 val, string defaultValue)
        {
            string str = string.Empty;

            try
            {
                str = Convert.ToString(val);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                str = defaultValue;
            }
            return str;
        }

        /// <summary>
        /// uint16値を文字列へ変換
        /// </summary>
        public static string UInt16ArrayToString(UInt16[] val, char separator
            )
        {
            return UInt16ArrayToString(val, string.Empty, separator);
        }

        /// <summary>
        /// uint16値を文字列へ変換
        /// </summary>
        public static string UInt16ArrayToString(UInt16[] val, string defaultValue, char separator
            )
        {
            // Follows the same empty-string rule and join as the other array writers. {0, 65535}
            // with ',' gives '0,65535'.
            if (val == null)
            {
                return string.Empty;
            }

            if (val.Length <= 0)
            {
                return string.Empty;
            }

            string[] strs = new string[val.Length];

            for (int index = 0; index < val.Length; index++)
            {
                strs[index] = UInt16ToString(val[index], defaultValue);
            }

            return String.Join(separator.ToString(), strs);
        }

        /// <summary>
        /// int64値を文字列へ変換
        /// </summary>
        public static string Int64ToString(Int64 val)
        {
            return Convert.ToString(val);
        }

        /// <summary>
        /// int64値を文字列へ変換
        /// </summary>
        public static string Int64ToString(Int64 val, string defaultValue)
        {
            string str = string.Empty;
            try
            {
                str = Convert.ToString(val);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                str = defaultValue;
            }
            return str;
        }

        /// <summary>
        /// int64値を文字列へ変換
        /// </summary>
        public static string Int64ArrayToString(Int64[] val, char separator)
        {
            return Int64ArrayToString(val, string.Empty, separator);
        }

        /// <summary>
        /// int64値を文字列へ変換
        /// </summary>
        public static string Int64ArrayToString(Int64[] val, string defaultValue, char separator
            )
        {
            // Null and empty arrays give an empty string. Values are written in full decimal, so
            // StringToInt64Array reads them back.
            if (val == null)
            {
                return string.Empty;
            }

            if (val.Length <= 0)
            {
                return string.Empty;
            }

            string[] strs = new string[val.Length];

            for (int index = 0; index < val.Length; index++)
            {
                strs[index] = Int64ToString(val[index], defaultValue);
            }

            return String.Join(separator.ToString(), strs);
        }

        /// <summary>
        /// uint64値を文字列へ変換
        /// </summary>
        public static string UInt64ToString(UInt64 val)
        {
            return Convert.ToString(val);
        }

        /// <summary>
        /// byte値を文字列へ変換
        /// </summary>
        public static string ByteToString(byte val)
        {
            return Convert.ToString(val);
        }

        /// <summary>
        /// byte値を文字列へ変換
        /// </summary>
        public static string ByteToString(byte val, string defaultValue)
        {
            string str = string.Empty;

            try
            {
                str = Convert.ToString(val);
            }
            catch (Exception e)
            {
                DebugLog.Error(e.Message);
                str = defaultValue;
            }
            return str;
        }

        /// <summary>
        /// byte値を文字列へ変換
        /// </summary>
        public static string ByteArrayToString(byte[] val, char separator)
        {
            // Each element goes through the one-argument ByteToString, which has no fallback text.
            // {0, 255} with ',' gives '0,255'.
            if (val == null)
            {
                return string.Empty;
            }

            if (val.Length <= 0)
            {
                return string.Empty;
            }

            string[] strs = new string[val.Length];

            for (int index = 0; index < val.Length; index++)
            {
                strs[index] = ByteToString(val[index]);
            }

            return String.Join(separator.ToString(), strs);
        }

        /// <summary>
        /// sbyte値を文字列へ変換
        /// </summary>
        public static string SByteToString(sbyte val)
        {
            return SByteToString(val, string.Empty);
        }

        /// <summary>
        /// sbyte値を文字列へ変換
        /// </summary>
        public static string SByteToString(sbyte val, string defaultValue)
        {
            string str = string.Empty;

            try
            {
                str = Convert.ToString(val);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                str = defaultValue;
            }
            return str;
        }

        /// <summary>
        /// sbyte値を文字列へ変換
        /// </summary>
        public static string SByteArrayToString(sbyte[] val, char separator
            )
        {
            return SByteArrayToString(val, string.Empty, separator);
        }

        /// <summary>
        /// sbyte値を文字列へ変換
        /// </summary>
        public static string SByteArrayToString(sbyte[] val, string defaultValue
            , char separator)
        {
            // Null and empty arrays give an empty string. {-128, 127} with ',' gives '-128,127'.
            if (val == null)
            {
                return string.Empty;
            }

            if (val.Length <= 0)
            {
                return string.Empty;
            }

            string[] strs = new string[val.Length];

            for (int index = 0; index < val.Length; index++)
            {
                strs[index] = SByteToString(val[index], defaultValue);
            }

            return String.Join(separator.ToString(), strs);
        }

        /// <summary>
        /// float値を文字列へ変換
        /// </summary>
        public static string FloatToString(float val)
        {
            // Empty text is returned only if the conversion throws.
            return FloatToString(val, string.Empty);
        }

        /// <summary>
        /// float値を文字列へ変換
        /// </summary>
        public static string FloatToString(float val, string defVal)
        {
            try
            {
                // Uses the invariant culture, so the text has a period decimal and round-trips
                // through the comma-split Vector3 and Quaternion parsers.
                return Convert.ToString(val, CultureInfo.InvariantCulture);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
            }
            return defVal;
        }

        /// <summary>
        /// float値をuint値へ変換
        /// </summary>
        private uint FloatToUInt(float val, uint defVal)
        {
            try
            {
                // Convert.ToUInt32 rounds to the nearest integer with ties to even, so 2.5 gives 2
                // and 3.5 gives 4. Values below -0.5, at or above 4294967295.5, or NaN throw and
                // return defVal.
                return Convert.ToUInt32(val);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
            }
            return defVal;
        }

        /// <summary>
        /// double値を文字列へ変換
        /// </summary>
        public static string DoubleToString(double val)
        {
            // The invariant culture gives a period decimal, so the text reads back through
            // StringToDouble on any device. 0.25 becomes '0.25'.
            return Convert.ToString(val, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// double値をfloat値へ変換
        /// </summary>
        public static float DoubleToFloat(double val, float defalutVal)
        {
            float num = 0;
            try
            {
                // Narrowing rounds to float precision, so 0.1 reads back as about 0.100000001 when
                // widened again. Magnitudes beyond the float range become infinity.
                num = Convert.ToSingle(val);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e.Message);
                num = defalutVal;
            }
            return num;
        }

        /// <summary>
        /// bool値を文字列へ変換
        /// </summary>
        public static string BoolToString(bool val)
        {
            // Produces 'True' or 'False', which StringToBool accepts.
            return Convert.ToString(val);
        }

        /// <summary>
        /// Vector3値を文字列へ変換
        /// </summary>
        public static string Vector3ToString(Vector3 val)
        {
            string x = FloatToString(val.x);
            string y = FloatToString(val.y);
            string z = FloatToString(val.z);
            // Components are joined by SEP_STR, so (1, 0.5, -2) gives '1,0.5,-2' and
            // StringToVector3 reads it back. FloatToString output has no group marks that could
            // add extra pieces.
            return x + SEP_STR + y + SEP_STR + z;
        }

        /// <summary>
        /// Quaternion値を文字列へ変換
        /// </summary>
        public static string QuaternionToString(Quaternion val)
        {
            string x = FloatToString(val.x);
            string y = FloatToString(val.y);
            string z = FloatToString(val.z);
            string w = FloatToString(val.w);
            // Writes x, y, z and w in the order StringToQuaternion reads them, so the text
            // round-trips.
            return x + SEP_STR + y + SEP_STR + z + SEP_STR + w;
        }

        /// <summary>
        /// Enum値を文字列へ変換
        /// </summary>
        public static string EnumToString(Enum e)
        {
            // Gives the member name, or the number when no member matches. Flag combinations come
            // out as names joined by ', ', which StringToEnum parses back.
            return Convert.ToString(e);
        }

        /// <summary>
        /// 時刻値を文字列へ変換
        /// </summary>
        public static string TimeToString(DateTime time, string format)
        {
            // Formatting uses the current culture, so month names and the '/' and ':' separators
            // in format can differ by device.
            return time.ToString(format);
        }

        /// <summary>
        /// 文字列へ変換
        /// ,区切りの数値に変換する.ex."1,000"
        /// </summary>
        public static string IntToMoneyString(int val)
        {
            try
            {
                return val.ToString(MONEY_FORMAT_STR);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e);
            }
            return string.Empty;
        }

        /// <summary>
        /// 文字列へ変換
        /// ,区切りの数値に変換する.ex."1,000"
        /// </summary>
        public static string UIntToMoneyString(uint val)
        {
            try
            {
                // The negative section of MONEY_FORMAT_STR never applies to uint. 4294967295 gives
                // '4,294,967,295' under a culture whose group mark is ','.
                return val.ToString(MONEY_FORMAT_STR);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e);
            }
            return string.Empty;
        }

        /// <summary>
        /// 文字列へ変換
        /// float時刻をm:s.ms形式で表示する
        /// </summary>
        public static string FloatToTimeString(float time)
        {
            // Uses TIME_FORMAT_STR, whose third field holds hundredths of a second rather than
            // milliseconds.
            return FloatToTimeString(time, TIME_FORMAT_STR);
        }
        /// <summary>
        /// 文字列へ変換
        /// float時刻をm:s.ms形式で表示する
        /// 指定したフォーマット
        /// </summary>
        public static string FloatToTimeString(float time, string timeFormat)
        {

            int m, s, ms;
            // -1 prints the largest value, '59:59.99' with the default format.
            if (time != -1)
            {
                // For time 125.678: m = floor(2.09) = 2, s = 125 % 60 = 5 and ms = floor(0.678 ×
                // 100) = 67, giving '02:05.67'. Minutes are clamped to 59 but seconds are not, so
                // 3700 gives '59:40.00'.
                m = Mathf.FloorToInt(Mathf.Clamp(time / 60, 0, 59));
                s = Mathf.FloorToInt(time) % 60;
                ms = Mathf.FloorToInt((time - Mathf.Floor(time)) * 100);
            }
            else
            {
                m = 59;
                s = 59;
                ms = 99;
            }
            
            try
            {
                // A custom timeFormat receives minutes, seconds and hundredths as arguments 0, 1
                // and 2. A format that references argument 3 or higher throws, is logged, and
                // yields an empty string.
                return string.Format(timeFormat, m, s, ms);
            }
            catch (System.Exception e)
            {
                DebugLog.Error(e);
            }
            return string.Empty;
        }

        #endregion // Other To String       
    }
}
