/*
 * kernel32 の ReadProcessMemory と WriteProcessMemory。他プロセスのメモリを読み書きする。
 */
using System;
using System.Runtime.InteropServices;

namespace Win32 {
	public static class Debug {
		/// <summary>
		/// Fills lpBuffer with nSize bytes from lpBaseAddress in the target process. The handle
		/// needs VMRead access. SetLastError lets a false result be explained through
		/// Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool ReadProcessMemory(IntPtr hProcess, IntPtr lpBaseAddress, [Out] byte[] lpBuffer, uint nSize, out uint lpNumberOfBytesRead);

		/// <summary>
		/// The handle needs both VMWrite and VMOperation access for this call to succeed.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool WriteProcessMemory(IntPtr hProcess, IntPtr lpBaseAddress, byte[] lpBuffer, uint nSize, out uint lpNumberOfBytesWritten);
	}
}
