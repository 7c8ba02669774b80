using System;

namespace TorlaBex
{
	/// <summary>
	/// Random numbers from one shared generator.
	/// </summary>
	public static class RandomHelper
	{
		static readonly Random mRandom = new Random();

		/// <summary>
		/// Any int when includeNegative is true, else one from 0 to int.MaxValue.
		/// </summary>
		public static int NextInt(bool includeNegative)
		{
			int val = (int)NextUInt();
			return includeNegative ? val : val & int.MaxValue;
		}

		/// <summary>
		/// All 32 bits random.
		/// </summary>
		public static uint NextUInt()
		{
			byte[] bytes = new byte[4];
			mRandom.NextBytes(bytes);
			return BitConverter.ToUInt32(bytes, 0);
		}
	}
}
