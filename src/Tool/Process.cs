/*
 * Looks up a running process by name and reads facts about its main module, opens and closes Win32
 * handles to it, and reads its exit code. Every lookup goes through GetProcess. When nothing is
 * found, each getter returns its own value instead of throwing: -1, 0, IntPtr.Zero, an empty
 * string or null. A handle from OpenProcessByName is what Debug's memory calls and
 * GetExitCodeProcess take, and CloseProcess releases it. Win32 failures end in a message box
 * through Error.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Tool {
	/// <summary>
	/// 名前からプロセスを取得します。
	/// </summary>
	public static class Process {
		/// <summary>
		/// プロセス名によるプロセスの取得
		/// </summary>
		/// <param name="processName">プロセス名</param>
		/// <returns>プロセス。見つからない場合は null</returns>
		private static global::System.Diagnostics.Process GetProcess(string processName) {
			// GetProcessesByName takes the name without its .exe extension; when several processes
			// share the name, only the first element of the returned array is used.
			global::System.Diagnostics.Process[] procs = global::System.Diagnostics.Process.GetProcessesByName(processName);
			if (procs.Length == 0)
				return null;
			return procs[0];
		}

		/// <summary>
		/// プロセス名によるプロセスIDの取得
		/// </summary>
		/// <param name="processName">プロセス名</param>
		/// <returns>プロセスID</returns>
		public static int GetProcessId(string processName) {
			global::System.Diagnostics.Process proc = GetProcess(processName);
			if (proc == null)
				return -1;
			return proc.Id;
		}

		/// <summary>
		/// プロセスのファイルバージョンを数値で取得
		/// </summary>
		/// <param name="processName">プロセス名</param>
		/// <returns>ファイルバージョン</returns>
		public static int GetProcessFileVersionInt(string processName) {
			global::System.Diagnostics.Process proc = GetProcess(processName);
			if (proc == null)
				return -1;
			int major = proc.MainModule.FileVersionInfo.FileMajorPart;
			int minor = proc.MainModule.FileVersionInfo.FileMinorPart;
			int build = proc.MainModule.FileVersionInfo.FileBuildPart;
			int priv = proc.MainModule.FileVersionInfo.FilePrivatePart;
			return major * 1000 + minor * 100 + build * 10 + priv;
		}

		/// <summary>
		/// プロセスのファイルバージョンを取得
		/// </summary>
		/// <param name="processName">プロセス名</param>
		/// <returns>ファイルバージョン</returns>
		public static string GetProcessFileVersion(string processName) {
			global::System.Diagnostics.Process proc = GetProcess(processName);
			if (proc == null)
				return string.Empty;
			return proc.MainModule.FileVersionInfo.FileVersion;
		}

		/// <summary>
		/// プロセスの製品バージョンを取得
		/// </summary>
		/// <param name="processName">プロセス名</param>
		/// <returns>製品バージョン</returns>
		public static string GetProcessProductVersion(string processName) {
			global::System.Diagnostics.Process proc = GetProcess(processName);
			if (proc == null)
				return null;
			return proc.MainModule.FileVersionInfo.ProductVersion;
		}

		/// <summary>
		/// プロセスのベースアドレスを取得
		/// </summary>
		/// <param name="processName">プロセス名</param>
		/// <returns>ベースアドレス</returns>
		public static IntPtr GetProcessBaseAddress(string processName) {
			global::System.Diagnostics.Process proc = GetProcess(processName);
			if (proc == null)
				return IntPtr.Zero;
			return proc.MainModule.BaseAddress;
		}

		/// <summary>
		/// プロセスのエントリポイントアドレスを取得
		/// </summary>
		/// <param name="processName">プロセス名</param>
		/// <returns>エントリポイントアドレス</returns>
		public static IntPtr GetProcessEntryPointAddress(string processName) {
			global::System.Diagnostics.Process proc = GetProcess(processName);
			if (proc == null)
				return IntPtr.Zero;
			return proc.MainModule.EntryPointAddress;
		}

		/// <summary>
		/// プロセスのプライベートメモリサイズを取得
		/// </summary>
		/// <param name="processName">プロセス名</param>
		/// <returns>プライベートメモリサイズ</returns>
		public static int GetProcessPrivateMemorySize(string processName) {
			global::System.Diagnostics.Process proc = GetProcess(processName);
			if (proc == null)
				return 0;
			return (int)proc.PrivateMemorySize64;
		}

		/// <summary>
		/// プロセスを開きます。
		/// </summary>
		/// <param name="openMode">オープンモード</param>
		/// <param name="processName">プロセス名</param>
		/// <returns>プロセスハンドル</returns>
		public static IntPtr OpenProcessByName(OpenMode openMode, string processName) {
			int processId = GetProcessId(processName);
			// OpenMode values are passed straight through as Win32 access flags, and the handle is
			// opened as not inheritable.
			IntPtr hProcess = Win32.Process.OpenProcess((Win32.Process.AccessFlags)openMode, false, (uint)(processId));
			if (hProcess == IntPtr.Zero) {
				// On failure, threadTimer is stopped and set to null if it is set, then a warning
				// names the process; the caller gets IntPtr.Zero and must check for it before
				// using the handle.
				if (N14.Browse.Global.threadTimer != null) {
					N14.Browse.Global.threadTimer.Stop();
					N14.Browse.Global.threadTimer = null;
				}
				MessageBox.Show("プロセス \"" + processName + "\" をオープンできません。", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return IntPtr.Zero;
			}
			return hProcess;
		}

		/// <summary>
		/// プロセスの終了コードを取得します。
		/// </summary>
		/// <param name="hProcess"></param>
		/// <param name="lpExitCode"></param>
		/// <returns></returns>
		public static bool GetExitCodeProcess(IntPtr hProcess, out uint lpExitCode) {
			// The out value is 0 whenever false is returned; a zero handle returns false without
			// any call or message.
			lpExitCode = 0;
			if (hProcess == IntPtr.Zero)
				return false;

			if (Win32.Process.GetExitCodeProcess(hProcess, out lpExitCode) == false) {
				Tool.Error.ShowWin32ErrorMessageBox("GetExitCodeProcess");
				return false;
			}
			return true;
		}

		/// <summary>
		/// プロセスハンドルを閉じます。
		/// </summary>
		/// <param name="hProcess">プロセスハンドル</param>
		/// <returns>成功メッセージ</returns>
		public static bool CloseProcess(IntPtr hProcess) {
			// A handle from OpenProcessByName should be released here exactly once; if CloseHandle
			// fails, the error box is shown and false is returned.
			if (Win32.Handle.CloseHandle(hProcess) == false) {
				Tool.Error.ShowWin32ErrorMessageBox("CloseHandle");
				return false;
			}
			hProcess = IntPtr.Zero;
			return true;
		}

		/// <summary>
		/// オープンモード
		/// </summary>
		public enum OpenMode : uint {
			/// <summary>
			/// Read and Write combine into ReadWrite (16 + 40 = 56), and adding QueryInformation
			/// gives ReadWriteQueryInformation (56 + 1024 = 1080).
			/// </summary>
			Read = 16u,
			Write = 40u,
			QueryInformation = 1024u,
			ReadWrite = 56u,
			ReadWriteQueryInformation = 1080u,
		}
	}
}
