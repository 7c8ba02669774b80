/*
 * Typed get and set accessors for a PDTable keyed by string, one pair per value kind. A getter
 * returns the caller's default (0, false, an empty string or null) when the key is null or empty,
 * absent, or holds another kind; only the table and array getters also log. Setters ignore a null
 * or empty key. When the key is absent or holds another kind, a fresh wrapper replaces the entry
 * before Set writes the value, so SetInt("hp", 5) followed by SetString("hp", "x") leaves a string
 * entry.
 */
using UnityEngine;
using System;
using TorlaBex.SE;

namespace TorlaBex
{
	public partial class PDTable : ParamData
	{
		// INT
		public int GetInt(string key)
		{
			return GetInt (key, 0);
		}

		public int GetInt(string key, int defaultVal)
		{
			PDInt value;
			if (TryGetValue<PDInt> (key, out value)) 
			{
				return value.Get ();
			}

			return defaultVal;
		}

		public void SetInt(string key ,int data)
		{
			if (!IsKeyValid (key)) 
			{
				return;
			}

			PDInt value;
			if (!TryGetValue<PDInt> (key, out value)) 
			{
				// The new wrapper is stored before Set runs; both steps act on the same instance,
				// so the stored entry ends up holding data.
				value = new PDInt();
				SetValue<PDInt> (key, value);
			}

			value.Set (data);
		}

		// UINT
		public uint GetUInt(string key)
		{
			return GetUInt (key, 0);
		}

		public uint GetUInt(string key, uint defaultVal)
		{
			PDUInt value;
			if (TryGetValue<PDUInt> (key, out value)) 
			{
				return value.Get ();
			}

			return defaultVal;
		}

		public void SetUInt(string key ,uint data)
		{
			if (!IsKeyValid (key)) 
			{
				return;
			}

			PDUInt value;
			if (!TryGetValue<PDUInt> (key, out value)) 
			{
				value = new PDUInt();
				SetValue<PDUInt> (key, value);
			}

			value.Set (data);
		}
		// INT16
		public Int16 GetInt16(string key)
		{
			return GetInt16 (key, 0);
		}

		public Int16 GetInt16(string key, Int16 defaultVal)
		{
			PDInt16 value;
			if (TryGetValue<PDInt16> (key, out value)) 
			{
				return value.Get ();
			}

			return defaultVal;
		}

		public void SetInt16(string key ,Int16 data)
		{
			if (!IsKeyValid (key)) 
			{
				return;
			}

			PDInt16 value;
			if (!TryGetValue<PDInt16> (key, out value)) 
			{
				value = new PDInt16();
				SetValue<PDInt16> (key, value);
			}

			value.Set (data);
		}
		// UINT16
		public UInt16 GetUInt16(string key)
		{
			return GetUInt16 (key, 0);
		}

		public UInt16 GetUInt16(string key, UInt16 defaultVal)
		{
			PDUInt16 value;
			if (TryGetValue<PDUInt16> (key, out value)) 
			{
				return value.Get ();
			}

			return defaultVal;
		}

		public void SetUInt16(string key ,UInt16 data)
		{
			if (!IsKeyValid (key)) 
			{
				return;
			}

			PDUInt16 value;
			if (!TryGetValue<PDUInt16> (key, out value)) 
			{
				value = new PDUInt16();
				SetValue<PDUInt16> (key, value);
			}

			value.Set (data);
		}
		// FLOAT
		public float GetFloat(string key)
		{
			return GetFloat (key, 0.0f);
		}

		public float GetFloat(string key, float defaultVal)
		{
			PDFloat value;
			if (TryGetValue<PDFloat> (key, out value)) 
			{
				return value.Get ();
			}

			return defaultVal;
		}

		public void SetFloat(string key ,float data)
		{
			if (!IsKeyValid (key)) 
			{
				return;
			}

			PDFloat value;
			if (!TryGetValue<PDFloat> (key, out value)) 
			{
				value = new PDFloat();
				SetValue<PDFloat> (key, value);
			}

			value.Set (data);
		}

		// STRING
		public string GetString(string key)
		{
			return GetString (key, string.Empty);
		}

		public string GetString(string key, string defaultVal)
		{
			PDString value;
			if (TryGetValue<PDString> (key, out value)) 
			{
				return value.Get ();
			}

			return defaultVal;
		}

