/*
 * Prints four bytes, then tries a little-endian 32-bit read at index 1. Bytes 1 to 4 run past the
 * four-byte array, so LittleEndian32 throws and the exception details are printed.
 */
using System;
using Tool;

namespace Test {
	public class Main {
		public static void Method01() {
			byte[] aByte = { 0, 0, 0, 0x80 };
			foreach (byte val in aByte) {
				Console.Write("{0:X2} ", val);
			}
			Console.WriteLine();
			try {
				int i = Endian.LittleEndian32(aByte, 1);
				Console.WriteLine("i {0:X8} : int {0} : uint {1}", i, (uint)i);

			} catch (IndexOutOfRangeException e) {
				Console.WriteLine("Message:" + e.Message);
				Console.WriteLine("Source:" + e.Source);
				Console.WriteLine("TargetSite:" + e.TargetSite);
				Console.WriteLine("HelpLink:" + e.HelpLink);
				Console.WriteLine("StackTrace:" + e.StackTrace);
				Console.WriteLine("ToString:" + e.ToString());
			}

		}
	}
}
