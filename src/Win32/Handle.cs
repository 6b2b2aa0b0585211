/*
 * kernel32 の CloseHandle。プロセスやスナップショットのハンドルを閉じる。
 */
using System;
using System.Runtime.InteropServices;

namespace Win32 {
	public static class Handle {
		/// <summary>
		/// Handles from OpenProcess and CreateToolhelp32Snapshot need this call once they are no
		/// longer used.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool CloseHandle(IntPtr hObject);
	}
}
