// Stand-in for the Windows Installer COM automation interop (WindowsInstaller.Installer), a host
// that is not here: it knows of no installed product, so product queries and repairs fail as they
// do for a product that is not installed.
using System;

namespace WindowsInstaller
{
    [Flags]
    public enum MsiUILevel
    {
        msiUILevelNone = 2,
        msiUILevelBasic = 3,
        msiUILevelHideCancel = 32
    }

    [Flags]
    public enum MsiReinstallMode
    {
        msiReinstallModeFileOlderVersion = 4,
        msiReinstallModeMachineData = 128,
        msiReinstallModeUserData = 256,
        msiReinstallModeShortcut = 512
    }

    public class Installer
    {
        public Installer()
        {
            UILevel = MsiUILevel.msiUILevelBasic;
            ProductInfo = new ProductInfoTable();
        }

        public MsiUILevel UILevel { get; set; }

        public ProductInfoTable ProductInfo { get; private set; }

        public void ReinstallProduct(string product, MsiReinstallMode reinstallMode)
        {
            throw new ArgumentException(UnknownProduct(product));
        }

        internal static string UnknownProduct(string product)
        {
            return string.Format("Product {0} is not installed.", product);
        }
    }

    public class ProductInfoTable
    {
        public string this[string product, string attribute]
        {
            get { throw new ArgumentException(Installer.UnknownProduct(product)); }
        }
    }
}
