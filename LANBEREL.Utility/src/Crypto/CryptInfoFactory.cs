/*
 * Inspects the local machine to describe its crypto providers, using only read access to the
 * registry through RegistryHelper and keeping no state between calls. For a certificate, it reads
 * the provider name via TORDALOR.Crypto.CertificateHelper, maps it by substring to a
 * CryptoProviderType, and takes a DisplayVersion from fixed HKLM installer product keys. It also
 * lists the providers whose keys exist under the Cryptography Defaults branch. A third method
 * scans the Uninstall branch for one display name and parses its version.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;
using TORDALOR.Crypto;
using LANBEREL.Utility.Crypto.Enums;
using LANBEREL.Utility.Helpers;

namespace LANBEREL.Utility.Crypto
{
    public class CryptInfoFactory : ICryptInfoFactory
    {
        public CryptoProviderInfo GetCryptoProviderInfo(X509Certificate2 cert)
        {
            var provider = TORDALOR.Crypto.CertificateHelper.GetProviderName(cert);

            if (!string.IsNullOrEmpty(provider))
            {
                // The checks run in a fixed order and the first substring hit wins, so a name
                // containing both "Crypto-Pro" and "RCSP" is reported as CryptoPro.
                if (provider.Contains("Crypto-Pro"))
                {
                    // Two installer product keys are tried in turn and the first non-null
                    // DisplayVersion is used; if neither key exists, the version becomes an empty
                    // string, never null.
                    var kc2Version =
                        RegistryHelper.TryGetKeyValueFromRegistry(RegistryHive.LocalMachine,
                            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Products\7AB5E7046046FB044ACD63458B5F481C\InstallProperties",
                            "DisplayVersion")
                        ?? RegistryHelper.TryGetKeyValueFromRegistry(RegistryHive.LocalMachine,
                            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Products\05480A45343B0B0429E4860F13549069\InstallProperties",
                            "DisplayVersion") ?? string.Empty;
                    return new CryptoProviderInfo(CryptoProviderType.CryptoPro, kc2Version);
                }

                if (provider.Contains("RCSP"))
                {
                    // Same pattern with a single product key; a missing key or value leaves the
                    // version empty.
                    var rcspVersion =
                        RegistryHelper.TryGetKeyValueFromRegistry(RegistryHive.LocalMachine,
                            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Products\14B07AAC1D2CB7C4BA7FB005B5A2633F\InstallProperties",
                            "DisplayVersion") ?? string.Empty;
                    return new CryptoProviderInfo(CryptoProviderType.RCSP, rcspVersion);
                }

                if (provider.Contains("Infotecs"))
                {
                    var vipNetVersion =
                        RegistryHelper.TryGetKeyValueFromRegistry(RegistryHive.LocalMachine,
                            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Products\4AAE122D7D79CA2459A6AB3286FA7A61\InstallProperties",
                            "DisplayVersion") ?? string.Empty;
                    return new CryptoProviderInfo(CryptoProviderType.VipNet, vipNetVersion);
                }

                if (provider.Contains("LISSI-CSP"))
                {
                    // No registry lookup is made for this provider, so its version is always empty
                    // and CryptoProviderInfo.ToString prints "-" in its place.
                    return new CryptoProviderInfo(CryptoProviderType.Lissi, string.Empty);
                }
            }

            // Reached for a null or empty provider name and for any name matching none of the four
            // substrings.
            return new CryptoProviderInfo(CryptoProviderType.Unknown, string.Empty);
        }

        public IEnumerable<CryptoProvider> GetInstalledProviders()
        {
            // Each registry key that is present adds one entry, in the fixed order of the checks
            // below; when no key exists, the result is an empty list, not null.
            IList<CryptoProvider> list = new List<CryptoProvider>();
            
            if (RegistryHelper.HasLocalMachineKey(@"SOFTWARE\Microsoft\Cryptography\Defaults\Provider\Crypto-Pro GOST R 34.10-2001 Cryptographic Service Provider")) list.Add(CryptoProvider.CRYPTOPRO);
            // The KC1 and KC2 keys both map to CRYPTOPRO_KC, so with both installed that value
            // appears twice in the result.
            if (RegistryHelper.HasLocalMachineKey(@"SOFTWARE\Microsoft\Cryptography\Defaults\Provider\Crypto-Pro GOST R 34.10-2001 KC1 CSP")) list.Add(CryptoProvider.CRYPTOPRO_KC);
            if (RegistryHelper.HasLocalMachineKey(@"SOFTWARE\Microsoft\Cryptography\Defaults\Provider\Crypto-Pro GOST R 34.10-2001 KC2 CSP")) list.Add(CryptoProvider.CRYPTOPRO_KC);
            if (RegistryHelper.HasLocalMachineKey(@"SOFTWARE\Microsoft\Cryptography\Defaults\Provider\LISSI-CSP")) list.Add(CryptoProvider.LISSI);
            if (RegistryHelper.HasLocalMachineKey(@"SOFTWARE\Microsoft\Cryptography\Defaults\Provider\Infotecs Cryptographic Service Provider")) list.Add(CryptoProvider.VIPNET);
            if (RegistryHelper.HasLocalMachineKey(@"SOFTWARE\Microsoft\Cryptography\Defaults\Provider\RCSP GOST R 34.10-2001")) list.Add(CryptoProvider.RCSP);
            return list;
        }

        public Version GetCryptoProVersion()
        {
            Version version = null;
            using (var uninstalKey = RegistryHelper.OpenBaseKey(RegistryHive.LocalMachine).OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\"))
            {
                var subKeys = uninstalKey.GetSubKeyNames();

                // Every subkey is checked and the loop does not stop at a match, so when several
                // entries carry the display name, the last one enumerated supplies the version.
                foreach (string keyName in subKeys)
                {
                    var key = uninstalKey.OpenSubKey(keyName);
                    var displayName = key.GetValue("DisplayName") as string;
                    if (displayName == "КриптоПро CSP")
                    {
                        // Version parses a dotted string, for example "4.0.9944" into Major 4,
                        // Minor 0, Build 9944.
                        version = new Version(key.GetValue("DisplayVersion") as string); 
                    }
                }
            }
            // Null means no uninstall entry with the matching display name was found.
            return version;
        }
    }
}
