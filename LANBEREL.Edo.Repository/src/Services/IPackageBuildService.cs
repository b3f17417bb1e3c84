/*
 * Picks the package builder factory for an exchange type, or a default one.
 */
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.PackageBuilder;

namespace LANBEREL.Edo.Repository.Services {
    public interface IPackageBuildService {
        IPackageBuilder GetBuilderBy(DocumentExchangeType exType);
        IPackageBuilder GetDefaultBuilder();
    }
}
