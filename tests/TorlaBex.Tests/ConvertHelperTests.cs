using System;
using System.Globalization;
using UnityEngine;
using Xunit;

namespace TorlaBex.Tests
{
    public class ConvertHelperTests
    {
        [Fact]
        public void ReadsValuesOfAGameTable()
        {
            Assert.Equal(42, ConvertHelper.StringToInt("42", 0));
            // Each item follows the hex rule, so 0x1F becomes 31.
            Assert.Equal(new[] { 1, 31, 3 }, ConvertHelper.StringToIntArray("1,0x1F,3", 0, ','));
            Assert.Equal(1.5f, ConvertHelper.StringToFloat("1.5", 0f));
            Assert.True(ConvertHelper.StringToBool("true", false));
            Assert.Equal(EaseType.QuadIn, ConvertHelper.StringToEnum("QuadIn", EaseType.None));

            Vector3 position = ConvertHelper.StringToVector3("0.5,100,-2", Vector3.zero);
            Assert.Equal((0.5f, 100f, -2f), (position.x, position.y, position.z));

            // The "#RRGGBBAA" form divides each byte by 255, so alpha 0x80 gives 128/255.
            Color color = ConvertHelper.StringToColorByteOrHex("#FF000080", Color.black);
            Assert.Equal((1f, 0f, 0f, 128 / 255f), (color.r, color.g, color.b, color.a));

            // The format string is the pattern the text must match. Text in another layout gives
            // the default, as shown below.
            Assert.Equal(new DateTime(2026, 12, 14, 8, 30, 0),
                ConvertHelper.StringToTime("2026-12-14 08:30", "yyyy-MM-dd HH:mm", DateTime.MinValue));
            Assert.Equal("1,234,567", ConvertHelper.IntToMoneyString(1234567));
            // 75.456 s is 1 minute 15 seconds. The hundredths come out as 45, cut rather than
            // rounded.
            Assert.Equal("01:15.45", ConvertHelper.FloatToTimeString(75.456f));
        }

        [Fact]
        public void IntegersFollowTheHexRuleAndFallBackToTheDefault()
        {
            // Run captures the errors logged by the failing parses.
            ConsoleCapture.Run(() =>
            {
                // Hex text is read as raw bits, so 0xFFFFFFFF becomes -1 for int. Only a lowercase
                // "0x" prefix is accepted.
                Assert.Equal(-1, ConvertHelper.StringToInt("0xFFFFFFFF", 0));
                Assert.Equal(7, ConvertHelper.StringToInt("0X1F", 7));
                Assert.Equal(7, ConvertHelper.StringToInt("abc", 7));
                Assert.Equal(7, ConvertHelper.StringToInt(null, 7));
                Assert.Equal(uint.MaxValue, ConvertHelper.StringToUInt("0xFFFFFFFF", 0));
                // Negative text for an unsigned type gives the default.
                Assert.Equal(7u, ConvertHelper.StringToUInt("-1", 7));
                Assert.Equal(0x100000000L, ConvertHelper.StringToInt64("0x100000000", 0));
                Assert.Equal(255, ConvertHelper.StringToByte("0xFF", 0));
                // 256 is outside byte range and gives the default. 0xFF read as sbyte gives -1.
                Assert.Equal(7, ConvertHelper.StringToByte("256", 7));
                Assert.Equal(-1, ConvertHelper.StringToSByte("0xFF", 0));
                Assert.Equal(7u, ConvertHelper.IntToUInt(-1, 7));
            });
        }

