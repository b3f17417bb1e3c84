using System;
using System.Runtime.InteropServices;

namespace TORDALOR.Crypto
{
    /// <summary>
    /// Сведения о контейнере закрытого ключа сертификата (свойство CERT_KEY_PROV_INFO_PROP_ID).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct CRYPT_KEY_PROV_INFO
    {
        public string pwszContainerName;
        public string pwszProvName;
        public uint dwProvType;
        public uint dwFlags;
        public uint cProvParam;
        public IntPtr rgProvParam;
        public uint dwKeySpec;
    }

    public enum ProviderTypes : uint
    {
        /// <summary>PROV_GOST_2001_DH.</summary>
        GOST_2001 = 75,
    }

    public enum KeySpecifications : uint
    {
        AT_KEYEXCHANGE = 1,
        AT_SIGNATURE = 2,
    }

    public enum CertPropId : uint
    {
        CERT_KEY_PROV_INFO_PROP_ID = 2,
    }

    public enum CryptoConstants : uint
    {
        CRYPT_FIRST = 1,
        CRYPT_NEXT = 2,
        PP_ENUMCONTAINERS = 2,
    }

    public static class WinError
    {
        /// <summary>
        /// HRESULT означает ошибку.
        /// </summary>
        public static bool FAILED(int hr)
        {
            return hr < 0;
        }
    }

    /// <summary>
    /// Функции CryptoAPI для перечисления провайдеров и привязки сертификата к ключу.
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// Имя провайдера с номером <paramref name="dwIndex"/>; при <paramref name="pszProvName"/>
        /// = null возвращает в <paramref name="pcbProvName"/> размер имени в байтах. Имя пишется
        /// прямо в переданную строку.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "CryptEnumProvidersW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CryptEnumProviders(uint dwIndex, uint pdwReserved, uint dwFlags, ref uint pdwProvType, string pszProvName, ref uint pcbProvName);

        [DllImport("crypt32.dll", EntryPoint = "CertSetCertificateContextProperty", SetLastError = true)]
        public static extern bool CertSetCertificateContextProperty_CRYPT_KEY_PROV_INFO(IntPtr pCertContext, uint dwPropId, uint dwFlags, ref CRYPT_KEY_PROV_INFO pvData);
    }
}
