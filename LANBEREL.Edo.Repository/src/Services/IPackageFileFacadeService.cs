/*
 * Single entry point for creating, verifying, encrypting and zipping files. It also makes new file
 * names and converts between package files and serializable objects.
 */
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.Services.PackageFileServices;

namespace LANBEREL.Edo.Repository.Services {
    public interface IPackageFileFacadeService
        : IPackageFileCreateService, 
        IPackageFileVerifyService, 
        IPackageFileCryptoService, 
        IPackageFileZipService {

        string NewPackageFileName();
        IPackageFile From<T>(string name, T xml) where T : class;
        T To<T>(IPackageFile pFile) where T: class;
    }
}
