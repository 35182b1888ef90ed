/*
 * Turns UTF-8 text into Base64 and back, for the save strings.
 */
using System;
using System.Text;

namespace utils {
	public class Base64Compressor {
		public static string Base64Encode(string aText) {
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(aText));
		}

		public static string Base64Decode(string aBase64) {
			return Encoding.UTF8.GetString(Convert.FromBase64String(aBase64));
		}
	}
}
