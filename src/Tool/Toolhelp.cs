/*
 * Wraps CreateToolhelp32Snapshot so that a failed snapshot shows a warning naming the process id
 * and comes back as IntPtr.Zero instead of the API's -1 handle value.
 */
using System;
using System.Windows.Forms;

namespace Tool {
	/// <summary>
	/// ツールヘルプスナップライブラリ
	/// </summary>
	public static class Toolhelp {
		/// <summary>
		/// プロセスのスナップを作成
		/// </summary>
		/// <param name="flag">作成フラグ</param>
		/// <param name="processId">作成対象のプロセスID</param>
		/// <returns>プロセスのスナップ</returns>
		public static IntPtr CreateSnapshot(Flag flag, int processId) {
			IntPtr hSnapshot = Win32.Toolhelp.CreateToolhelp32Snapshot((Win32.Toolhelp.Flags)(flag), (uint)processId);
			if (hSnapshot == (IntPtr)(-1)) {
				MessageBox.Show("プロセス \"" + processId + "\" のスナップを作成できません。", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return IntPtr.Zero;
			}
			return hSnapshot;
		}

		/// <summary>
		/// 作成フラグ
		/// </summary>
		public enum Flag : uint {
			Inherit = 2147483648u,
			/// <summary>
			/// Snapall is Snapprocess | Snapthread | Snapmodule (2 + 4 + 8 = 14), and Inherit is
			/// the top bit on its own.
			/// </summary>
			Snapall = 14u,
			Snapheaplist = 1u,
			Snapmodule = 8u,
			Snapprocess = 2u,
			Snapthread = 4u,
		}
	}
}
