/*
 * Rotates a 32-bit unsigned value by the given number of bits, moving the bits shifted out of one
 * end back in at the other.
 */
namespace Tool {
	/// <summary>
	/// ビットユーティリティー
	/// </summary>
	/// シフト演算子は左オペランドのビット位置を指定された数のビット位置だけ左または右に移動します。
	/// (左シフトにはsingle、double、decimalなどの浮動小数点型を使用できません。)
	/// 
	/// 左シフトの場合 : 左側にある上位ビットは削除され、結果の右側にある下位ビットは0で埋められる。
	/// 右シフトの場合 : 符号なしの量は、下位ビットが削除され、結果の左側にある上位ビットは0で埋められる。
	/// 符号付きの量は、下位ビットが削除され、結果の左側にある上位ビットは左オペランドの符号ビットの値で埋められる。
	/// 
	/// 整数型では、左側のシフト演算は、結果を左オペランドの型の左端のビットの前方にシフトします。
	/// 32 ビットの整数では左オペランドを32 未満のビット位置だけシフトすると、2 の指定されたべき乗であるスケーリング係数で値を乗算したことになります。
	/// 
	/// 整数型では、右側のシフト演算は、結果を左オペランドの型の右端のビットを超える場所にシフトします。
	/// シフト演算子の右オペランドによって、シフトする位置数が決まります。

	public static class Bit {
		public static uint RotateRight32(uint value, int count) {
			// C# masks uint shift counts to five bits, so a count of 0 returns the value unchanged
			// and counts act modulo 32.
			return (value >> count) | (value << (32 - count));
		}

		public static uint RotateLeft32(uint value, int count) {
			return (value << count) | (value >> (32 - count));
		}
	}

}
