/*
 * Package-level operations, typed by their validation result. They build file names from a
 * description and document type code, unwrap with a certificate, read from and write to streams,
 * and validate.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Edo.Repository.Package;

namespace LANBEREL.Edo.Repository.Services {
	public interface IPackageService<VResult> where VResult : IPackageValidationResult {
		string CreatePackageFileName(IPackageDescription description, int docTypeCode);
		string CreatePackageFromPostServerFileName(IPackageDescription description, int documentTypeCode, string postServerID);
		void Unwrap(IPackage package, X509Certificate2 cert);

		void Read(IPackage package, Stream inStream);
		void Write(IPackage package, Stream outStream);

		VResult Validate(IPackage package);
	}
}
