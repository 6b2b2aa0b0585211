/*
 * Reads and writes another process's memory through a handle from Process.OpenProcessByName,
 * turning an int address into IntPtr for the Win32 calls. Failures show the Win32 error box with
 * the address in eight hex digits. The four-argument read and the three-argument write are the
 * full forms, and the other overloads forward to them.
 */
using System;
using System.Diagnostics;

namespace Tool {
	public static class Debug {
		/// <summary>
		/// 指定したプロセスの指定したメモリ領域からデータを読み込む
		/// </summary>
		/// <param name="hProcess">デバックするプロセスのハンドル</param>
		/// <param name="lpBaseAddress">読み込みを行うメモリ領域の先頭アドレス</param>
		/// <param name="nSize">読み込みを行うメモリ領域のサイズ</param>
		/// <returns>読み込んだバイト列</returns>
		public static byte[] ReadProcessMemory(IntPtr hProcess, int lpBaseAddress, int nSize) {
			// The short form always reports read errors.
			return ReadProcessMemory(hProcess, lpBaseAddress, nSize, true);
		}

		public static byte[] ReadProcessMemory(IntPtr hProcess, int lpBaseAddress, int nSize, bool bStopError) {
			uint lpNumberOfBytesRead;
			// The buffer is allocated before the handle check, so a zero handle gives nSize zero
			// bytes and makes no call. After a failed read the buffer is still returned, and
			// bStopError only decides whether the box appears.
			byte[] lpBuffer = new byte[nSize];
			if (hProcess == IntPtr.Zero)
				return lpBuffer;
			if (!Win32.Debug.ReadProcessMemory(hProcess, (IntPtr)lpBaseAddress, lpBuffer, (uint)lpBuffer.Length, out lpNumberOfBytesRead)) {
				if (bStopError) {
					Tool.Error.ShowWin32ErrorMessageBox("ReadProcessMemory" + Environment.NewLine + "アドレス:" + lpBaseAddress.ToString("X8"));
				}
			}
			return lpBuffer;
		}

		/// <summary>
		/// プロセス内のメモリを書き換える
		/// </summary>
		/// <param name="hProcess">プロセスハンドル</param>
		/// <param name="lpBaseAddress">書き換えるメモリ領域のアドレス</param>
		/// <param name="lpBuffer">書き換えたい値のバイト列</param>
		/// <param name="nSize">変更するバイト数</param>
		public static bool WriteProcessMemory(IntPtr hProcess, int lpBaseAddress, byte[] lpBuffer, uint nSize) {
			uint lpNumberOfBytesWritten;
			// A zero handle, or an nSize larger than the buffer, returns true without writing
			// anything.
			if (hProcess == IntPtr.Zero || nSize > lpBuffer.Length)
				return true;
			if (Win32.Debug.WriteProcessMemory(hProcess, (IntPtr)lpBaseAddress, lpBuffer, nSize, out lpNumberOfBytesWritten) == false) {
				Tool.Error.ShowWin32ErrorMessageBox("WriteProcessMemory" + Environment.NewLine + "アドレス:" + lpBaseAddress.ToString("X8"));
				return false;
			}
			return true;
		}

		/// <summary>プロセス内のメモリを書き換える</summary>
		/// <param name="hProcess">プロセスハンドル</param>
		/// <param name="lpBaseAddress">書き換えるメモリ領域のアドレス</param>
		/// <param name="lpBuffer">書き換えたい値のバイト列</param>
		public static bool WriteProcessMemory(IntPtr hProcess, int lpBaseAddress, byte[] lpBuffer) {
			return WriteProcessMemory(hProcess, lpBaseAddress, lpBuffer, (uint)lpBuffer.Length);
		}
	}
}