		public void SetString(string key ,string data)
		{
			if (!IsKeyValid (key)) 
			{
				return;
			}

			PDString value;
			if (!TryGetValue<PDString> (key, out value)) 
			{
				value = new PDString();
				SetValue<PDString> (key, value);
			}

			value.Set (data);
		}

		// Bool
		public bool GetBool(string key)
		{
			return GetBool (key, false);
		}

		public bool GetBool(string key, bool defaultVal)
		{
			PDBool value;
			if (TryGetValue<PDBool> (key, out value)) 
			{
				return value.Get ();
			}

			return defaultVal;
		}

		public void SetBool(string key ,bool data)
		{
			if (!IsKeyValid (key)) 
			{
				return;
			}

			PDBool value;
			if (!TryGetValue<PDBool> (key, out value)) 
			{
				value = new PDBool();
				SetValue<PDBool> (key, value);
			}

			value.Set (data);
		}

		// ENUM
		public T GetEnum<T>(string key, T defaultVal)
			where T : struct
		{
			PDEnum value;
			if (TryGetValue<PDEnum> (key, out value)) 
			{
				// The enum is kept as its int value and rebuilt by Enum.ToObject, so a stored 2
				// read with an enum whose member Blue equals 2 gives Blue; Enum.ToObject throws
				// ArgumentException if T is not an enum.
				return (T)Enum.ToObject (typeof(T), value.Get ());
			}

			return defaultVal;
		}

		public void SetEnum(string key, Enum data)
		{
			if (!IsKeyValid (key)) 
			{
				return;
			}

			PDEnum value;
			if (!TryGetValue<PDEnum> (key, out value)) 
			{
				value = new PDEnum();
				SetValue<PDEnum> (key, value);
			}

			// Convert.ToInt32 turns the enum into its underlying number and throws
			// OverflowException when that number lies outside the int range.
			value.Set (Convert.ToInt32 (data));
		}

		// OBJECT
		public object GetObject(string key)
		{
			return GetObject (key, null);
		}

		public object GetObject(string key, object defaultVal)
		{
			PDObject value;
			if (TryGetValue<PDObject> (key, out value)) 
			{
				return value.Get ();
			}

			return defaultVal;
		}

		public T GetObject<T>(string key) 
			where T : class
		{
			// The as cast gives null when the stored object is not a T.
			return GetObject (key) as T;
		}

		public T GetObject<T>(string key, T defaultVal)
			where T : class
		{
			// If the key holds an object that is not a T, the result is null rather than
			// defaultVal, because the cast applies after the default has been chosen.
			return GetObject (key, (object)defaultVal) as T;
		}

		public void SetObject(string key, object data)
		{
			if (!IsKeyValid (key)) 
			{
				return;
			}

			PDObject value;
			if (!TryGetValue<PDObject> (key, out value)) 
			{
				value = new PDObject();
				SetValue<PDObject> (key, value);
			}

			value.Set (data);
		}

		// TABLE
		public PDTable GetTable(string key)
		{
			PDTable value;
			if (TryGetValue<PDTable> (key, out value)) 
			{
				return value;
			}

			// Unlike the scalar getters, this logs a missing key or an entry of another kind as an
			// error before returning null.
			DebugLog.Error ("PDTable can not get:" + key);

			return null;
		}

		public void SetTable(string key, PDTable data)
		{
			if (!IsKeyValid (key)) 
			{
				return;
			}

			// The given instance is stored by reference and replaces whatever entry the key held,
			// whatever its kind.
			SetValue<PDTable> (key, data);
		}

		public PDTable AddTable(string key)
		{
			if (!IsKeyValid (key)) 
			{
				return null;
			}

			// An entry already under the key is replaced by the new empty table, which is returned
			// for the caller to fill.
			PDTable value = new PDTable();
			SetValue<PDTable> (key, value);
			return value;
		}

		// ARRAY
		public PDArray GetArray(string key)
		{
			PDArray value;
			if (TryGetValue<PDArray> (key, out value)) 
			{
				return value;
			}

			DebugLog.Error ("PDTable can not get:" + key);

			return null;
		}

		public void SetArray(string key, PDArray data)
		{
			if (!IsKeyValid (key)) 
			{
				return;
			}

			SetValue<PDArray> (key, data);
		}

		public PDArray AddArray(string key)
		{
			if (!IsKeyValid (key)) 
			{
				return null;
			}

			PDArray value = new PDArray();
			// Like AddTable, an entry already under the key is replaced.
			SetValue<PDArray> (key, value);
			return value;
		}
	}
}
