using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Edo.Repository.Package {
    /// <summary>
    /// Описывает объекты, хранящие в себе данные подписи
    /// </summary>
    public interface ISignatureFile : IPackageFile {
        /// <summary>
        /// Signatures can exist without an attached certificate, so check this flag before using
        /// Certificate.
        /// </summary>
        bool HasCertificate { get; }
        
        /// <summary>
        /// Likewise, check before using Owner, since a signature may be unbound to any file.
        /// </summary>
        bool HasOwner { get; }

        /// <summary>
        /// Получает файл, который должен быть подписан сертификатом
        /// </summary>
        IPackageFile Owner { get; }
		
        X509Certificate2 Certificate { get; }
    }
}
