using ICSharpCode.SharpZipLib.Zip;

using Microsoft.Practices.Unity.Utility;
using Microsoft.Practices.Unity;

using LANBEREL.Edo.Repository.Package;

using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.Repository.Services.PackageFileServices
{
  /// <summary>
  /// Сервис для работы с сжатием(расжатия) файлов пакета.
  /// </summary>
  public class PackageFileZipService : IPackageFileZipService
  {
    /// <summary>
    /// Parameterless constructor marked for Unity so the container can create the service.
    /// </summary>
    [InjectionConstructor]
    public PackageFileZipService() 
    { }

    /// <summary>
    /// Сжать файл.
    /// </summary>
    /// <param name="pFile">Файл.</param>
    public void Zip(IPackageFile pFile)
    {
      // Files without content are left unchanged.
      if (!pFile.HasContent)
        return;

      using (System.IO.MemoryStream rs = new System.IO.MemoryStream())
      {
        System.IO.Stream ws = pFile.ContentAsStream;
        ws.Seek(0L, System.IO.SeekOrigin.Begin);

        // Disposing the zip stream writes the central directory into rs, so rs.ToArray must come
        // after this block.
        using (ZipOutputStream zos = new ZipOutputStream(rs))
        {
          // Не закрывать внутренние потоки.
          zos.IsStreamOwner = false;
          // Zip64 is off, so entries must stay within classic zip size limits.
          zos.UseZip64 = UseZip64.Off;
          // The archive always holds a single entry named "file"; UnZip reads only the first
          // entry.
          zos.PutNextEntry(new ZipEntry("file"));

          // Отключение внешнего обратного вызова.
          ws.StreamCopyTo(zos, 1048576, null, null);
        }

        // The compressed archive replaces the file content.
        pFile.ContentAsArray = rs.ToArray();
      }
    }

    /// <summary>
    /// Развернуть файл.
    /// </summary>
    /// <param name="pFile">Файл.</param>
    public void UnZip(IPackageFile pFile)
    {
      if (!pFile.HasContent)
        return;

      // Для библиотеки ZIP важно, чтобы поток допускал возможности записи и чтения с произвольным доступом.
      // Делаем копии контента, т.к. библиотека ZIP может изменять исходный поток контента файла.
      using (System.IO.MemoryStream tempStream = new System.IO.MemoryStream(), decompressedStream = new System.IO.MemoryStream())
      {
        // The source position is preserved across the copy so callers see no change in it.
        long p = pFile.ContentAsStream.Position;
        pFile.ContentAsStream.Seek(0L, System.IO.SeekOrigin.Begin);
        // Копируем контент файла в поток работы с ZIP.
        pFile.ContentAsStream.StreamCopyTo(tempStream);
        pFile.ContentAsStream.Position = p;
        tempStream.Seek(0L, System.IO.SeekOrigin.Begin);
        decompressedStream.Seek(0L, System.IO.SeekOrigin.Begin);

        using (ZipInputStream zis = new ZipInputStream(tempStream))
        {
          //Не закрывать внутренние потоки.
          zis.IsStreamOwner = false;
          // Only the first entry is positioned and copied; any further entries are ignored.
          zis.GetNextEntry();
          zis.StreamCopyTo(decompressedStream, 1048576, null, null);
        }

        // Установка контента файла.
        pFile.ContentAsArray = decompressedStream.ToArray();
      }
    }
  }
}
