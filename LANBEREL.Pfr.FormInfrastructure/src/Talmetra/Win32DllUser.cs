/*
 * Declares kernel32 imports for loading a native library, finding an exported function by name and
 * releasing the library. They are exposed to derived classes, with the module handle passed around
 * as int.
 */
using System;
using System.Runtime.InteropServices;

namespace LANBEREL.Pfr.FormInfrastructure.Talmetra
{
	/// <summary>
	/// Класс подключения динамических библиотек Windows
	/// </summary>
	public class Win32DllUser
	{
		[DllImport("kernel32.dll")]
		protected static extern int LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string dllPath);

		[DllImport("kernel32.dll")]
		protected static extern IntPtr GetProcAddress(int hModule, [MarshalAs(UnmanagedType.LPStr)] string funcName);

		[DllImport("kernel32.dll")]
		protected static extern bool FreeLibrary(int hModule);
	}
}
