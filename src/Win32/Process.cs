/*
 * kernel32 のプロセス関数。OpenProcess でハンドルを開き、GetExitCodeProcess で終了コードを読む。
 * AccessFlags の値は Tool.Process.OpenMode からそのままキャストされる。
 */
using System;
using System.Runtime.InteropServices;

namespace Win32 {
	public static class Process {
		/// <summary>
		/// Returns IntPtr.Zero on failure, and a good handle must later be passed to
		/// Handle.CloseHandle.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern IntPtr OpenProcess(AccessFlags dwDesiredAccess, bool bInheritHandle, uint dwProcessId);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool GetExitCodeProcess(IntPtr hProcess, out uint lpExitCode);

		/// <summary>
		/// アクセス権
		/// </summary>
		[Flags]
		public enum AccessFlags : uint {
			/// <summary>
			/// These are the Win32 process access rights: reading memory needs VMRead, and writing
			/// needs VMWrite together with VMOperation.
			/// </summary>
			VMOperation = 0x0008,
			VMRead = 0x0010,
			VMWrite = 0x0020,
			QueryInformation = 0x0400,
		}
	}
}
