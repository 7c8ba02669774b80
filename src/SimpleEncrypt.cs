/*
 * Supplies random keys, drawn from RandomHelper, for XOR masking in the SE value holders.
 */
using UnityEngine;

namespace TorlaBex
{
	public class SimpleEncrypt
	{
		public static int GenRandomKeyXORInt32()
		{
			return RandomHelper.NextInt (false);
		}

		public static uint GenRandomKeyXORUInt32()
		{
			return RandomHelper.NextUInt ();
		}

	}
}
