/*
 * Removes the Close command from the current console window's system menu through Win32 calls,
 * which also disables its close button.
 */
using System;
using System.Runtime.InteropServices;

namespace GalroTec.Misc
{
	public class ConsoleCloseButtonRemover
	{
		[DllImport("user32.dll")]
		private static extern int DeleteMenu(IntPtr hMenu, int nPosition, int wFlags);
		[DllImport("user32.dll")]
		private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
		[DllImport("kernel32.dll", ExactSpelling = true)]
		private static extern IntPtr GetConsoleWindow();
		private const int MF_BYCOMMAND = 0x00000000;
		private const int SC_CLOSE = 0xF060;
		public static void Apply()
		{
			// With bRevert false, GetSystemMenu returns the window's existing menu, and
			// MF_BYCOMMAND makes DeleteMenu read SC_CLOSE as a command ID, not as a position.
			DeleteMenu(GetSystemMenu(GetConsoleWindow(), false), SC_CLOSE, MF_BYCOMMAND);
		}
	}
}
