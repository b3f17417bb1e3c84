using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Utility;

// Crypto
using TORDALOR.Crypto;

// ZIP
using ICSharpCode.SharpZipLib.Zip;

//Linq
using System.Linq;

using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Edo.Repository.Services.PackageFileServices
{
  /// <summary>
  /// Сервис для работы с шифрованием(дешифрованием) файлов пакета.
  /// </summary>
  public class PackageFileCryptoService : IPackageFileCryptoService
  {
    /// <summary>
    /// Parameterless constructor marked for Unity so the container can create the service
    /// without dependencies.
    /// </summary>
    [InjectionConstructor]
    public PackageFileCryptoService()
    { }

    /// <summary>
    /// Зашифровать файл.
    /// </summary>
    /// <param name="pFile">Файл.</param>
    /// <param name="certificates">Сертификаты.</param>
    public void Encrypt(LANBEREL.Edo.Repository.Package.IPackageFile pFile, X509Certificate2[] certificates)
    {
      // Only the certificate list is guarded; pFile is dereferenced below without a null check.
      Guard.ArgumentNotNull(certificates, "certificates");

      // Метод предполагает наличие как минимум одного получателя.
      if (certificates.Length == 0)
        throw new ArgumentException("No recipient thumbprints specified");

      // Список не должен включать null.
      if (certificates.Any(s => s == null))
        throw new ArgumentException("Certificates list contains null entry(ies)");

      // A file without content is left untouched, so encrypting it is a no-op rather than an
      // error.
      if (!pFile.HasContent)
        return;

      using (MemoryStream rs = new MemoryStream())
      {
        // The file's own stream is read directly from position 0, so its position is left at the
        // end after encryption.
        Stream ws = pFile.ContentAsStream;
        ws.Seek(0L, SeekOrigin.Begin);
        rs.Seek(0L, SeekOrigin.Begin);

        // Отключение Reporter
        TORDALOR.Crypto.CMS.Encrypt(new X509Certificate2Collection(certificates), ws, rs, null);

        // The encrypted bytes replace the file content; the original plaintext is no longer held
        // by the file.
        pFile.ContentAsArray = rs.ToArray();
      }
    }

    /// <summary>
    /// Дешифровать файл.
    /// </summary>
    /// <param name="pFile">Файл.</param>
    /// <param name="certificate">Сертификат.</param>
    public void Decrypt(LANBEREL.Edo.Repository.Package.IPackageFile pFile, X509Certificate2 certificate)
    {
      // Both arguments are required; a missing certificate fails before any stream is touched.
      Guard.ArgumentNotNull(pFile, "pFile");
      Guard.ArgumentNotNull(certificate, "certificate");

      if (!pFile.HasContent)
        return;

      // Для библиотеки крипто важно, чтобы поток допускал возможности чтения и чтения с произвольным доступом.
      // Делаем копии контента, т.к. библиотека крипто может изменять исходный поток контента файла.
      using (MemoryStream tempStream = new MemoryStream(), decryptedStream = new MemoryStream())
      {
        // The caller's stream position is saved and restored so copying the content does not move
        // it.
        long p = pFile.ContentAsStream.Position;
        pFile.ContentAsStream.Seek(0L, SeekOrigin.Begin);
        // Копируем контент файла в поток работы с крипто.
        pFile.ContentAsStream.StreamCopyTo(tempStream);
        pFile.ContentAsStream.Position = p;
        tempStream.Seek(0L, SeekOrigin.Begin);

        // Попытка дешифровки контента с проверкой допустимости получателя с приоритетом основного сертификата
        CryptoHelper.DecryptWithPriority(
          CMS.GetRecipients(tempStream),
          // Delegate метода дешифровки.
          (cert) =>
          {
            // Подготовка потоков.
            tempStream.Seek(0L, SeekOrigin.Begin);
            // Each decryption attempt truncates the output first, so bytes from a failed attempt
            // with another certificate never remain.
            decryptedStream.SetLength(0L);
            // Отключение Reporter
            CMS.Decrypt(cert, tempStream, decryptedStream, null);
          },
          // Сертификат(основной).
          new X509Certificate2[] { certificate }
        );

        // Установка контента файла.
        pFile.ContentAsArray = decryptedStream.ToArray();
      }
    }
  }
}
