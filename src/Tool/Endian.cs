/*
 * Reads 16- and 32-bit integers from a byte array in either byte order, starting at a given index.
 * Each method checks the range first and throws IndexOutOfRangeException when the needed bytes run
 * past the end of the array. The one-argument big-endian forms start at index 0.
 */
using System;

namespace Tool {
	// ビッグエンディアン
	// ビッグエンディアンとは、上からデータを入れる方式
	// 上位オーダー（最上位の桁）に格納したバイト（1バイト = 8ビット）を置く場所を最も小さいアドレスとする
	// 数を左から右の順で書く人にとって自然な格納方法です。

	// リトルエンディアン
	// リトルエンディアンとは、下からデータを入れる方式
	// 下位オーダー（最下位の桁）に格納したバイト（1バイト = 8ビット）を置く場所を最も小さいアドレスとする
	// どの桁数であろうと同じ格納方法で済みます。 


	// プロセッサがリトルエンディアンならリトルエンディアン
	// プロセッサがビッグエンディアンならビッグエンディアン

	public static class Endian {
		public static int LittleEndian16(byte[] aByte, uint index) {
			if (index + 2 > aByte.Length) {
				throw new IndexOutOfRangeException();
			}
			// Low byte first, so bytes 34 12 give 0x1234.
			return aByte[index] + (aByte[index + 1] << 8);
		}

		public static int LittleEndian32(byte[] aByte, uint index) {
			if (index + 4 > aByte.Length) {
				throw new IndexOutOfRangeException();
			}
			// The top byte is shifted into the int's sign bit, so bytes 00 00 00 80 read as
			// 0x80000000, which is negative as an int.
			return aByte[index] + (aByte[index + 1] << 8) + (aByte[index + 2] << 16) + (aByte[index + 3] << 24);
		}

		/// <summary>ビッグエンディアン16ビットに変換</summary>
		/// <param name="bytes">エンディアンのバイト列</param>
		/// <param name="index">開始indexの指定</param>
		/// <returns>ビッグエンディアン16ビットを返す</returns>
		public static int BigEndian16(byte[] bytes, uint index) {
			// 指定範囲が、bytes配列長より長い場合、例外を投げる
			if (index + 2 > bytes.Length) {
				throw new IndexOutOfRangeException();
			}
			return (bytes[index + 0] << 8) + (bytes[index + 1] << 0);
		}

		public static int BigEndian16(byte[] bytes) {
			return BigEndian16(bytes, 0);
		}

		/// <summary>ビッグエンディアン32ビットに変換</summary>
		/// <param name="bytes">エンディアンのバイト列</param>
		/// <param name="index">開始indexの指定</param>
		/// <returns>ビッグエンディアン32ビットを返す</returns>
		public static int BigEndian32(byte[] bytes, uint index) {
			// 指定範囲が、bytes配列長より長い場合、例外を投げる
			if (index + 4 > bytes.Length) {
				throw new IndexOutOfRangeException();
			}
			// High byte first, so bytes 12 34 56 78 give 0x12345678.
			return (bytes[index + 0] << 24) + (bytes[index + 1] << 16) + (bytes[index + 2] << 8) + (bytes[index + 3] << 0);
		}

		public static int BigEndian32(byte[] bytes) {
			return BigEndian32(bytes, 0);
		}
	}
}
