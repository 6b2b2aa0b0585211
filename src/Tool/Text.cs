/*
 * Converts between byte arrays and strings for data read from another process. The Shift_JIS,
 * UTF-8 and UTF-16 readers copy the bytes from a start index, decode them and keep only the text
 * before the first NUL, so anything after the terminator is dropped. StringToBytes goes the other
 * way, appending a terminating zero and optionally capping the length.
 */
using System;
using System.Text;

namespace Tool {
	/// <summary>
	/// 文字列ユーティリティー
	/// </summary>
	public static class Text {
		/// <summary>バイト列を文字列に変換する</summary>
		/// <param name="bytes">NULL文字で終わるシフトJIS文字列のバイト列</param>
		/// <returns></returns>
		public static string BytesToString(byte[] bytes) {
			return BytesToString(bytes, 0, bytes.Length);
		}

		/// <summary>バイト列を文字列に変換する</summary>
		/// <param name="bytes">NULL文字で終わるシフトJIS文字列のバイト列</param>
		/// <param name="index">文字列開始位置</param>
		/// <returns></returns>
		public static string BytesToString(byte[] bytes, int index) {
			return BytesToString(bytes, index, bytes.Length - index);
		}

		/// <summary>バイト列を文字列に変換する</summary>
		/// <param name="bytes">NULL文字で終わるシフトJIS文字列のバイト列</param>
		/// <param name="index">文字列開始位置</param>
		/// <param name="count">文字列の長さ</param>
		/// <returns></returns>
		public static string BytesToString(byte[] bytes, int index, int count) {
			byte[] strBytes = new byte[count];
			// The count bytes starting at index must lie within bytes, or Array.Copy throws.
			Array.Copy(bytes, index, strBytes, 0, strBytes.Length);

			// Each 0x84 0xA1 pair is rewritten to 0xFB 0xA7 before decoding; the loop stops one
			// byte short of the end because it reads two bytes at a time.
			for (int i = 0; i < strBytes.Length - 1; i++) {
				if (strBytes[i] == 0x84 && strBytes[i + 1] == 0xA1) {
					strBytes[i] = 0xFB;
					strBytes[i + 1] = 0xA7;
				}
			}

			Encoding enc = Encoding.GetEncoding("Shift_JIS");

			string str = enc.GetString(strBytes);
			// Line feeds are removed everywhere, then only the text before the first NUL is kept,
			// so bytes 41 42 00 43 decode to "AB".
			str = str.Replace("\n", "");
			str = str.Split('\0')[0];

			return str;
		}


		/// <summary>バイト列を文字列に変換する</summary>
		/// <param name="bytes">NULL文字で終わるUTF8文字列のバイト列</param>
		/// <returns></returns>
		public static string UTF8BytesToString(byte[] bytes) {
			return UTF8BytesToString(bytes, 0);
		}

		/// <summary>バイト列を文字列に変換する</summary>
		/// <param name="bytes">NULL文字で終わるUTF8文字列のバイト列</param>
		/// <param name="index">文字列開始位置</param>
		/// <returns></returns>
		public static string UTF8BytesToString(byte[] bytes, int index) {
			byte[] strBytes = new byte[bytes.Length - index];
			Array.Copy(bytes, index, strBytes, 0, strBytes.Length);
			Encoding enc = Encoding.GetEncoding("utf-8");

			string str = enc.GetString(strBytes);
			str = str.Split('\0')[0];

			return str;
		}


		/// <summary>バイト列を文字列に変換する</summary>
		/// <param name="bytes">NULL文字で終わるUTF16文字列のバイト列</param>
		/// <returns></returns>
		public static string UTF16BytesToString(byte[] bytes) {
			return UTF16BytesToString(bytes, 0);
		}

		/// <summary>バイト列を文字列に変換する</summary>
		/// <param name="bytes">NULL文字で終わるUTF16文字列のバイト列</param>
		/// <param name="index">文字列開始位置</param>
		/// <returns></returns>
		public static string UTF16BytesToString(byte[] bytes, int index) {
			byte[] strBytes = new byte[bytes.Length - index];
			Array.Copy(bytes, index, strBytes, 0, strBytes.Length);
			Encoding enc = Encoding.GetEncoding("utf-16");

			string str = enc.GetString(strBytes);
			// The utf-16 encoding here is little-endian, so a terminator is a NUL character made
			// of two zero bytes on a character boundary.
			str = str.Split('\0')[0];

			return str;
		}



		// 文字列 -> バイト列
		public static byte[] StringToBytes(string str) {
			return StringToBytes(str, 0);
		}

		// 文字列 -> バイト列
		public static byte[] StringToBytes(string str, int size) {
			Encoding enc = Encoding.GetEncoding("Shift_JIS");
			byte[] byt = enc.GetBytes(str);

			// The terminating zero is appended first. A nonzero size smaller than the result
			// truncates it and puts the zero back in the last byte, so "ABCD" with size 3 gives 41
			// 42 00, while a larger size adds no padding.
			Array.Resize(ref byt, byt.Length + 1);
			byt[byt.Length - 1] = 0;
			if (size != 0) {
				if (size < byt.Length) {
					Array.Resize(ref byt, size);
					byt[byt.Length - 1] = 0;
				}
			}
			return byt;
		}
	}
}
