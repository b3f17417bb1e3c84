/*
 * Base class for message dispatchers. Subclasses decide a message's content type, and the shared
 * ParsePackage helper reads a zip stream into a new package, optionally unwrapping it with a
 * certificate.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Resources.Edo;

namespace LANBEREL.Edo.LogicLayer.Mail
{
    public abstract class Dispatcher
    {
        protected IPackageBuildService _packBuildService;

        protected IPackageService<IPackageValidationResult> _packageService;

        public Dispatcher(IPackageBuildService packBuildService, IPackageService<IPackageValidationResult> packageService)
        {
            this._packBuildService = packBuildService;
            this._packageService = packageService;
        }

        /// <summary>
        /// Each subclass maps a message to its content type.
        /// </summary>
        public abstract ContentType Dispatch(IMessage message);

        protected virtual IPackage ParsePackage(Stream zipStream, bool unwrap, X509Certificate2 cert)
        {
            // Starts from an empty package from the default builder, which Read then fills.
            var pack = this._packBuildService.GetDefaultBuilder().CreateNew().GetResult();
            if (unwrap)
            {
                // Unwrapping needs the package to be read first and uses the given certificate.
                this._packageService.Read(pack, zipStream);
                //распаковываем пакет
                this._packageService.Unwrap(pack, cert);
            }
            else
            {
                this._packageService.Read(pack, zipStream);
            }

            // Rewinds the stream so the caller can read it again after parsing.
            zipStream.Position = 0;
            return pack;
        }
    }
}
