/*
 * Reads and writes transport packages as zip archives using SharpZipLib, and builds their file
 * names. Read fills an IPackage from a stream. Unwrap then decrypts and unzips its documents in
 * place. Validate checks that every name the description lists is present. Unwrap and Validate
 * both parse the description file into an IPackageDescription through the file facade. Write
 * streams the package's files back out as one zip entry each.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.Edo.Repository.Package;

namespace LANBEREL.Edo.Repository.Services
{
    /// <summary>
    /// A transport package is a zip archive: one entry per package file, the description among
    /// them. Unwrap decrypts and unzips the files the description marks so.
    /// </summary>
    public class PackageService : IPackageService<IPackageValidationResult>
    {
        private readonly IPackageFileFacadeService _fileFacade;

        public PackageService(IPackageFileFacadeService fileFacade)
        {
            _fileFacade = fileFacade;
        }

        public string CreatePackageFileName(IPackageDescription description, int docTypeCode)
        {
            // A null sender or recipient leaves an empty segment. The document type is padded to
            // two digits, so 5 gives "05" and 123 stays "123".
            return string.Format("EDI_{0}_{1}_{2:00}_{3}.zip",
                description.Sender?.Identifier, description.Recipient?.Identifier, docTypeCode, description.ExchangeGuid);
        }

        public string CreatePackageFromPostServerFileName(IPackageDescription description, int documentTypeCode, string postServerID)
        {
            return string.Format("EDI_{0}_{1}_{2:00}_{3}_{4}.zip",
                description.Sender?.Identifier, description.Recipient?.Identifier, documentTypeCode, description.ExchangeGuid, postServerID);
        }

        public void Unwrap(IPackage package, X509Certificate2 cert)
        {
            var description = _fileFacade.To<IPackageDescription>(package.GetDescriptionFile());
            // A null Documents list is treated as empty.
            foreach (var document in (description.Documents ?? Enumerable.Empty<IPackageDocumentInfo>()))
            {
                // A document with no File, or whose file is absent from the package, is skipped.
                var file = document.File == null ? null : package.GetFile(document.File.Name);
                if (file == null)
                    continue;
                // Decrypt runs before UnZip, which undoes zip-then-encrypt packing in reverse
                // order.
                if (document.IsCrypted)
                    _fileFacade.Decrypt(file, cert);
                if (document.IsZipped)
                    _fileFacade.UnZip(file);
            }
        }

        public void Read(IPackage package, Stream inStream)
        {
            // With IsStreamOwner false, the caller's stream stays open after the zip reader is
            // disposed.
            using (var zip = new ZipInputStream(inStream) { IsStreamOwner = false })
            {
                ZipEntry entry;
                while ((entry = zip.GetNextEntry()) != null)
                {
                    // Directory entries carry no data and are skipped.
                    if (!entry.IsFile)
                        continue;
                    var content = new MemoryStream();
                    zip.CopyTo(content);
                    // The copy is rewound so later readers of the file start at its first byte.
                    content.Position = 0;
                    package.AddFile(new StreamedPackageFile(entry.Name, content));
                }
            }
        }

        public void Write(IPackage package, Stream outStream)
        {
            using (var zip = new ZipOutputStream(outStream) { IsStreamOwner = false })
            {
                foreach (var file in package)
                {
                    zip.PutNextEntry(new ZipEntry(file.Name));
                    // A file with no content is written as an empty entry.
                    var data = file.ContentAsArray ?? new byte[0];
                    zip.Write(data, 0, data.Length);
                    zip.CloseEntry();
                }
                // Finish writes the archive's central directory, and the output stream stays open
                // for the caller.
                zip.Finish();
            }
        }

        /// <summary>
        /// A package is correct when it has its description and every file the description names.
        /// </summary>
        public IPackageValidationResult Validate(IPackage package)
        {
            var result = new PackageValidationResult();
            var descriptionFile = package.GetDescriptionFile();
            if (descriptionFile == null)
            {
                result.Errors.Add(new PackageValidationError("В пакете нет файла описания"));
                // Without a description nothing else can be checked, so the result holds this
                // single error.
                return result;
            }
            var description = _fileFacade.To<IPackageDescription>(descriptionFile);
            // Signature file names are checked along with document files. Empty names are skipped,
            // and a missing name listed twice is reported twice.
            var names = (description.Documents ?? Enumerable.Empty<IPackageDocumentInfo>())
                .Where(d => d.File != null)
                .Select(d => d.File.Name)
                .Concat((description.Documents ?? Enumerable.Empty<IPackageDocumentInfo>()).SelectMany(d => d.Signatures ?? Enumerable.Empty<IPackageSignatureInfo>()).Select(s => s.Name));
            foreach (var name in names.Where(n => !string.IsNullOrEmpty(n)))
            {
                if (package.GetFile(name) == null)
                    result.Errors.Add(new PackageValidationError(string.Format("В пакете нет файла {0}", name)));
            }
            return result;
        }
    }
}
