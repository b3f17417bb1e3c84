using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Fsrar.LogicLayer.Settings
{
    /// <summary>
    /// Keys are prefixed with "fsrar:" so they stay distinct from other modules' setting names in
    /// the shared settings store.
    /// </summary>
    public class FsrarSettingsNames : SettingsNames
    {
        #region FsrarSettings

        /// <summary>
        /// Отпечаток серитификата подписи(Стр. Рег. Центр)
        /// </summary>
        public const string FsrarCertificateThumbprint = "fsrar:FsrarCertificateThumbprint";
        /// <summary>
        /// Отпечаток серитификата подписи(Орган государственной власти)
        /// </summary>
        public const string AuthorityCertificateThumbprint = "fsrar:AuthorityCertificateThumbprint";
        #endregion
    }
}
