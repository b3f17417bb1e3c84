/*
 * Encrypts a package file for several certificates at once and decrypts it with a single
 * certificate.
 */
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Edo.Repository.Package;

namespace LANBEREL.Edo.Repository.Services.PackageFileServices {
    public interface IPackageFileCryptoService {
        void Encrypt(IPackageFile pFile, X509Certificate2[] certificates);
        void Decrypt(IPackageFile pFile, X509Certificate2 certificate);
    }
}
