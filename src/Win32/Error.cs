/*
 * kernel32 の FormatMessage。エラーコードに対するシステムのメッセージ文を得る。
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Win32 {
	public static class Error {
		public const uint FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;

		/// <summary>
		/// With FORMAT_MESSAGE_FROM_SYSTEM, lpSource is ignored and the text is written into
		/// lpBuffer, whose capacity goes in nSize. The return value is the character count, or zero
		/// on failure.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern uint FormatMessage(uint dwFlags, IntPtr lpSource, uint dwMessageId, uint dwLanguageId, StringBuilder lpBuffer, int nSize, IntPtr Arguments);
	}
}
