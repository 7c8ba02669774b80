/*
 * Holds a uint XORed with a random per-instance key; pValue applies the same key to read and write
 * it.
 */
using UnityEngine;

namespace TorlaBex.SE
{
	public class UInt32
	{
		uint mKey;
		uint mValue;
		
		public UInt32 (uint val)
		{
			mKey = SimpleEncrypt.GenRandomKeyXORUInt32();
			mValue = val ^ mKey;
		}
		
		public uint pValue{
			get {
				return mValue ^ mKey;
			}
			set {
				mValue = value ^ mKey;
			}
		}
	}
}
