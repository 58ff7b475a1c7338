/*
 * Extension methods that turn objects into BinaryFormatter byte arrays and back again.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public static class Converter
{
	/// <summary>
	/// オブジェクトをbyte配列に変換する.
	/// </summary>
	public static byte[] ObjectToByteArray<T>(this T obj)
	{
		MemoryStream memory_stream = new MemoryStream();
		// A null object gives an empty array, which ByteArrayToObject turns back into default(T),
		// so null survives the round trip.
		if (obj != null) {
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Serialize(memory_stream, obj);
		}
		return memory_stream.ToArray();
	}

	/// <summary>
	/// byte配列をオブジェクトに変換する.
	/// </summary>
	public static T ByteArrayToObject<T>(this byte[] byte_array)
	{
		if (byte_array == null || byte_array.Length < 1) {
			return default(T);
		}
		BinaryFormatter formatter = new BinaryFormatter();
		// The cast throws if the stored object is not a T.
		return (T)formatter.Deserialize(new MemoryStream(byte_array));
	}
}