        [Fact]
        public void ArraysKeepEmptyItemsAndNullInputGivesNull()
        {
            ConsoleCapture.Run(() =>
            {
                // An empty item becomes the default and keeps its place, so the length stays 3.
                Assert.Equal(new[] { 1, 0, 3 }, ConvertHelper.StringToIntArray("1,,3", 0, ','));
                Assert.Equal(new uint[] { 1, 9 }, ConvertHelper.StringToUIntArray("1;x", 9, ';'));
                Assert.Equal(new long[] { 5, 6 }, ConvertHelper.StringToInt64Array("5,6", 0, ','));
                Assert.Equal(new byte[] { 1, 255 }, ConvertHelper.StringToByteArray("1,0xFF", 0, ','));
                Assert.Equal(new sbyte[] { -1, 2 }, ConvertHelper.StringToSByteArray("-1,2", 0, ','));
                // A trailing separator yields one more item holding the default 2.
                Assert.Equal(new[] { 0.5f, 2f }, ConvertHelper.StringToFloatArray("0.5,", 2f, ','));
                Assert.Equal(new[] { 0.25, 1.0 }, ConvertHelper.StringToDoubleArray("0.25,1", 0, ','));
                // "1" is not read as true.
                Assert.Equal(new[] { true, false }, ConvertHelper.StringToBoolArray("True,1", false, ','));
            });
            // String arrays keep empty items as "" rather than the default.
            Assert.Equal(new[] { "a", "", "b" }, ConvertHelper.StringToStringArray("a,,b", "x", ','));
            // Empty or null input gives a null array, not an empty one.
            Assert.Null(ConvertHelper.StringToIntArray("", 0, ','));
            Assert.Null(ConvertHelper.StringToStringArray(null, "x", ','));
            Assert.Equal("x", ConvertHelper.StringToString("", "x"));
        }

        [Fact]
        public void VectorsNeedTheirExactComponentCount()
        {
            Vector2 v2 = ConvertHelper.StringToVector2("1,2", Vector2.zero);
            Assert.Equal((1f, 2f), (v2.x, v2.y));
            Quaternion q = ConvertHelper.StringToQuaternion("0,0,1,0.5", Quaternion.identity);
            Assert.Equal((0f, 0f, 1f, 0.5f), (q.x, q.y, q.z, q.w));

            Vector3 fallback = new Vector3(9, 9, 9);
            // The component count must match exactly. Too few or too many gives the whole
            // fallback.
            Assert.Equal(9f, ConvertHelper.StringToVector3("1,2", fallback).x);
            Assert.Equal(9f, ConvertHelper.StringToVector2("1,2,3", new Vector2(9, 9)).x);
            Assert.Equal(1f, ConvertHelper.StringToQuaternion("1,2,3", Quaternion.identity).w);
            ConsoleCapture.Run(() => Assert.Equal(9f, ConvertHelper.StringToVector3("1,a,3", fallback).x));
        }

        [Fact]
        public void ColorsFillChannelsInOrderAndKeepBlackForTheRest()
        {
            Color fallback = new Color(0.5f, 0.5f, 0.5f, 0.5f);

            // Channels fill in order. Missing ones take black's b=0 and a=1, not the fallback.
            Color floats = ConvertHelper.StringToColor("1,0.5", fallback);
            Assert.Equal((1f, 0.5f, 0f, 1f), (floats.r, floats.g, floats.b, floats.a));
            // More than four parts gives the fallback.
            Assert.Equal(0.5f, ConvertHelper.StringToColor("1,1,1,1,1", fallback).r);

            // Byte channels are divided by 255, so 51 gives 0.2.
            Color bytes = ConvertHelper.StringToColorByteOrHex("255,0,51", fallback);
            Assert.Equal((1f, 0f, 0.2f, 1f), (bytes.r, bytes.g, bytes.b, bytes.a));

            Color hex = ConvertHelper.StringToColorHex("#00FF00", fallback);
            Assert.Equal((0f, 1f, 0f, 1f), (hex.r, hex.g, hex.b, hex.a));
            // Without the leading '#' the hex form is refused.
            Assert.Equal(0.5f, ConvertHelper.StringToColorHex("00FF00", fallback).r);

            ConsoleCapture.Run(() =>
            {
                Assert.Equal(0.5f, ConvertHelper.StringToColorByte("256,0,0", fallback).r);
                Assert.Equal(0.5f, ConvertHelper.StringToColorHex("#GG0000", fallback).r);
            });
        }

