/*
 * Holds an int XORed with a random per-instance key; pValue applies the same key to read and write
 * it.
 */
using UnityEngine;

namespace TorlaBex.SE
{
	public class Int32
	{
		int mKey;
		int mValue;

		public Int32 (int val)
		{
			mKey = SimpleEncrypt.GenRandomKeyXORInt32();
			mValue = val ^ mKey;
		}

		public int pValue{
			get {
				return mValue ^ mKey;
			}
			set {
				mValue = value ^ mKey;
			}
		}
	}
}
