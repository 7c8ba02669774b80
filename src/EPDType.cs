/*
 * Numeric tags for each kind of parameter entry; zero, the default of an unset value, is Unknow.
 */
using UnityEngine;
using System;
using TorlaBex.SE;

namespace TorlaBex
{
	public enum EPDType
	{
		Unknow = 0,

		Int = 1,
		UInt = 2,
		Int16 = 3,
		UInt16 = 4,
		Byte = 5,
		SByte = 6,
		Float = 7,
		Double = 8,
		String = 9,
		Bool = 10,
		Enum = 11,
		Object = 12,
		Table = 13,
		Array = 14,

	}
}
