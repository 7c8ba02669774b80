/*
 * Holds an ordered list of ParamData entries and reads or writes them by index with typed
 * accessors. Every accessor goes through TryGetValue, which checks the index range and then the
 * element's runtime type. A failed check logs an error, then either returns a default (0, an empty
 * string or null) or leaves the list unchanged. Scalar setters change the existing wrapper in
 * place and never grow the list. The class's own public methods append only new empty tables and
 * arrays, through AddTable and AddArray, and return them for filling.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace TorlaBex
{
	public class PDArray : ParamData
	{
		public List<ParamData> mData;

		public PDArray()
		{
			mData = new List<ParamData> ();
		}

		public void Clear()
		{
			mData.Clear ();
		}

		public int GetCount()
		{
			return mData.Count;
		}

		/// <summary>
		/// Valid indices run from 0 to count minus one, so a two-entry list accepts 0 and 1 and
		/// rejects 2 or -1.
		/// </summary>
		public bool HasValue(int index)
		{
			if (index < 0 || index >= GetCount())
			{
				return false;
			}

			return true;
		}

		protected override EPDType GetDataType(){
			return EPDType.Array;
		}

		/// <summary>
		/// Fails both for an index out of range and for an element of another kind, so reading an
		/// int from a string element returns false and leaves paramT null.
		/// </summary>
		bool TryGetValue<T>(int index, out T paramT)
			where T : ParamData
		{
			paramT = null;

			if (HasValue (index)) 
			{
				if( mData[index] is T ) 
				{
					paramT = mData[index] as T;
					return true;
				}

				return false;
			}

			return false;
		}

		void DelValue(int index)
		{
			// RemoveAt shifts later elements down by one and throws for an index out of range, as
			// List does.
			mData.RemoveAt (index);
		}

		bool AddValue<T>(T paramT)
			where T : ParamData
		{
			mData.Add (paramT);

			return true;
		}

		bool SetValue<T>(int index, T paramT)
			where T : ParamData
		{
			if (index < 0 || index >= GetCount()) 
			{
				return false;
			}

			mData [index] = paramT;

			return true;
		}

		// INT
		public int GetInt(int index)
		{
			// GetInt(3) on a three-entry list logs an error and yields 0, which the caller cannot
			// tell apart from a stored zero.
			PDInt value;
			if (!TryGetValue<PDInt> (index, out value))
			{
				DebugLog.Error ("PDArray can not get:" + index);
				return 0;
			}

			return value.Get ();
		}

		public void SetInt(int index, int data)
		{
			PDInt value;
			if (!TryGetValue<PDInt> (index, out value)) 
			{
				DebugLog.Error ("PDArray can not set:" + index);
				return;
			}

			value.Set (data);
		}

		// UINT
		public uint GetUInt(int index)
		{
			PDUInt value;
			if (!TryGetValue<PDUInt> (index, out value))
			{
				DebugLog.Error ("PDArray can not get:" + index);
				return 0;
			}
			
			return value.Get ();
		}
		
		public void SetUInt(int index, uint data)
		{
			PDUInt value;
			if (!TryGetValue<PDUInt> (index, out value)) 
			{
				DebugLog.Error ("PDArray can not set:" + index);
				return;
			}
			
			value.Set (data);
		}
		// FLOAT
		public float GetFloat(int index)
		{
			PDFloat value;
			if (!TryGetValue<PDFloat> (index, out value))
			{
				DebugLog.Error ("PDArray can not get:" + index);
				return 0.0f;
			}

			return value.Get ();
		}

		public void SetFloat(int index, float data)
		{
			PDFloat value;
			if (!TryGetValue<PDFloat> (index, out value)) 
			{
				DebugLog.Error ("PDArray can not set:" + index);
				return;
			}

			value.Set (data);
		}

		// STRING
		public string GetString(int index)
		{
			PDString value;
			if (!TryGetValue<PDString> (index, out value))
			{
				DebugLog.Error ("PDTable can not get:" + index);
				return string.Empty;
			}

			return value.Get ();
		}

		public void SetString(int index ,string data)
		{
			PDString value;
			if (!TryGetValue<PDString> (index, out value)) 
			{
				DebugLog.Error ("PDArray can not set:" + index);
				return;
			}

			value.Set (data);
		}

		// OBJECT
		public object GetObject(int index)
		{
			PDObject value;
			if (!TryGetValue<PDObject> (index, out value)) 
			{
				DebugLog.Error ("PDTable can not get:" + index);
				return null;
			}
			
			return value.Get ();
		}

		public void SetObject(int index, object data)
		{
			PDObject value;
			if (!TryGetValue<PDObject> (index, out value)) 
			{
				DebugLog.Error ("PDArray can not set:" + index);
				return;
			}
			
			value.Set (data);
		}


		// Table
		public PDTable GetTable(int index)
		{
			PDTable value;
			if (!TryGetValue<PDTable> (index, out value)) {
				DebugLog.Error ("PDTable can not get:" + index);
				return null;
			}

			return value;
		}

		public void SetTable(int index, PDTable data)
		{
			// The replacement happens only when the element at index is already a table; an
			// out-of-range index or an element of another kind is logged and the list is left
			// unchanged.
			PDTable value;
			if (!TryGetValue<PDTable> (index, out value)) 
			{
				DebugLog.Error ("PDArray can not set:" + index);
				return;
			}

			SetValue<PDTable> (index, data);
		}

		public PDTable AddTable()
		{
			// The new table lands at index GetCount() - 1, and the list and the caller hold the
			// same instance, so filling the returned table fills the list entry.
			PDTable value = new PDTable();
			AddValue<PDTable> (value);
			return value;
		}

		// Array
		public PDArray GetArray(int index)
		{
			PDArray value;
			if (!TryGetValue<PDArray> (index, out value)) {
				DebugLog.Error ("PDTable can not get:" + index);
				return null;
			}
			return value;
		}
		
		public void SetArray(int index, PDArray data)
		{
			PDArray value;
			if (!TryGetValue<PDArray> (index, out value)) 
			{
				DebugLog.Error ("PDArray can not set:" + index);
				return;
			}
			
			SetValue<PDArray> (index, data);
		}
		
		public PDArray AddArray()
		{
			PDArray value = new PDArray();
			AddValue<PDArray> (value);
			return value;
		}

	}
}
