/*
 * Collects named files in memory and writes them as entries of one zip archive, either into a
 * caller's stream or into a temporary stream returned rewound to its start. The constructor fixes
 * the transaction type and gives every new package its own exchange identifier.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Pfr.Transport.Packaging
{
    /// <summary>
    /// Пакет ЭДО: документ, его опись и сертификат подписанта, каждый файл под своим именем
    /// </summary>
    public class EDOPackage : IPackage
    {
        public EDOPackage(TransactionType transactionType)
        {
            TransactionType = transactionType;
            Files = new List<EDOPackageFile>();
            // The identifier comes from a fresh GUID formatted by ToPFRString, so two packages
            // never share one unless a caller overwrites this settable property.
            ExchangeID = System.Guid.NewGuid().ToPFRString();
        }

        public string ExchangeID { get; set; }

        public TransactionType TransactionType { get; private set; }

        public List<EDOPackageFile> Files { get; private set; }

        public IEnumerable<IPackageFile> PackageFiles
        {
            get { return Files.Cast<IPackageFile>(); }
        }

        public Stream GetStream()
        {
            var stream = StreamLocator.GetTempStream();
            SaveZip(stream);
            // SaveZip leaves the position at the end of the written data, so it is rewound here so
            // that a reader starts at the first entry.
            stream.Position = 0;
            return stream;
        }

        public void SaveZip(Stream stream)
        {
            using (var zipStream = new ZipOutputStream(stream))
            {
                // Zip64 extensions are switched off, so the archive keeps the classic zip header
                // format.
                zipStream.UseZip64 = UseZip64.Off;
                // With IsStreamOwner false, disposing the zip writer finishes the archive but
                // leaves the caller's stream open, which GetStream relies on to rewind and return
                // it.
                zipStream.IsStreamOwner = false;
                foreach (var file in Files)
                {
                    // Entries are written in list order under each file's Name; names are not
                    // checked for duplicates, and an empty list yields an archive with no entries.
                    zipStream.PutNextEntry(new ZipEntry(file.Name));
                    zipStream.Write(file.Content, 0, file.Content.Length);
                }
            }
        }
    }
}
