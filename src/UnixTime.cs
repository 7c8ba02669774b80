/*
 * Holds a count of whole seconds since the Unix base time and converts it to and from DateTime.
 * Conversions catch the exceptions of out-of-range arithmetic, log them and fall back to a
 * default, either 0 seconds or the base time.
 */
using System;

namespace TorlaBex
{
	public class UnixTime
	{
		static readonly DateTime UNIX_BASE_TIME = new DateTime (1970, 1, 1);

		long mTimestamp;

		public UnixTime()
		{
			mTimestamp = 0;
		}

		public UnixTime( long timestamp )
		{
			mTimestamp = timestamp;
		}

		public UnixTime( DateTime time )
		{
			mTimestamp = DateTimeToTimestamp (time);
		}

		public long pValue{
			get {
				return mTimestamp;
			}
			set {
				mTimestamp = value;
			}
		}

		public DateTime pDateTimeValue
		{
			get{
				return TimestampToDateTime(mTimestamp);
			}

			set{
				mTimestamp = DateTimeToTimestamp(value);
			}
		}

		public DateTime TryGetDateTimeAndFix(DateTime defaultTime)
		{
			try
			{
				return UNIX_BASE_TIME.AddSeconds(mTimestamp);
			}
			catch (Exception ex) 
			{
				DebugLog.Error(ex);
			}

			// On failure the stored timestamp is replaced by the one computed from defaultTime, so
			// later reads of pDateTimeValue start from that value.
			pDateTimeValue = defaultTime;
			return defaultTime;
		}

		public static long DateTimeToTimestamp(DateTime time)
		{
			return TryDateTimeToTimestamp (time, 0);
		}

		public static long TryDateTimeToTimestamp(DateTime time, long defaultTime)
		{
			try
			{
				TimeSpan diff = time - UNIX_BASE_TIME;
				// Convert.ToInt64 rounds fractional seconds to the nearest whole number, with ties
				// going to the even one, so 90.5 seconds after the base gives 90.
				return Convert.ToInt64(diff.TotalSeconds);
			}
			catch (Exception ex) 
			{
				DebugLog.Error(ex);
			}
			
			return defaultTime;
		}

		public static DateTime TimestampToDateTime(long timestamp)
		{
			return TryTimestampToDateTime (timestamp, UNIX_BASE_TIME);
		}

		public static DateTime TryTimestampToDateTime(long timestamp, DateTime defaultTime)
		{
			try
			{
				return UNIX_BASE_TIME.AddSeconds(timestamp);
			}
			catch (Exception ex) 
			{
				DebugLog.Error(ex);
			}
			
			return defaultTime;
		}
	}
}
