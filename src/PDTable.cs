/*
 * Core of PDTable: a string-keyed dictionary of ParamData entries, plus the private lookup and
 * store helpers that the typed accessors call. TryGetValue rejects null or empty keys and entries
 * of the wrong kind, while SetValue overwrites by key. AddTable merges another table's entries,
 * and AddFromHashtable converts plain values into typed entries through the typed setters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace TorlaBex
{
	public partial class PDTable : ParamData
	{
		Dictionary<string, ParamData> mData;

		public PDTable()
		{
			mData = new Dictionary<string, ParamData>();
		}

		public void Clear()
		{
			mData.Clear ();
		}

		public bool HasValue(string key)
		{
			// ContainsKey throws ArgumentNullException for a null key, whereas the typed getters
			// check the key first.
			if (mData.ContainsKey (key)) 
			{
				return true;
			}

			return false;
		}

		public void AddTable(PDTable data)
		{
			Dictionary<string, ParamData>.Enumerator iter = data.mData.GetEnumerator ();
			while (iter.MoveNext ()) 
			{
				// Entries from data overwrite same-named keys, and both tables then share the same
				// ParamData instances, so a later change made through one is seen through the
				// other.
				mData [iter.Current.Key] = iter.Current.Value;
			}
		}

		protected override EPDType GetDataType(){
			return EPDType.Table;
		}

		bool IsKeyValid(string key)
		{
			if (string.IsNullOrEmpty (key)) 
			{
				return false;
			}

			return true;
		}

		bool TryGetValue<T>(string key, out T paramT)
			where T : ParamData
		{
			paramT = null;

			if (!IsKeyValid (key))
			{
				return false;
			}

			ParamData paramData = null;
			if (mData.TryGetValue (key, out paramData) && (paramData is T)) 
			{
				paramT = paramData as T;
				return true;
			}

			return false;
		}

		public void DelValue(string key)
		{
			mData.Remove (key);
		}

		bool AddValue<T>(string key, T paramT)
			where T : ParamData
		{
			// Dictionary.Add throws ArgumentException when the key already exists, whereas
			// SetValue overwrites it.
			mData.Add (key, paramT);

			return true;
		}

		bool SetValue<T>(string key, T paramT)
			where T : ParamData
		{
			mData [key] = paramT;

			return true;
		}

		public void AddFromHashtable(Hashtable table)
		{
			var iter = table.GetEnumerator ();
			while (iter.MoveNext ()) 
			{
				DictionaryEntry entry = (DictionaryEntry)iter.Current;
				// A key that is not a string becomes null here, and the setters then skip it
				// through IsKeyValid.
				string key = entry.Key as string;
				object _val = entry.Value;
				// A null value is kept as an empty object entry.
				Type _valType = (_val == null) ? typeof(object) : _val.GetType ();
				if (_valType == typeof(int)) {
					SetInt (key, System.Convert.ToInt32 (_val));
				} else if (_valType == typeof(uint)) {
					SetUInt (key, System.Convert.ToUInt32 (_val));

				} else if (_valType == typeof(Int16)) {
					SetInt16 (key, System.Convert.ToInt16 (_val));
				} else if (_valType == typeof(UInt16)) {
					SetUInt16 (key, System.Convert.ToUInt16 (_val));

				} else if (_valType == typeof(float)) {
					SetFloat (key, System.Convert.ToSingle (_val));

				} else if (_valType.IsEnum) {
					SetEnum (key, _val as Enum);

				} else if (_valType == typeof(string)) {
					SetString (key, System.Convert.ToString ( _val));

				} else if (_valType == typeof(bool)) {
					SetBool (key, System.Convert.ToBoolean (_val));

				} else if (_valType == typeof(object)) {
					SetObject (key, _val);
				} else if (_valType.IsSubclassOf (typeof(object))) {
					SetObject (key, _val);

				} else {
					DebugLog.Error ("can not add param from hashtable. type: " + _valType);
				}
			}
		}
	}

}
