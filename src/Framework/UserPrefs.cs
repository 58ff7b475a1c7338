/*
 * Thin static wrappers over Unity PlayerPrefs, adding bools stored as 0 or 1 and arrays stored as
 * comma-joined strings.
 */
using System;
using System.Text;
using UnityEngine;
using System.Security.Cryptography;

namespace Framework {
public class UserPrefs {

	public string key = "cymemex.ehero.1.5";

	public static bool HasKey(string key) {
		return PlayerPrefs.HasKey(key);
	}
	
	public static void Save() {
		PlayerPrefs.Save();
	}
	
	public static void DeleteAll() {
		PlayerPrefs.DeleteAll();
	}
	
	public static bool GetBool(string key, bool defaultValue) {
		// Only a stored 1 reads as true; any other int reads as false.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	public static int GetInt(string key, int defaultValue) {
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static float GetFloat(string key, float defaultValue) {
		return PlayerPrefs.GetFloat(key, defaultValue);
	}

	public static string GetString(string key, string defaultValue) {
		return PlayerPrefs.GetString(key, defaultValue);
	}

	/// <summary>
	/// Returns null for a missing or empty value. {3,10} is stored as "3,10" and read back as two
	/// ints, and int.Parse throws on any item that is not a number.
	/// </summary>
	public static int[] GetIntArray(string key) {
		int[] result = null;
		var value = GetString(key, string.Empty);
		if(!string.IsNullOrEmpty(value)) {
			var items = value.Split(',');
			result = new int[items.Length];
			
			for(int i=0; i<items.Length; i++) {
				result[i] = int.Parse(items[i]);
			}
		}
		return result;
	}

	/// <summary>
	/// Items that contain commas split into extra items on reading, and a missing key gives null.
	/// </summary>
	public static string[] GetStringArray(string key) {
		var value = GetString(key, string.Empty);
		if(string.IsNullOrEmpty(value)) return null;
				
		return value.Split(',');
	}
	
	public static void SetBool(string key, bool value) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
	
	public static void SetInt(string key, int value) {
		PlayerPrefs.SetInt(key, value);
	}
	
	public static void SetFloat(string key, float value) {
		PlayerPrefs.SetFloat(key, value);
	}
	
	public static void SetString(string key, string value) {
		PlayerPrefs.SetString(key, value);
	}

	public static void SetIntArray(string key, int[] data) {
		// An empty array is stored as an empty string, so GetIntArray returns null for it.
		var items = new string[data.Length];
		for(int i=0; i<data.Length; i ++) items[i] = data[i].ToString();
		SetString(key, string.Join(",", items));
	}
	
	public static void SetStringArray(string key, string[] data) {
		// A null item joins as an empty string.
		SetString(key, string.Join(",", data));
	}
	
}

}
