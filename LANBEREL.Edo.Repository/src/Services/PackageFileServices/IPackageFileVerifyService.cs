/*
 * Checks a signature file on its own, or against an owner given either as a package file or as raw
 * stream content.
 */
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.Utility;

namespace LANBEREL.Edo.Repository.Services.PackageFileServices {
    public interface IPackageFileVerifyService {
        SignValidationResult VerifySign(ISignatureFile signFile);
        SignValidationResult VerifySign(ISignatureFile signFile, IPackageFile owner);
        SignValidationResult VerifySign(ISignatureFile signFile, System.IO.Stream ownerContent);
    }
}
