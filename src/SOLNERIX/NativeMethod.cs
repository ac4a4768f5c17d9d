/*
 * Declares the Win32 entry points and the hotkey message constant as static P/Invoke stubs; each
 * call goes straight to kernel32 or user32, and the bool results carry the Win32 BOOL return.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLNERIX
{
	/// <summary>
	/// SOLNERIX が呼び出す Win32 API の宣言です。
	/// </summary>
	internal static class NativeMethod
	{
		/// <summary>
		/// ホットキーが押されたときに送られるメッセージです。
		/// </summary>
		public const int WM_HOTKEY = 0x0312;

		/// <summary>
		/// Marshals the atom name as an ANSI string; the 16-bit atom it returns is the value
		/// GlobalDeleteAtom takes back.
		/// </summary>
		[DllImport("kernel32", CharSet = CharSet.Ansi)]
		public static extern short GlobalAddAtom(string lpString);

		[DllImport("kernel32")]
		public static extern short GlobalDeleteAtom(short nAtom);

		[DllImport("kernel32")]
		public static extern uint GetLastError();

		[DllImport("user32")]
		public static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

		[DllImport("user32")]
		public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

		[DllImport("user32")]
		public static extern bool IsIconic(IntPtr hWnd);

		[DllImport("user32")]
		public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

		[DllImport("user32")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
	}
}
