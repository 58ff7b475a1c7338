/*
 * Stores a map as a serializable list of key-value pairs and builds a lookup dictionary from that
 * list on first use. Reads and writes go through the dictionary. Apply copies it back into the
 * list, and edits that are not applied are absent from the serialized list. Reset empties both.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Serialize
{
	[Serializable]
	public class MapBase<TKey, TValue, TPair> where TPair : KeyAndValue<TKey, TValue>, new() {

		[UnityEngine.SerializeField]
		protected List<TPair> list;

		protected Dictionary<TKey, TValue> table;
	
		public MapBase() {
			list = new System.Collections.Generic.List<TPair>();
		}

		public Dictionary<TKey, TValue> GetTable() {
			// Duplicate keys in the list make Dictionary.Add throw when the table is built.
			if(table == null) table = ConvertListToDictionary(list);
			return table;
		}

		public TValue GetValue(TKey key) {
			if(GetTable().Keys.Contains(key)) return GetTable()[key];
			// A missing key returns the type's default value, which is null for reference values.
			return default(TValue);
		}

		public void SetValue(TKey key, TValue value) {
			if(GetTable().Keys.Contains(key)) table[key] = value;
			else table.Add(key, value);
		}

		public void Reset() {
			table = new Dictionary<TKey, TValue>();
			list = new List<TPair>();
		}

		public void Apply() {
			list = ConvertDictionaryToList(GetTable());
		}

		private static Dictionary<TKey, TValue> ConvertListToDictionary(List<TPair> list) {
			Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();
		
			foreach (KeyAndValue<TKey, TValue> entry in list) {
				dictionary.Add(entry.Key, entry.Value);
			}
		
			return dictionary;
		}
	
		private static List<TPair> ConvertDictionaryToList(Dictionary<TKey, TValue> table) {
			List<TPair> list = new List<TPair>();
		
			if (table != null) {
				foreach(KeyValuePair<TKey, TValue> entry in table) {
					// The new() constraint lets each entry become a fresh pair of the concrete
					// type.
					TPair pair = new TPair() {
						Key = entry.Key,
						Value = entry.Value
					};
					list.Add(pair);
				}
			}
		
			return list;
		}

	}

	[Serializable]
	public class KeyAndValue<TKey, TValue> {
		public TKey Key;
		public TValue Value;
	}

}
