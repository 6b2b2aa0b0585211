/*
 * Shows an error box for the Win32 call that just failed, built from the last Win32 error code and
 * the system's text for that code.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Tool {
	/// <summary>
	/// ErrorMethod
	/// </summary>
	public static class Error {
		/// <summary>
		/// エラーメッセージを表示します。
		/// </summary>
		/// <param name="methodName">メソッド名</param>
		public static void ShowWin32ErrorMessageBox(string methodName) {
			StringBuilder strBuilder = new StringBuilder(256);
			// Read before anything else can replace the last error code; the box shows it as eight
			// hex digits, so 5 appears as 00000005.
			int lastWinError = Marshal.GetLastWin32Error();
			Win32.Error.FormatMessage(Win32.Error.FORMAT_MESSAGE_FROM_SYSTEM, IntPtr.Zero, (uint)lastWinError, 0, strBuilder, strBuilder.Capacity, IntPtr.Zero);
			MessageBox.Show("API   : " + methodName + Environment.NewLine
				+ "コード : " + string.Format("{0:X8}", lastWinError) + Environment.NewLine
				+ strBuilder.ToString(), "Win32 API エラー",
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
		}
	}
}
