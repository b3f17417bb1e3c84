/*
 * Stores one package file either as a byte array or, above Constants.MaxInMemoryFileSize, as a
 * temporary file, never both at once. SetContent picks the storage when a file is built from a
 * stream, and Transform picks it again after each Zip, Unzip, Encrypt or Decrypt, which replace
 * the content in place and return the same object so calls can be chained. ContentAsStream hands
 * out one cached stream, while To opens its own. ReleaseContent drops the stream, the temporary
 * file and the array, and runs before new content is stored.
 */
#region using

using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using TORDALOR.Crypto;
using LANBEREL.Tax.Repository;
using LANBEREL.Tax.Transport.Repository.Properties;
using LANBEREL.Utility.Extensions;

#endregion using

namespace LANBEREL.Tax.Transport.Packages
{
    /// <summary>
    /// Файл транспортного пакета. Содержимое до Constants.MaxInMemoryFileSize хранится в памяти,
    /// большее - во временном файле, который удаляется при Dispose или замене содержимого.
    /// Сжатие, шифрование и обратные операции заменяют содержимое этого же файла.
    /// </summary>
    public class PackageFile : IDisposable
    {
        /// <summary>
        /// Кодировка XML-описаний, которые создаёт From.
        /// </summary>
        private static readonly Encoding XmlEncoding = Encoding.GetEncoding(1251);

        /// <summary>
        /// While the file holds content exactly one of data and tempFile is set; current is the
        /// stream last handed out by ContentAsStream.
        /// </summary>
        private readonly string name;
        private byte[] data;
        private string tempFile;
        private Stream current;

        public PackageFile(string name, byte[] content)
        {
            name.NotNullEmpty("name");
            content.NotNull("content");
            this.name = name;
            // The array is kept, not copied, so later changes by the caller show up in the
            // content.
            data = content;
        }

