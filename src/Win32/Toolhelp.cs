/*
 * kernel32 のツールヘルプ関数。プロセスのスナップショットを作り、そのヒープリストを順にたどる。
 * Flags の値は Tool.Toolhelp.Flag からそのままキャストされる。構造体は 32 ビットプロセス用の配置。
 */
using System;
using System.Runtime.InteropServices;

namespace Win32 {
	public static class Toolhelp {
		/// <summary>
		/// On failure this returns INVALID_HANDLE_VALUE (-1), not zero. With SnapHeapList,
		/// th32ProcessID selects the process whose heaps are listed.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern IntPtr CreateToolhelp32Snapshot(Flags dwFlags, uint th32ProcessID);

		/// <summary>
		/// Before the first call, dwSize must be set to the struct's marshalled size or the call
		/// fails. Heap32ListNext then refills the same struct and returns false once no heaps
		/// remain.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool Heap32ListFirst(IntPtr hSnapshot, ref HEAPLIST32 lphl);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool Heap32ListNext(IntPtr hSnapshot, ref HEAPLIST32 lphl);

		/// <summary>
		/// 作成フラグ
		/// </summary>
		[Flags]
		public enum Flags : uint {
			SnapHeapList = 0x00000001,
			SnapProcess = 0x00000002,
			SnapThread = 0x00000004,
			SnapModule = 0x00000008,
			/// <summary>
			/// Combined with another flag, this makes the snapshot handle inheritable.
			/// </summary>
			Inherit = 0x80000000,
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct HEAPLIST32 {
			public uint dwSize;
			public uint th32ProcessID;
			public uint th32HeapID;
			public uint dwFlags;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct HEAPENTRY32 {
			public uint dwSize;
			public IntPtr hHandle;
			public uint dwAddress;
			public uint dwBlockSize;
			public uint dwFlags;
			public uint dwLockCount;
			public uint dwResvd;
			public uint th32ProcessID;
			public uint th32HeapID;
		}
	}
}
