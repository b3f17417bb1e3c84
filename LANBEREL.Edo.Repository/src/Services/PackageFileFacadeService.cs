/*
 * Every method except From, To and NewPackageFileName is a one-line pass-through to one of the
 * injected services, so the behaviour lives in those services. From and To turn typed objects into
 * package file content and back through the serialization service. Encryption, decryption, zip and
 * unzip return nothing and act on the file object passed in.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.Services.PackageFileServices;
using LANBEREL.Edo.Repository.Utility;
using LANBEREL.Utility.Common;

namespace LANBEREL.Edo.Repository.Services
{
  /// <summary>
  /// Единая точка работы с файлами пакета: создание, проверка подписи, шифрование, сжатие и
  /// сериализация.
  /// </summary>
  public class PackageFileFacadeService : IPackageFileFacadeService
  {
    private readonly IPackageFileCreateService _createService;
    private readonly IPackageFileVerifyService _verifyService;
    private readonly IPackageFileCryptoService _cryptoService;
    private readonly IPackageFileZipService _zipService;
    private readonly ISerializationService _serializationService;

    public PackageFileFacadeService(IPackageFileCreateService createService,
      IPackageFileVerifyService verifyService,
      IPackageFileCryptoService cryptoService,
      IPackageFileZipService zipService,
      ISerializationService serializationService)
    {
      _createService = createService;
      _verifyService = verifyService;
      _cryptoService = cryptoService;
      _zipService = zipService;
      _serializationService = serializationService;
    }

    public string NewPackageFileName()
    {
      // A fresh GUID in the default 36-character hyphenated form, so each call yields a different
      // name.
      return Guid.NewGuid().ToString();
    }

    public IPackageFile From<T>(string name, T xml) where T : class
    {
      // The serialized form, written with the Windows-1251 encoding, becomes the new file's
      // content under the given name.
      return _createService.CreatePackageFile(name, _serializationService.Serialize(xml, Encodings.Windows1251));
    }

    public T To<T>(IPackageFile pFile) where T : class
    {
      // The content array is wrapped in a memory stream that is disposed once deserialization
      // returns, so the serializer must finish reading inside the call.
      using (MemoryStream content = new MemoryStream(pFile.ContentAsArray))
      {
        return _serializationService.Deserialize<T>(content);
      }
    }

    public IPackageFile CreatePackageFile(string name, Stream container)
    {
      return _createService.CreatePackageFile(name, container);
    }

    public IPackageFile CreatePackageFile(string name, byte[] container)
    {
      return _createService.CreatePackageFile(name, container);
    }

    public ISignatureFile CreateSignatureFile(string name, Stream content, X509Certificate2 cert, IPackageFile owner)
    {
      return _createService.CreateSignatureFile(name, content, cert, owner);
    }

    public ISignatureFile CreateSignatureFile(string name, byte[] content, X509Certificate2 cert, IPackageFile owner)
    {
      return _createService.CreateSignatureFile(name, content, cert, owner);
    }

    public ISignatureFile CreateSignatureFile(string name, Stream signedContent, IPackageFile owner)
    {
      return _createService.CreateSignatureFile(name, signedContent, owner);
    }

    public ISignatureFile CreateSignatureFile(string name, byte[] signedContent, IPackageFile owner)
    {
      return _createService.CreateSignatureFile(name, signedContent, owner);
    }

    public SignValidationResult VerifySign(ISignatureFile signFile)
    {
      return _verifyService.VerifySign(signFile);
    }

    public SignValidationResult VerifySign(ISignatureFile signFile, IPackageFile owner)
    {
      return _verifyService.VerifySign(signFile, owner);
    }

    public SignValidationResult VerifySign(ISignatureFile signFile, Stream ownerContent)
    {
      return _verifyService.VerifySign(signFile, ownerContent);
    }

    public void Encrypt(IPackageFile pFile, X509Certificate2[] certificates)
    {
      // The file is handed to the crypto service with every recipient certificate. Nothing is
      // returned, so the outcome is whatever that service does to pFile.
      _cryptoService.Encrypt(pFile, certificates);
    }

    public void Decrypt(IPackageFile pFile, X509Certificate2 certificate)
    {
      // Decryption takes a single certificate, unlike the array that Encrypt takes.
      _cryptoService.Decrypt(pFile, certificate);
    }

    public void Zip(IPackageFile pFile)
    {
      // Zip and UnZip likewise return nothing and leave any change on the passed file.
      _zipService.Zip(pFile);
    }

    public void UnZip(IPackageFile pFile)
    {
      _zipService.UnZip(pFile);
    }
  }
}
