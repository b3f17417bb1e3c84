/*
 * Builds package files and signature files. A package file wraps a named stream or byte array. A
 * signature file is either produced here by signing content with a certificate, or wraps signature
 * bytes made elsewhere. The byte-array signing overload passes its data on to the stream overload,
 * so all signing happens in one place.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Unity;
using TORDALOR.Crypto;
using LANBEREL.Edo.Repository.Package;

namespace LANBEREL.Edo.Repository.Services.PackageFileServices
{
  /// <summary>
  /// Сервис создания файлов пакета и файлов подписи.
  /// </summary>
  public class PackageFileCreateService : IPackageFileCreateService
  {
    [InjectionConstructor]
    public PackageFileCreateService()
    { }

    public IPackageFile CreatePackageFile(string name, Stream container)
    {
      return new StreamedPackageFile(name, container);
    }

    public IPackageFile CreatePackageFile(string name, byte[] container)
    {
      return new ArrayPackageFile(name, container);
    }

    /// <summary>
    /// Подписать содержимое (отсоединенная подпись) и привязать подпись к владельцу.
    /// </summary>
    public ISignatureFile CreateSignatureFile(string name, Stream content, X509Certificate2 cert, IPackageFile owner)
    {
      using (MemoryStream signature = new MemoryStream())
      {
        CMS.Sign(cert, content, signature, true);
        // ToArray copies the signature out before the using block disposes the memory stream, so
        // the result holds only the array.
        return new SignatureFile<byte[]>(new ArrayPackageFile(name, signature.ToArray()), owner, cert);
      }
    }

    public ISignatureFile CreateSignatureFile(string name, byte[] content, X509Certificate2 cert, IPackageFile owner)
    {
      using (MemoryStream contentStream = new MemoryStream(content))
      {
        // Signing completes within this call, so disposing the wrapping stream afterwards is
        // harmless.
        return CreateSignatureFile(name, contentStream, cert, owner);
      }
    }

    public ISignatureFile CreateSignatureFile(string name, Stream signedContent, IPackageFile owner)
    {
      // No certificate is passed here, unlike the signing overloads.
      return new SignatureFile<Stream>(new StreamedPackageFile(name, signedContent), owner);
    }

    public ISignatureFile CreateSignatureFile(string name, byte[] signedContent, IPackageFile owner)
    {
      return new SignatureFile<byte[]>(new ArrayPackageFile(name, signedContent), owner);
    }
  }
}
