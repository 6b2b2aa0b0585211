/*
 * Reads and writes bit fields inside a byte array, where bit 0 is the lowest bit of the first byte
 * and bit 8 is the lowest bit of the next, as the table shows. ToBool tests one bit, and ToInt32
 * reads a field of up to 32 bits starting at any bit. IntoBytes overwrites such a field in place
 * and keeps the neighbouring bits. A start bit of 8 or more moves the start byte forward, so (0,
 * 10) and (1, 2) name the same bit.
 */
using System;

namespace Tool {
	// startBit 1バイト に対する ビット
	//  +--------+--------+--------+--------+
	//  |7       |15      |23      |31      |
	//	+--------+--------+--------+--------+
	//  |6       |14      |22      |30      |
	//	+--------+--------+--------+--------+
	//  |5       |13      |21      |29      |
	//	+--------+--------+--------+--------+
	//  |4       |12      |20      |28      |
	//	+--------+--------+--------+--------+
	//  |3       |11      |19      |27      |
	//	+--------+--------+--------+--------+
	//  |2       |10      |18      |26      |
	//	+--------+--------+--------+--------+
	//  |1       |9       |17      |25      |
	//	+--------+--------+--------+--------+
	//  |0       |8       |16      |24      |
	//	+--------+--------+--------+--------+

	// LSB (Lest Significant Bit) 最下位ビット
	// MSB (Most Significant Bit) 最上位ビット
	/*
	+----+---------------+----------------+----+
	|MSB |    .......    |       .....    |LSB |
	+----+---------------+----------------+----+
	*/

	/// <summary>ビットを変換するクラス</summary>
	public static class MyBitConverter {
		public static bool ToBool(byte[] bytes, int startByte, int targetBit) {
			// startByte 0 with targetBit 10 becomes byte 1, bit 2, which is tested with mask 0x04;
			// a negative bit stays negative after % and throws ArgumentException.
			startByte += (targetBit / 8);
			targetBit = targetBit % 8;
			if (startByte < 0 || targetBit < 0 || startByte > bytes.Length) {
				throw new System.ArgumentException();
			}
			byte checkBit = 1;
			checkBit = (byte)(checkBit << targetBit);
			if ((bytes[startByte] & checkBit) != 0) {
				return true;
			}
			return false;
		}

		/// <summary>指定したビットだけを取得する</summary>
		/// <returns>(int)指定したビットだけを取得する</returns>
		/// <param name="bytes"></param>
		/// <param name="startByte">取得開始位置バイト</param>
		/// <param name="startBit">取得開始位置ビット</param>
		/// <remarks>sizeがデフォルトの引数だったら、ToBoolを呼ぶのが早いかもしれない。</remarks>
		public static int ToInt32(byte[] bytes, int startByte, int startBit) {
			return ToInt32(bytes, startByte, startBit, 1);
		}

		/// <summary>指定したビットだけを取得する</summary>
		/// <returns>(int)指定したビットだけを取得する</returns>
		/// <param name="bytes"></param>
		/// <param name="startByte">取得開始位置バイト</param>
		/// <param name="startBit">取得開始位置ビット</param>
		/// <param name="size">取得サイズ</param>
		public static int ToInt32(byte[] bytes, int startByte, int startBit, int size) {
			// The byte count, ceil((startBit + size) / 8), uses the start bit before it is
			// normalized, and the field must end inside the array or ArgumentException is thrown.
			int finishByteSize = (int)Math.Ceiling((double)(startBit + size) / 8);

			if (startByte < 0 || startByte > bytes.Length || startBit < 0 || size < 0 || size > 32 || startByte + finishByteSize > bytes.Length) {
				throw new System.ArgumentException();
			}

			startByte += (startBit / 8);
			startBit = startBit % 8;

			ulong returnVal = 0;
			ulong checkBit = 0;

			// サイズに応じたチェック用ビットを作る
			for (int i = startBit; i < startBit + size; i++) {
				checkBit |= (ulong)1 << i;
			}

			for (int i = 0; i < (int)Math.Ceiling((double)(startBit + size) / 8); i++) {
				// Bytes are joined low byte first, then masked and shifted down: byte B4 with
				// startBit 2 and size 4 gives mask 0x3C, 0xB4 & 0x3C = 0x34, and 0x34 >> 2 = 13.
				returnVal += (ulong)bytes[startByte + i] << 8 * i;
			}

			// 指定したビットだけ、取得する
			returnVal = returnVal & checkBit;

			returnVal >>= startBit;

			return (int)returnVal;
		}

		/// <summary>指定したビットだけに値を書き込む</summary>
		/// <param name="value">書き込む値</param>
		/// <param name="bytes"></param>
		/// <param name="startByte">書き込み開始位置バイト</param>
		/// <param name="startBit">書き込み開始位置ビット</param>
		/// <param name="size">書き込みサイズ</param>
		public static void IntoBytes(int value, byte[] bytes, int startByte, int startBit, int size) {
			int finishByteSize = (int)Math.Ceiling((double)(startBit + size) / 8);

			if (startByte < 0 || startByte > bytes.Length || startBit < 0 || size < 0 || size > 32 || startByte + finishByteSize > bytes.Length) {
				throw new System.ArgumentException();
			}

			startByte += (startBit / 8);
			startBit = startBit % 8;

			ulong setVal = 0;
			ulong returnVal = 0;

			ulong checkBit = 0;

			for (int i = startBit; i < startBit + size; i++) {
				checkBit |= (ulong)1 << (i);
			}

			// The mask drops value bits above size, so value 13 with size 3 stores 5.
			setVal = ((ulong)value << (startBit));//ビット合わせ
			setVal = setVal & checkBit;//ゴミ排除

			for (int i = 0; i < (int)Math.Ceiling((double)(startBit + size) / 8); i++) {
				returnVal += (ulong)bytes[startByte + i] << 8 * i;
			}

			// Clears the field, then ORs in the new bits: byte FF with value 5, startBit 1 and
			// size 3 gives (0xFF & ~0x0E) | 0x0A = 0xFB.
			returnVal = returnVal & ~checkBit;
			returnVal = returnVal | setVal;

			// BitConverter.GetBytes uses the machine's byte order; on a little-endian machine
			// returnBytes[i] holds the bits that bytes[startByte + i] supplied, and only the bytes
			// the field touches are copied back.
			byte[] returnBytes = BitConverter.GetBytes(returnVal);

			for (int i = 0; i < (int)Math.Ceiling((double)(startBit + size) / 8); i++) {
				bytes[startByte + i] = returnBytes[i];
			}
		}
	}
}