        /// <summary>
        /// Содержимое копируется с текущей позиции потока до его конца; поток остаётся у вызывающего.
        /// </summary>
        public PackageFile(string name, Stream content)
        {
            name.NotNullEmpty("name");
            content.NotNull("content");
            this.name = name;
            SetContent(content);
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Поток содержимого, установленный в начало. Поток, закрытый вызывающим, при следующем
        /// обращении заменяется новым.
        /// </summary>
        public Stream ContentAsStream
        {
            get
            {
                // All callers share one stream; a caller that disposes it makes CanRead false, and
                // the next access opens a fresh one.
                if (current == null || !current.CanRead)
                {
                    current = OpenContent();
                }
                current.Position = 0;
                return current;
            }
        }

        public byte[] ContentAsArray
        {
            // In memory, the internal array itself is returned, so writing to it changes the
            // content; a temporary file is read anew on every access.
            get { return data ?? File.ReadAllBytes(tempFile); }
        }

        /// <summary>
        /// Возвращает выданный поток содержимого в начало, чтобы файл можно было прочитать ещё раз.
        /// </summary>
        public void Reset()
        {
            if (current != null && current.CanSeek)
            {
                current.Position = 0;
            }
        }

        public static string NewName()
        {
            return Util.NewGuid();
        }

        /// <summary>
        /// Файл с XML-представлением объекта в кодировке windows-1251.
        /// </summary>
        public static PackageFile From<T>(string name, T srcObject) where T : class
        {
            // The serialized stream is copied into the new file and then disposed.
            using (var content = TaxSerializer.Serialize(srcObject, XmlEncoding))
            {
                return new PackageFile(name, content);
            }
        }

        public T To<T>() where T : class
        {
            // A separate stream is opened, so the shared stream's position is not moved.
            using (var content = OpenContent())
            {
                return TaxDeserializer.Deserialize<T>(content);
            }
        }

        /// <summary>
        /// Заменяет содержимое ZIP-архивом с одним элементом под именем файла.
        /// </summary>
        public PackageFile Zip()
        {
            return Transform(() => Resources.Context_ZipPackageFile, (source, target) =>
            {
                using (var zip = new ZipOutputStream(target) { IsStreamOwner = false })
                {
                    // The single entry is named after this file, with Size set to the full source
                    // length.
                    zip.PutNextEntry(new ZipEntry(name) { DateTime = DateTime.Now, Size = source.Length });
                    source.CopyTo(zip);
                    zip.Finish();
                }
            });
        }

        /// <summary>
        /// Заменяет содержимое первым элементом ZIP-архива.
        /// </summary>
        public PackageFile Unzip()
        {
            return Transform(() => Resources.Context_ZipPackageFile, (source, target) =>
            {
                using (var zip = new ZipInputStream(source) { IsStreamOwner = false })
                {
                    ZipEntry entry;
                    // Directory entries before the first file are skipped; only that file's bytes
                    // are copied and later entries are ignored.
                    do
                    {
                        entry = zip.GetNextEntry();
                    } while (entry != null && !entry.IsFile);

                    if (entry == null)
                    {
                        // This throws inside the transform; Transform catches it and raises it
                        // again, so the previous content stays.
                        TaxTransportException.RaiseException(Resources.Context_ZipPackageFile, string.Format(Resources.ErrFileNotFound, name), null);
                    }
                    zip.CopyTo(target);
                }
            });
        }

        /// <summary>
        /// Шифрует содержимое (CMS enveloped data) для всех указанных получателей.
        /// </summary>
        public PackageFile Encrypt(X509Certificate2[] certificates)
        {
            certificates.NotNull("certificates");
            return Transform(() => Resources.Context_WritePackage,
                (source, target) => CMS.Encrypt(new X509Certificate2Collection(certificates), source, target));
        }

        public PackageFile Decrypt(X509Certificate2 certificate)
        {
            certificate.NotNull("certificate");
            return Transform(() => Resources.Context_UnwrapPackageFiles,
                (source, target) => CMS.Decrypt(certificate, source, target));
        }

        public void Dispose()
        {
            ReleaseContent();
        }

        private Stream OpenContent()
        {
            return data != null
                ? (Stream)new MemoryStream(data, false)
                : new FileStream(tempFile, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        /// <summary>
        /// Пишет результат преобразования во временный файл и делает его новым содержимым; ошибка
        /// преобразования оставляет прежнее содержимое.
        /// </summary>
        private PackageFile Transform(Func<string> context, Action<Stream, Stream> transform)
        {
            // The result goes to a new temporary file first, so the old content stays readable as
            // the source while the transform runs.
            string output = Path.GetTempFileName();
            try
            {
                // The using block closes source before ReleaseContent deletes the old temporary
                // file it may be reading.
                using (var source = OpenContent())
                using (var target = new FileStream(output, FileMode.Create, FileAccess.Write))
                {
                    transform(source, target);
                }

                ReleaseContent();
                // Only a result over the limit keeps its temporary file; setting output to null
                // stops the finally block from deleting it, while a smaller result is loaded into
                // memory and its file deleted.
                if (new FileInfo(output).Length > Constants.MaxInMemoryFileSize)
                {
                    tempFile = output;
                    output = null;
                }
                else
                {
                    data = File.ReadAllBytes(output);
                }
            }
            catch (Exception e)
            {
                // RaiseException always throws, so on error this method does not return.
                TaxTransportException.RaiseException(context(), e.Message, e);
            }
            finally
            {
                if (output != null)
                {
                    File.Delete(output);
                }
            }
            return this;
        }

        private void SetContent(Stream source)
        {
            var buffer = new MemoryStream();
            // Reads go in 81920-byte chunks. Example: with a limit of 100000 bytes, the first
            // chunk stays in memory; the second would bring the total to 163840, so the buffer,
            // that chunk and the rest of the stream go to a temporary file.
            var chunk = new byte[81920];
            int read;
            while ((read = source.Read(chunk, 0, chunk.Length)) > 0)
            {
                // Content of exactly the limit stays in memory, and an empty stream gives an empty
                // array.
                if (buffer.Length + read > Constants.MaxInMemoryFileSize)
                {
                    // Большое содержимое целиком уходит во временный файл.
                    tempFile = Path.GetTempFileName();
                    using (var file = new FileStream(tempFile, FileMode.Create, FileAccess.Write))
                    {
                        buffer.WriteTo(file);
                        file.Write(chunk, 0, read);
                        source.CopyTo(file);
                    }
                    return;
                }
                buffer.Write(chunk, 0, read);
            }
            data = buffer.ToArray();
        }

        private void ReleaseContent()
        {
            if (current != null)
            {
                // The handed-out stream is disposed before the temporary file it may have open is
                // deleted.
                current.Dispose();
                current = null;
            }
            if (tempFile != null)
            {
                File.Delete(tempFile);
                tempFile = null;
            }
            // Clearing data as well leaves the file with no content until new content is stored.
            data = null;
        }
    }
}
