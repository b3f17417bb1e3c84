using Microsoft.Practices.Unity;

// Crypto
using TORDALOR.Crypto;

using LANBEREL.Utility.Extensions;

using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.Utility;
using LANBEREL.Edo.Repository.Resources;

namespace LANBEREL.Edo.Repository.Services.PackageFileServices
{
  /// <summary>
  /// Сервис для работы с верификацией подписи файла.
  /// </summary>
  public class PackageFileVerifyService : IPackageFileVerifyService
  {
    [InjectionConstructor]
    public PackageFileVerifyService() 
    { }

    #region IPackageFileVerifyService

    /// <summary>
    /// Выполнить верификацию подписи файла по владельцу, указанному в подписи.
    /// </summary>
    /// <param name="signFile">Файл подписи.</param>
    public SignValidationResult VerifySign(ISignatureFile signFile)
    {
      // A signature with no owner file yields a failed result instead of an exception.
      if (signFile.Owner.IsNull())
        return new SignValidationResult(new string[] { Text.ErrSignOwnerNotFoundInPackage });

      return VerifySign(signFile, signFile.Owner);
    }

    /// <summary>
    /// Выполнить верификацию подписи файла по указанному владельцу.
    /// </summary>
    /// <param name="signFile">Файл подписи.</param>
    public SignValidationResult VerifySign(ISignatureFile signFile, IPackageFile owner)
    {
      return VerifySign(signFile, owner.ContentAsStream);
    }

    /// <summary>
    /// Выполнить верификацию подписи файла по указанному владельцу.
    /// </summary>
    /// <param name="signFile">Файл подписи.</param>
    public SignValidationResult VerifySign(ISignatureFile signFile, System.IO.Stream ownerContent)
    {
      // Both streams are rewound so verification always reads from the start, even after earlier
      // reads.
      signFile.Reset();
      ownerContent.Position = 0L;
      
      // Any failure inside verification is turned into a failed result carrying the exception
      // message; this method does not throw for bad signatures.
      try
      {
        System.Security.Cryptography.X509Certificates.X509Certificate2 cert = null;

        // Отключение Reporter
        CMS.Verify(ref cert, signFile.ContentAsStream, ownerContent, true, null);

        // The certificate filled in by verification is returned as the signer.
        return new SignValidationResult(cert);
      }
      catch (System.Exception ex)
      {
        return new SignValidationResult(new string[] { ex.Message });
      }
    }

    #endregion IPackageFileVerifyService
  }
}
