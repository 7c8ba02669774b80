/*
 * Unit tests for the TorlaBex helpers, each exercising one helper through its public calls and
 * checking both normal results and fallback behaviour. Calls that are expected to report problems
 * run inside ConsoleCapture.Run, which returns what they wrote to standard output and standard
 * error, so tests can check those messages. Where a private counter or stored field has to be
 * inspected or forced to an edge value, the tests reach it by reflection by field name, so
 * renaming those fields breaks these tests.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace TorlaBex.Tests
{
    public class ToolTests
    {
        /// <summary>
        /// Matches the leading timestamp that DebugLog writes, such as "[yyyy/MM/dd HH:mm:ss] "
        /// with a trailing space, anchored to the start of a line.
        /// </summary>
        private const string TIME_PREFIX = @"^\[\d{4}/\d{2}/\d{2} \d{2}:\d{2}:\d{2}\] ";

        [Fact]
        public void ConfigParamReadsValuesBackAsTheirKind()
        {
            ConfigParam config = new ConfigParam();
            config.Add("name", "hero");
            // Hex text is accepted, so "0x10" reads back as 16 from GetInt.
            config.Add("hp", "0x10");
            config.Add("speed", "1.5");
            config.Add("rate", "0.25");

            Assert.Equal(4, config.Count);
            Assert.Equal("hero", config.GetString("name", ""));
            Assert.Equal(16, config.GetInt("hp", 0));
            Assert.Equal(1.5f, config.GetFloat("speed", 0f));
            Assert.Equal(0.25, config.GetDouble("rate", 0));
            // Each getter returns the supplied default when the key was never added.
            Assert.Equal("none", config.GetString("missing", "none"));
            Assert.Equal(3, config.GetInt("missing", 3));
            Assert.Equal(2f, config.GetFloat("missing", 2f));
            Assert.Equal(4.0, config.GetDouble("missing", 4.0));
        }

        [Fact]
        public void ConfigParamKeepsTheFirstValueAndDefaultsUnparsableOnes()
        {
            ConfigParam config = new ConfigParam();
            config.Add("hp", "10");
            string error = ConsoleCapture.Run(() =>
            {
                // A repeated key does not replace the stored value; it writes an error tagged with
                // the ConfigParam type name, which the assertions below check.
                config.Add("hp", "20");
                Assert.Equal(-1, config.GetInt("name", -1));
                config.Add("name", "hero");
                // "hero" cannot be read as an int, so the default comes back instead.
                Assert.Equal(-1, config.GetInt("name", -1));
            }).error;
            Assert.Contains("(TorlaBex.ConfigParam) ", error);
            Assert.Equal(10, config.GetInt("hp", 0));
            // Keys are case-sensitive: "name" was added but "Name" is not found.
            Assert.False(config.HasValue("Name"));
        }

        [Fact]
        public void DebugLogPrefixesTimeAndTypeAndReachesTheConsole()
        {
            var (output, error) = ConsoleCapture.Run(() =>
            {
                DebugLog.Log(typeof(ConfigParam), "loaded");
                DebugLog.Warning("slow frame");
                DebugLog.Error(typeof(PDTable), 42);
            });
            // Log writes to standard output, with the type name in parentheses after the
            // timestamp.
            Assert.Matches(TIME_PREFIX + @"\(TorlaBex.ConfigParam\) loaded\r?\n$", output);
            // Warning and Error both go to standard error; splitting on '\n' leaves any '\r' at
            // each line's end, which is why the patterns allow an optional \r.
            string[] errors = error.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, errors.Length);
            Assert.Matches(TIME_PREFIX + @"slow frame\r?$", errors[0]);
            // Error accepts a non-string message, here the number 42, and writes its text.
            Assert.Matches(TIME_PREFIX + @"\(TorlaBex.PDTable\) 42\r?$", errors[1]);
        }

        private enum Gold { None = 0, Silver = 1, Diamond = 5 }
        private enum Small : byte { Zero = 0, Two = 2 }
        private enum Big : uint { Max = uint.MaxValue }

        [Fact]
        public void EnumHelperConvertsBothWays()
        {
            Assert.Equal(3, EnumHelper.GetMenberCount<Gold>());
            Assert.Equal(Gold.Diamond, EnumHelper.IntToEnum(5, Gold.None));
            Assert.Equal(Small.Two, EnumHelper.ByteToEnum((byte)2, Small.Zero));
            Assert.Equal(Gold.Silver, EnumHelper.ObjectToEnum(1, Gold.None));
            Assert.Equal(5, EnumHelper.EnumToInt(Gold.Diamond));
            Assert.Equal(5, EnumHelper.EnumToInt(Gold.Diamond, -1));
            Assert.Equal(2, EnumHelper.EnumToByte(Small.Two));
            Assert.Equal(5, EnumHelper.EnumToByte(Gold.Diamond, 0));
            Assert.Equal(5, EnumHelper.EnumStringToInt("Diamond", Gold.None));
            Assert.Equal(2, EnumHelper.EnumStringToByte("Two", Small.Zero));
        }

        [Fact]
        public void EnumHelperFallsBackToTheDefault()
        {
            // 3 is not a value of Gold, so IntToEnum returns the supplied default.
            Assert.Equal(Gold.Silver, EnumHelper.IntToEnum(3, Gold.Silver));
            // An empty name falls back to the default's number, Silver = 1.
            Assert.Equal(1, EnumHelper.EnumStringToInt("", Gold.Silver));
            ConsoleCapture.Run(() =>
            {
                // Small does define 0, yet the default is expected, because the int passed does
                // not match Small's byte underlying type; the same holds for the byte passed to a
                // Gold.
                Assert.Equal(Small.Two, EnumHelper.IntToEnum(0, Small.Two));
                Assert.Equal(Gold.Silver, EnumHelper.ByteToEnum((byte)0, Gold.Silver));
                Assert.Equal(Gold.Diamond, EnumHelper.ObjectToEnum<Gold>(null, Gold.Diamond));
                // uint.MaxValue does not fit in an int, so the overload taking a default returns
                // -1 instead of throwing.
                Assert.Equal(-1, EnumHelper.EnumToInt(Big.Max, -1));
                Assert.Equal(1, EnumHelper.EnumStringToInt("Gold", Gold.Silver));
                Assert.Equal(9, EnumHelper.EnumToByte(Big.Max, 9));
            });
            // The overload without a default lets the overflow surface as an exception.
            Assert.Throws<OverflowException>(() => EnumHelper.EnumToInt((object)Big.Max));
            Assert.Throws<OverflowException>(() => EnumHelper.EnumStringToByte("Max", Big.Max));
        }

        [Fact]
        public void MD5HashesBuffersAndStreams()
        {
            byte[] abc = Encoding.ASCII.GetBytes("abc");
            // Both the byte-array and the stream overload must produce the same digest for "abc".
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Convert.ToHexString(Hash.MD5.ComputeHash(abc)));
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Convert.ToHexString(Hash.MD5.ComputeHash(new MemoryStream(abc))));
        }

        [Fact]
        public void MakeSureDirExistCreatesNestedFoldersAndKeepsExistingOnes()
        {
            // A GUID-named root keeps parallel or repeated runs from sharing folders, and the
            // finally block removes it recursively even when an assertion fails.
            string root = Path.Combine(Path.GetTempPath(), "torlabex-" + Guid.NewGuid().ToString("N"));
            string nested = Path.Combine(root, "save", "slot1");
            try
            {
                IOHelper.MakeSureDirExist(nested);
                Assert.True(Directory.Exists(nested));
                File.WriteAllText(Path.Combine(nested, "data"), "kept");
                // A second call on an existing folder must leave its files untouched.
                IOHelper.MakeSureDirExist(nested);
                Assert.Equal("kept", File.ReadAllText(Path.Combine(nested, "data")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void IDGeneratorsCountFromOneResetAndWrapToOne()
        {
            IntIDGenerator ids = new IntIDGenerator();
            Assert.Equal(1, ids.New());
            Assert.Equal(2, ids.New());
            ids.Reset();
            Assert.Equal(1, ids.New());
            // Forces the private counter to int.MaxValue - 1, so New returns int.MaxValue once and
            // then wraps to 1 instead of overflowing.
            typeof(IntIDGenerator).GetField("mIDSuite", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ids, int.MaxValue - 1);
            Assert.Equal(int.MaxValue, ids.New());
            Assert.Equal(1, ids.New());

            UIntIDGenerator uids = new UIntIDGenerator();
            Assert.Equal(1u, uids.New());
            uids.Reset();
            Assert.Equal(1u, uids.New());
            // The unsigned generator skips 0 when it wraps: after uint.MaxValue it returns 1.
            typeof(UIntIDGenerator).GetField("mIDSuite", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(uids, uint.MaxValue - 1);
            Assert.Equal(uint.MaxValue, uids.New());
            Assert.Equal(1u, uids.New());
        }

        [Fact]
        public void TransformPathLeavesOutTheRoot()
        {
            Transform root = new Transform { name = "Root" };
            Transform a = new Transform { name = "A", parent = root };
            Transform b = new Transform { name = "B", parent = a };

            // The path starts below the top-most ancestor: B under A under Root gives "A/B".
            Assert.Equal("A/B", TransformHelper.GetTransformPathFromRoot(b));
            Assert.Equal(string.Empty, TransformHelper.GetTransformPathFromRoot(root));
            // Both a root alone and a null transform give an empty path.
            Assert.Equal(string.Empty, TransformHelper.GetTransformPathFromRoot(null));
        }

        [Fact]
        public void UnixTimeConvertsBothWaysAndFallsBack()
        {
            DateTime time = new DateTime(2026, 12, 14, 8, 30, 0);
            UnixTime unix = new UnixTime(time);
            // The test expects the count of seconds since 1970-01-01 with no local offset applied.
            Assert.Equal(1797237000L, unix.pValue);
            Assert.Equal(time, new UnixTime(1797237000L).pDateTimeValue);
            // 600 ms after the epoch rounds to 1 second rather than truncating to 0.
            Assert.Equal(1L, UnixTime.DateTimeToTimestamp(new DateTime(1970, 1, 1).AddMilliseconds(600)));

            ConsoleCapture.Run(() =>
            {
                // A timestamp too large to convert falls back to the epoch.
                Assert.Equal(new DateTime(1970, 1, 1), UnixTime.TimestampToDateTime(long.MaxValue));
                UnixTime broken = new UnixTime(long.MinValue);
                // For an unconvertible stored value, TryGetDateTimeAndFix returns the fallback and
                // also overwrites pValue with the fallback's timestamp.
                Assert.Equal(time, broken.TryGetDateTimeAndFix(time));
                Assert.Equal(1797237000L, broken.pValue);
            });
            // For a valid stored value the fallback is ignored.
            Assert.Equal(time, unix.TryGetDateTimeAndFix(DateTime.MinValue));
        }

        [Fact]
        public void NearestPointOnALineAndOnASegment()
        {
            Vector3 start = Vector3.zero, end = new Vector3(2, 0, 0);

            // NearestPoint projects onto the infinite line, so (3, 1, 0) maps to (3, 0, 0) beyond
            // the segment's end.
            Vector3 onLine = VectorHelper.NearestPoint(start, end, new Vector3(3, 1, 0));
            Assert.Equal((3f, 0f, 0f), (onLine.x, onLine.y, onLine.z));

            // NearestPointStrict clamps to the segment: points past either end snap to that end,
            // points beside it project straight down.
            Vector3 pastEnd = VectorHelper.NearestPointStrict(start, end, new Vector3(3, 1, 0));
            Assert.Equal((2f, 0f, 0f), (pastEnd.x, pastEnd.y, pastEnd.z));
            Vector3 beforeStart = VectorHelper.NearestPointStrict(start, end, new Vector3(-1, 1, 0));
            Assert.Equal((0f, 0f, 0f), (beforeStart.x, beforeStart.y, beforeStart.z));
            Vector3 inside = VectorHelper.NearestPointStrict(start, end, new Vector3(0.5f, -4, 0));
            Assert.Equal((0.5f, 0f, 0f), (inside.x, inside.y, inside.z));
        }

        [Fact]
        public void MaskedIntegersReadBackWhatWasStored()
        {
            TorlaBex.SE.Int32 masked = new TorlaBex.SE.Int32(5);
            Assert.Equal(5, masked.pValue);
            // The extremes check that masking round-trips every bit, including the sign bit.
            foreach (int value in new[] { -7, int.MinValue, int.MaxValue })
            {
                masked.pValue = value;
                Assert.Equal(value, masked.pValue);
            }

            TorlaBex.SE.UInt32 maskedU = new TorlaBex.SE.UInt32(uint.MaxValue);
            Assert.Equal(uint.MaxValue, maskedU.pValue);
            maskedU.pValue = 0;
            Assert.Equal(0u, maskedU.pValue);

            FieldInfo stored = typeof(TorlaBex.SE.Int32).GetField("mValue", BindingFlags.NonPublic | BindingFlags.Instance);
            // Two instances holding 42 store different raw values, so the stored form is not the
            // plain value and differs per instance.
            Assert.NotEqual(stored.GetValue(new TorlaBex.SE.Int32(42)), stored.GetValue(new TorlaBex.SE.Int32(42)));
        }
    }
}
