using System;
using System.Runtime.InteropServices;

namespace LANBEREL.Utility.Helpers
{
    public static class ProcessHelper
    {
        /// <summary>
        /// Работает ли процесс под WOW64 (32-битный процесс в 64-битной Windows).
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool IsWow64Process(IntPtr process, [MarshalAs(UnmanagedType.Bool)] out bool wow64Process);
    }
}
