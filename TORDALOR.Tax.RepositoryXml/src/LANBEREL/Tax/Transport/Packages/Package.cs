/*
 * Holds a transport package's files in a list and moves them between a ZIP stream and PackageFile
 * objects. Read fills the list from an archive, Unwrap then decrypts and unzips the files that
 * packageDescription.xml marks, and Write puts every file back into an archive in list order.
 * ValidateContent and the description getters deserialize the description file again on each call
 * and look files up by name, ignoring case. Read and Dispose both dispose the held files through
 * ClearFiles, and Clone shares the same file objects, so two packages can own them jointly.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Tax.Transport.Repository.Properties;
using LANBEREL.Utility.Extensions;

#endregion using

namespace LANBEREL.Tax.Transport.Packages
{
    /// <summary>
    /// Транспортный пакет: ZIP-контейнер из файлов, среди которых описание пакета
    /// packageDescription.xml (PackageXml). Имена файлов сравниваются без учёта регистра.
    /// </summary>
    public class Package : IPackage
    {
        /// <summary>
        /// Order is insertion order, which is also the entry order Write produces; AddFile keeps
        /// names unique, but Read adds entries just as the archive lists them.
        /// </summary>
        private readonly List<PackageFile> files = new List<PackageFile>();

        /// <summary>
        /// Искажения, которые нужно внести в пакет при отправке.
        /// </summary>
        public DistortMode DistortMode { get; set; }

        /// <summary>
        /// Ограничения контейнера для CheckPackageRestrictions; 0 - без ограничения.
        /// </summary>
        public int MaxFilesCount { get; set; }

        /// <summary>
        /// Largest uncompressed size of one entry, taken from the archive directory; 0 disables
        /// this check.
        /// </summary>
        public long MaxFileSize { get; set; }

        /// <summary>
        /// Largest length of the whole ZIP stream in bytes; 0 disables this check.
        /// </summary>
        public long MaxContainerSize { get; set; }

        public int FilesCount
        {
            get { return files.Count; }
        }

        public PackageFile this[string name]
        {
            get
            {
                // RaiseException always throws, so unlike GetFile this indexer never returns null.
                var file = GetFile(name);
                if (file == null)
                {
                    TaxTransportException.RaiseException(Resources.Context_SearchDescription, string.Format(Resources.ErrFileNotFoundInPacket, name, PackageFileNames.DescriptionFileName), null);
                }
                return file;
            }
        }

        /// <summary>
        /// Имя контейнера: отправитель, получатель, идентификатор документооборота, коды типа
        /// документооборота, транзакции и документа.
        /// </summary>
        public static string NewPackageName(PackageXml packageXml, int documentTypeCode)
        {
            packageXml.NotNull("packageXml");
            return string.Format(Constants.PackageFileNamePattern, packageXml.Sender.ID, packageXml.Recipient.ID, packageXml.ExсhangeGuid,
                packageXml.ExchangeTypeCode, packageXml.TransactionCode, documentTypeCode);
        }

        /// <summary>
        /// Служебный файл пакета (описание) по имени без расширения.
        /// </summary>
        public static bool IsSpecialFile(string fileNameWithoutExtension)
        {
            var names = new[]
            {
                PackageFileNames.DescriptionFileName, PackageFileNames.TaxDescriptionFileName, PackageFileNames.LetterDescriptionFileName,
                PackageFileNames.IonQueryDescriptionFileName, PackageFileNames.ErrorDescriptionFileName, PackageFileNames.Ndfl2DescriptionFileName,
                PackageFileNames.StatementDescriptionFileName, PackageFileNames.DocumentDescriptionFileName,
                PackageFileNames.BankToGniNoteDescriptionFileName, PackageFileNames.ProvCertDocDescriptionFileName,
                PackageFileNames.InfSoobDescriptionFileName
            };
            // Extensions are dropped from the known names before comparing, so "tr_dekl" matches
            // TR_DEKL.xml, but "TR_DEKL.xml" passed with its extension matches nothing;
            // packageDescription also counts as special.
            return names.Any(n => string.Equals(Path.GetFileNameWithoutExtension(n), fileNameWithoutExtension, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Файл с тем же именем заменяется.
        /// </summary>
        public void AddFile(PackageFile file)
        {
            file.NotNull("file");
            // The lookup ignores case, so adding "Data.BIN" replaces "data.bin"; the new file goes
            // to the end of the list, and the replaced one is removed without being disposed.
            var same = GetFile(file.Name);
            if (same != null)
            {
                files.Remove(same);
            }
            files.Add(file);
        }

        public bool RemoveFile(PackageFile file)
        {
            // Removal is by reference, not by name, and the removed file is not disposed.
            return files.Remove(file);
        }

        public PackageFile GetFile(string name)
        {
            return files.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Новый пакет с теми же файлами.
        /// </summary>
        public IPackage Clone()
        {
            // Limits and flags are copied as values, but the new list holds the same PackageFile
            // objects, so transforming a file changes it in both packages, and disposing either
            // package disposes the shared files.
            var result = new Package { DistortMode = DistortMode, MaxFilesCount = MaxFilesCount, MaxFileSize = MaxFileSize, MaxContainerSize = MaxContainerSize };
            result.files.AddRange(files);
            return result;
        }

        public PackageFile GetDescriptionFile()
        {
            // Unlike the other description getters, a missing packageDescription.xml is an error
            // rather than null.
            var file = GetFile(PackageFileNames.DescriptionFileName);
            if (file == null)
            {
                TaxTransportException.RaiseException(Resources.Context_SearchDescription, Resources.ErrPackageDescriptionNotFound, null);
            }
            return file;
        }

        public PackageFile GetTaxDescriptionFile()
        {
            // Null when no document has this original file name, when that document has no file,
            // or when the named file is absent from the package.
            return GetDescribedFile(PackageFileNames.TaxDescriptionFileName);
        }

        public PackageFile GetLetterDescriptionFile()
        {
            return GetDescribedFile(PackageFileNames.LetterDescriptionFileName);
        }

        public PackageFile GetIonQueryDescriptionFile()
        {
            return GetDescribedFile(PackageFileNames.IonQueryDescriptionFileName);
        }

        public PackageFile GetErrorDescriptionFile()
        {
            return GetDescribedFile(PackageFileNames.ErrorDescriptionFileName);
        }

        public PackageFile GetNdfl2Description()
        {
            return GetDescribedFile(PackageFileNames.Ndfl2DescriptionFileName);
        }

        /// <summary>
        /// Читает описание пакета и проверяет, что каждый описанный файл и подпись есть в пакете и
        /// что других файлов, кроме описания, в пакете нет.
        /// </summary>
        public PackageXml ValidateContent()
        {
            var description = GetDescriptionFile();
            PackageXml packageXml = null;
            try
            {
                // RaiseException throws, so past this block packageXml is always set.
                packageXml = description.To<PackageXml>();
            }
            catch (Exception e)
            {
                TaxTransportException.RaiseException(Resources.Context_ValidatePackage, Resources.ErrCantReadPackageDescription, e);
            }

            // Names can repeat, for example a signature listed by two documents; repeats are
            // removed, ignoring case, only for the count check.
            var names = new List<string>();
            foreach (var document in packageXml.Documents)
            {
                if (document.File != null && !document.File.Name.IsNullEmpty())
                {
                    names.Add(document.File.Name);
                }
                names.AddRange(document.Signatures.Select(s => s.Name));
            }

            foreach (var name in names)
            {
                if (GetFile(name) == null)
                {
                    TaxTransportException.RaiseException(Resources.Context_ValidatePackage, string.Format(Resources.ErrFileNotFoundInPacket, name, PackageFileNames.DescriptionFileName), null);
                }
            }

            // The +1 is packageDescription.xml, which no document lists. Example: two documents,
            // each with one file and one signature, give four distinct names, so exactly five
            // files must be present; any other count is rejected.
            if (names.Distinct(StringComparer.OrdinalIgnoreCase).Count() + 1 != files.Count)
            {
                TaxTransportException.RaiseException(Resources.Context_ValidatePackage, Resources.ErrDescriptionFilesCountMismatch, null);
            }
            return packageXml;
        }

        public void Read(Stream inStream)
        {
            inStream.NotNull("inStream");
            // Existing files are disposed first, so after a failed read the package holds only the
            // entries read before the error.
            ClearFiles();
            try
            {
                // IsStreamOwner false leaves inStream open after the ZIP reader is disposed.
                using (var zip = new ZipInputStream(inStream) { IsStreamOwner = false })
                {
                    ZipEntry entry;
                    while ((entry = zip.GetNextEntry()) != null)
                    {
                        // Directory entries are skipped; the PackageFile constructor copies the
                        // current entry's bytes before GetNextEntry moves on.
                        if (entry.IsFile)
                        {
                            files.Add(new PackageFile(entry.Name, zip));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TaxTransportException.RaiseException(Resources.Context_ReadPackage, e.Message, e);
            }
        }

        public void ReadUnwrapped(Stream inStream, X509Certificate2 cert)
        {
            Read(inStream);
            // Unwrap needs packageDescription.xml among the files just read, or it throws.
            Unwrap(cert);
        }

        /// <summary>
        /// Расшифровывает и распаковывает файлы так, как указано в описании пакета; само описание
        /// не меняется.
        /// </summary>
        public void Unwrap(X509Certificate2 cert)
        {
            cert.NotNull("cert");
            var packageXml = GetDescriptionFile().To<PackageXml>();
            try
            {
                // Documents without a file name are skipped; the indexer throws when a described
                // file is missing.
                foreach (var document in packageXml.Documents.Where(d => d.File != null && !d.File.Name.IsNullEmpty()))
                {
                    var file = this[document.File.Name];
                    // Decryption runs before unzipping, so content flagged both ways must be an
                    // encrypted archive; files handled before an error stay transformed.
                    if (document.IsCrypted)
                    {
                        file.Decrypt(cert);
                    }
                    if (document.IsZipped)
                    {
                        file.Unzip();
                    }
                }
            }
            catch (Exception e)
            {
                TaxTransportException.RaiseException(Resources.Context_UnwrapPackageFiles, e.Message, e);
            }
        }

        public void Write(Stream outStream)
        {
            outStream.NotNull("outStream");
            try
            {
                using (var zip = new ZipOutputStream(outStream) { IsStreamOwner = false })
                {
                    foreach (var file in files)
                    {
                        var content = file.ContentAsStream;
                        // ContentAsStream is positioned at 0, so Length is the full entry size.
                        zip.PutNextEntry(new ZipEntry(file.Name) { DateTime = DateTime.Now, Size = content.Length });
                        content.CopyTo(zip);
                        // Returns the file's stream to its start so the content can be read again
                        // after writing.
                        file.Reset();
                    }
                    // Finish writes the central directory; outStream stays open because the writer
                    // does not own it.
                    zip.Finish();
                }
            }
            catch (Exception e)
            {
                TaxTransportException.RaiseException(Resources.Context_WritePackage, e.Message, e);
            }
        }

        public void Reset()
        {
            foreach (var file in files)
            {
                file.Reset();
            }
        }

        public DistortMode GetDistortMode()
        {
            return DistortMode;
        }

        /// <summary>
        /// Проверяет размер контейнера, число файлов и размер каждого файла по заданным ограничениям.
        /// </summary>
        public void CheckPackageRestrictions(Stream zip)
        {
            zip.NotNull("zip");
            // The check uses the stream's whole length, not the part after Position.
            if (MaxContainerSize > 0 && zip.Length > MaxContainerSize)
            {
                TaxTransportException.RaiseException(Resources.Context_ValidatePackage, Resources.ErrMaxContainerSizeExceeded, null);
            }

            // Position is restored only when every check passes; a limit error leaves it wherever
            // ZipFile left it.
            var position = zip.Position;
            using (var zipFile = new ZipFile(zip) { IsStreamOwner = false })
            {
                // ZipFile reads the archive directory, so the stream must be seekable. Example:
                // with MaxFilesCount 3, four file entries fail, but three files plus a folder
                // pass.
                var entries = zipFile.Cast<ZipEntry>().Where(e => e.IsFile).ToList();
                if (MaxFilesCount > 0 && entries.Count > MaxFilesCount)
                {
                    TaxTransportException.RaiseException(Resources.Context_ValidatePackage, Resources.ErrFilesCountInContainerExceeded, null);
                }
                // Only the first oversized entry is reported, with its size and the limit.
                var large = entries.FirstOrDefault(e => MaxFileSize > 0 && e.Size > MaxFileSize);
                if (large != null)
                {
                    TaxTransportException.RaiseException(Resources.Context_ValidatePackage, string.Format(Resources.ErrFileSizeInContainerExceeded, large.Size, MaxFileSize), null);
                }
            }
            zip.Position = position;
        }

        public IEnumerator<PackageFile> GetEnumerator()
        {
            return files.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            // The list is left empty, so the package can be filled again by Read or AddFile.
            ClearFiles();
        }

        private PackageFile GetDescribedFile(string originalFileName)
        {
            // Documents are matched by original file name, and the package file is then found by
            // the document's own file name.
            var packageXml = GetDescriptionFile().To<PackageXml>();
            var document = packageXml.Documents.FirstOrDefault(d =>
                string.Equals(d.OriginalFileName, originalFileName, StringComparison.OrdinalIgnoreCase));
            return document == null || document.File == null ? null : GetFile(document.File.Name);
        }

        private void ClearFiles()
        {
            foreach (var file in files)
            {
                file.Dispose();
            }
            files.Clear();
        }
    }
}
