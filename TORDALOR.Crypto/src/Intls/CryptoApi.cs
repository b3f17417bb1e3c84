/*
 * Declares the native CryptoAPI functions for acquiring provider contexts, reading provider, key
 * and certificate properties, and releasing those handles.
 */
using System;
using System.Runtime.InteropServices;

namespace TORDALOR.Crypto.Intls
{
    /// <summary>
    /// Функции CryptoAPI (advapi32, crypt32), которыми пользуются классы ключей и контейнеров.
    /// </summary>
    internal static class CryptoApi
    {
        /// <summary>
        /// The W entry point with CharSet.Unicode passes container and provider names as UTF-16;
        /// SetLastError on every import lets Marshal.GetLastWin32Error report why a call returned
        /// false.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "CryptAcquireContextW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CryptAcquireContext(out IntPtr phProv, string pszContainer, string pszProvider, uint dwProvType, uint dwFlags);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptReleaseContext(IntPtr hProv, uint dwFlags);

        /// <summary>
        /// Follows the CryptoAPI size convention: pdwDataLen carries the buffer size in and the
        /// byte count out, and a null buffer returns only the size needed.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptGetProvParam(IntPtr hProv, uint dwParam, [Out] byte[] pbData, ref uint pdwDataLen, uint dwFlags);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptGetUserKey(IntPtr hProv, uint dwKeySpec, out IntPtr phUserKey);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptGetKeyParam(IntPtr hKey, uint dwParam, [Out] byte[] pbData, ref uint pdwDataLen, uint dwFlags);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptDestroyKey(IntPtr hKey);

        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern bool CertGetCertificateContextProperty(IntPtr pCertContext, uint dwPropId, IntPtr pvData, ref uint pcbData);
    }
}