        [Fact]
        public void BadEnumNamesAndTimesGiveTheDefault()
        {
            // Names are case-sensitive.
            ConsoleCapture.Run(() => Assert.Equal(EaseType.Linear, ConvertHelper.StringToEnum("quadin", EaseType.Linear)));
            // Numeric text is taken as the underlying value, and 2 is SineIn.
            Assert.Equal(EaseType.SineIn, ConvertHelper.StringToEnum("2", EaseType.None));
            Assert.Equal(DateTime.MinValue, ConvertHelper.StringToTime("14.12.2026", "yyyy-MM-dd", DateTime.MinValue));
        }

        [Fact]
        public void ValuesAreWrittenBackAsText()
        {
            Assert.Equal("1,-2,3", ConvertHelper.IntArrayToString(new[] { 1, -2, 3 }, ','));
            Assert.Equal(string.Empty, ConvertHelper.IntArrayToString(null, ','));
            Assert.Equal(string.Empty, ConvertHelper.IntArrayToString(new int[0], "x", ','));
            Assert.Equal("1;4294967295", ConvertHelper.UIntArrayToString(new[] { 1u, uint.MaxValue }, ';'));
            Assert.Equal("-1,2", ConvertHelper.Int16ArrayToString(new short[] { -1, 2 }, ','));
            Assert.Equal("1,65535", ConvertHelper.UInt16ArrayToString(new ushort[] { 1, 65535 }, ','));
            Assert.Equal("-5,6", ConvertHelper.Int64ArrayToString(new long[] { -5, 6 }, ','));
            Assert.Equal("0,255", ConvertHelper.ByteArrayToString(new byte[] { 0, 255 }, ','));
            Assert.Equal("-128,127", ConvertHelper.SByteArrayToString(new sbyte[] { -128, 127 }, ','));
            Assert.Equal("1,2.5,3", ConvertHelper.Vector3ToString(new Vector3(1, 2.5f, 3)));
            Assert.Equal("0,0,0,1", ConvertHelper.QuaternionToString(Quaternion.identity));
            Assert.Equal("BounceOut", ConvertHelper.EnumToString(EaseType.BounceOut));
        }

        [Fact]
        public void NumbersKeepAPeriodDecimalUnderACommaCulture()
        {
            // The decimal and group separators are swapped. Number text must still use a period
            // both ways.
            CultureInfo old = CultureInfo.CurrentCulture;
            CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            comma.NumberFormat.NumberGroupSeparator = ".";
            CultureInfo.CurrentCulture = comma;
            try
            {
                string text = ConvertHelper.Vector3ToString(new Vector3(0.5f, 1.25f, 2));
                Vector3 back = ConvertHelper.StringToVector3(text, Vector3.zero);
                Assert.Equal((0.5f, 1.25f, 2f), (back.x, back.y, back.z));
                Assert.Equal(1.5f, ConvertHelper.StringToFloat("1.5", 0f));
                Assert.Equal(0.25, ConvertHelper.StringToDouble(ConvertHelper.DoubleToString(0.25), 0));
            }
            finally
            {
                // The culture is restored in finally so other tests keep theirs.
                CultureInfo.CurrentCulture = old;
            }
        }

        [Fact]
        public void MoneyAndTimeFormats()
        {
            Assert.Equal("-1,500", ConvertHelper.IntToMoneyString(-1500));
            Assert.Equal("0", ConvertHelper.IntToMoneyString(0));
            Assert.Equal("4,294,967,295", ConvertHelper.UIntToMoneyString(uint.MaxValue));

            // Minutes never pass 59. 3610.5 s shows 59:10.50, and -1 shows 59:59.99.
            Assert.Equal("59:59.99", ConvertHelper.FloatToTimeString(-1));
            Assert.Equal("59:10.50", ConvertHelper.FloatToTimeString(3610.5f));
            Assert.Equal("00:00.00", ConvertHelper.FloatToTimeString(0));
            // In a custom format, {0} is whole minutes and {1} whole seconds: 125.2 gives 2 and 5.
            Assert.Equal("2-5", ConvertHelper.FloatToTimeString(125.2f, "{0}-{1}"));
            // A format index that is not supplied is logged and gives an empty string.
            ConsoleCapture.Run(() => Assert.Equal(string.Empty, ConvertHelper.FloatToTimeString(1, "{3}")));
        }
    }
}
