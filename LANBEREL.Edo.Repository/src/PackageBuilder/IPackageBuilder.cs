/*
 * Factory for new package builders. It can start from a fresh package of type T, from a given
 * package with or without a description, or from nothing.
 */
using System;
using LANBEREL.Edo.Repository.Package;

namespace LANBEREL.Edo.Repository.PackageBuilder {
    public interface IPackageBuilder : IDisposable {
        INewPackageBuilder CreateNew<T>() where T: IPackage, new();
        INewPackageBuilder CreateNew(IPackage package);
		INewPackageBuilder CreateNew();
        INewPackageBuilder CreateNew(IPackage package, IPackageDescription desc);
    }
}
