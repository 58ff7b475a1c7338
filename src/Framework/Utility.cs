/*
 * Builds a SHA-256 digest of the key prepended to the text, both UTF-8 encoded, and returns it as
 * lowercase hex.
 */
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace Framework {
public class Utility {

	public static string getSHA256Hash(string text, string key) {
		var sha256 = new SHA256Managed();
		var utf8 = new System.Text.UTF8Encoding();
		var hashBytes = sha256.ComputeHash(utf8.GetBytes(key + text));
		var builder = new System.Text.StringBuilder();
		
		foreach (byte b in hashBytes)
			builder.Append(string.Format("{0,0:x2}", b));
		
		return builder.ToString();
	}

}
}
