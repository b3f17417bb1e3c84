/*
 * Compresses and decompresses a single package file through Zip and UnZip.
 */
using LANBEREL.Edo.Repository.Package;

namespace LANBEREL.Edo.Repository.Services.PackageFileServices {
    public interface IPackageFileZipService {
        void Zip(IPackageFile pFile);
        void UnZip(IPackageFile pFile);
    }
}
