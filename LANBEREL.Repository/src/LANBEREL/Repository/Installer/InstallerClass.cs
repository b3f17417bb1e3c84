/*
 * Queries and repairs products registered with Windows Installer through its automation object.
 * GetInstallInfo reads one ProductInfo property for a product code, and GetInstallPath and
 * IsProductInstalled build on it. Lookup failures become null or false, while ReinstallProduct
 * lets errors propagate after it restores the UI level.
 */
using System;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Repository.Installer
{
    public partial class InstallerClass
    {
        /// <summary>
        /// Repair mode: replace older files, rewrite machine and user registry data, and reinstall
        /// shortcuts.
        /// </summary>
        private const WindowsInstaller.MsiReinstallMode ReinstallModeRepair = WindowsInstaller.MsiReinstallMode.msiReinstallModeFileOlderVersion | WindowsInstaller.MsiReinstallMode.msiReinstallModeMachineData | WindowsInstaller.MsiReinstallMode.msiReinstallModeUserData | WindowsInstaller.MsiReinstallMode.msiReinstallModeShortcut;

        public bool IsProductInstalled(string productGuid, string minimalProductVersion)
        {
            try
            {
                var path = GetInstallPath(productGuid);
                var productVersion = new Version(this.GetInstallInfo(productGuid, "VersionString"));
                var version = new Version(minimalProductVersion);
                // A product counts as installed only with a non-blank location and a version at or
                // above the minimum; installed 2.1 against a minimum of 2.0 passes. An unknown
                // product makes GetInstallInfo return null, new Version(null) throws, and the
                // catch returns false.
                return ((path.IsNullEmptyOrWhiteSpace()).Not()) && productVersion >= version;
            }
            catch (Exception)
            {
                return false;
            }

        }

        public string GetInstallPath(string productGuid)
        {
            return GetInstallInfo(productGuid, "InstallLocation");
        }

        public void ReinstallProduct(string productGuid)
        {
            WindowsInstaller.MsiUILevel oldLevel = WindowsInstaller.MsiUILevel.msiUILevelNone;
            WindowsInstaller.Installer installer = null;
            try
            {
                installer = this.GetInstaller();
                oldLevel = installer.UILevel;
                installer.UILevel = WindowsInstaller.MsiUILevel.msiUILevelBasic | WindowsInstaller.MsiUILevel.msiUILevelHideCancel;
                installer.ReinstallProduct(productGuid, ReinstallModeRepair);
            }
            finally
            {
                if (installer != null)
                {
                    installer.UILevel = oldLevel;
                }
            }

        }

        
        private string GetInstallInfo(string productGuid, string paramName)
        {
            try
            {
                var Installer = new WindowsInstaller.Installer();
                
                var path = Installer.ProductInfo[productGuid, paramName];

                var ver = Installer.ProductInfo[productGuid, paramName];

                return path;
            }
            catch
            {
                return null;
            }
        }

        private WindowsInstaller.Installer GetInstaller()
        {
            return new WindowsInstaller.Installer();
        }


    }
}
