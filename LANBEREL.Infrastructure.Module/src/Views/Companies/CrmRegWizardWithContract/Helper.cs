/*
 * Gathers static helpers for the registration wizard. It keeps a per-user folder under local
 * application data that holds the wizard's files, named by the public constants and resolved
 * through FullPath. It also checks the loaded etok module's version, probes the registry for three
 * OID entries, extracts a certificate subject's CN and CMS-signs a string. RegDirPath is built and
 * created on first read and then cached for the rest of the process, so the first FullPath call
 * also creates the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using TORDALOR.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Streams;
using CMS = TORDALOR.Crypto.CMS;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    public static class Helper
    {
        #region Constants

        private const string LocalDataFolderName = "TORDALOR.Client4";

        private const string RegFolderName = "REG1";

        public const string CertificatesRequisites = "CertificatesRequisites.xml";

        public const string CertificatesRequests = "CertificatesRequests.xml";

        public const string ResponseZipFileName = "response.zip";

        public const string Cert = "cert.html";

        public const string ContractFileName = "contract.html";

        public const string ActFileName = "formalnote.html";

        public const string Ceo = "ceo.cer";

        public const string SignedZipFileName = "signed.zip";

        public const string SignedResponseZipFileName = "signedResponse.zip";

        public const string PinCodes = "device.html";

        #endregion

        #region Fields for init

        /// <summary>
        /// Cache for RegDirPath; null until the property is first read.
        /// </summary>
        private static string regDirPath;

        #endregion

        #region DllImports

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr GetModuleHandle(string lpModuleName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern uint GetModuleFileName([In]IntPtr hModule, [Out]StringBuilder lpFilename,
            [In] [MarshalAs(UnmanagedType.U4)] int nSize);

        #endregion

        #region Properties

        public static string RegDirPath
        {
            get
            {
                // The path is built once, e.g. <LocalApplicationData>\TORDALOR.Client4\REG1, and
                // then reused; later reads skip the existence check, so a folder removed after the
                // first read is not recreated.
                if (regDirPath == null)
                {
// ReSharper disable once AssignNullToNotNullAttribute
                    regDirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        Path.Combine(LocalDataFolderName, RegFolderName));
                    if (!Directory.Exists(regDirPath))
                    {
                        // CreateDirectory also creates a missing TORDALOR.Client4 parent folder.
                        Directory.CreateDirectory(regDirPath);
                    }
                }
                return regDirPath;
            }
        }

        #endregion

        #region public Methods

        /// <summary>
        /// Combines a file name, usually one of the constants above, with RegDirPath; reading
        /// RegDirPath here creates the folder on first use.
        /// </summary>
        public static string FullPath(string fileName)
        {
            return Path.Combine(RegDirPath, fileName);
        }

        /// <summary>
        /// Get etok version
        /// </summary>
        /// <returns>etok version or null if etok isn't loaded</returns>
        public static Version GetEtokVersion()
        {
            // GetModuleHandle only finds a module already loaded into this process and loads
            // nothing, so a zero handle means etok.dll is not loaded and null is returned.
            var hModule = GetModuleHandle("etok.dll");
            if (hModule == IntPtr.Zero)
            {
                return null;
            }
            // The module's full path is read into a 1024-character buffer and passed to
            // FileVersionInfo, whose four file-version parts form the result.
            var sb = new StringBuilder(1024);
            GetModuleFileName(hModule, sb, sb.Capacity);
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(sb.ToString());

            return new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
        }

        /// <summary>
        /// Banning of old versions of eToken
        /// </summary>
        /// <returns>It is outdated version or not</returns>
        public static bool IsEtokOutdated()
        {
            var version = GetEtokVersion();
            if ((version != null) &&
                ((version.Major == 2 && version < new Version(2, 2, 0, 94))
                  || (version.Major == 3 && version.Minor == 1 && version < new Version(3, 1, 0))
                  || (version.Major == 3 && version.Minor == 6 && version < new Version(3, 6, 192))))
            {
                return true;
            }
            return false;
        }

        public static bool IsOgrnSnilsInnNumericString()
        {
            var gost18 = Microsoft.Win32.Registry.GetValue(
                @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography\OID\EncodingType 0\CryptDllFindOIDInfo\1.2.643.100.1!5",
                "ExtraInfo", null);

            var gost12 = Microsoft.Win32.Registry.GetValue(
                 @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography\OID\EncodingType 0\CryptDllFindOIDInfo\1.2.643.100.3!5",
                 "ExtraInfo", null);

            var logon12 = Microsoft.Win32.Registry.GetValue(
                @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography\OID\EncodingType 0\CryptDllFindOIDInfo\1.2.643.3.131.1.1!5",
                "ExtraInfo", null);

            // Registry.GetValue returns null for a missing key, and, with null as the default, for
            // a missing ExtraInfo value, so the result is true only when all three OID entries
            // carry ExtraInfo.
            return gost18 != null && gost12 != null && logon12 != null;
        }

        public static string GetCN(string name)
        {
            // Names that IsNullEmpty reports are rejected before parsing.
            if (name.IsNullEmpty()) throw new ArgumentNullException("name");
            // Doubled quotes in the CN are collapsed, e.g. Acme ""North"" becomes Acme "North".
            return TORDALOR.Crypto.Helper.GetNameComponent(name, "CN").Replace("\"\"", "\"");
        }

        #endregion

        /// <summary>
        /// Sign with base
        /// </summary>
        public static string SignString(this string str, X509Certificate2 certificate)
        {
            if (str.IsNullEmpty()) new ArgumentNullException("str");
            if (certificate == null) new ArgumentNullException("certificate");

            // The string is encoded as UTF-8 and signed with CMS.Sign, including only the end
            // certificate. The bytes written to the output stream are returned as Base64.
            var inputStream = new MemoryStream(Encoding.UTF8.GetBytes(str));
            var outputStream = new MemoryStream();
            CMS.Sign(certificate, inputStream, outputStream, false, X509IncludeOption.EndCertOnly, null);
            return Convert.ToBase64String(outputStream.ToArray());
        }
    }
}
