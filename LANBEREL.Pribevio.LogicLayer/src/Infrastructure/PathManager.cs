/*
 * Static helpers for naming and classifying exchange files. They build unique temp names from a
 * GUID plus an extension suffix and compose fixed-pattern report names. They also map store item
 * types, transaction types and file extensions to file extensions and document types. Extensions
 * are held as FileExtension values whose descriptions carry the literal suffixes, so ToDescription
 * and FromDescription convert both ways. Unsupported combinations throw instead of returning a
 * default.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pribevio.LogicLayer.Infrastructure
{
    internal static class PathManager
    {
        /// <summary>
        /// The "N" GUID format yields 32 hex digits with no dashes or braces.
        /// </summary>
        private const string GuidFormat = "N";
        private const string Dash = "-";
        /// <summary>
        /// Pads one-digit periods in GetFormattedPribevio4FileName.
        /// </summary>
        private const string Zero = "0";
        private const string Underline = "_";
        private const string ConnectionPrefix = "Con-";        

        public static string GenerateTempFilePath(FileExtension ext)
        {
            // Only a path is produced and no file is created; the GUID part keeps it unique.
            return Path.Combine(Path.GetTempPath(), GenerateFileName(ext));
        }

        public static string GenerateFileName(FileExtension fileExtension)
        {
            return GenerateGUID() + fileExtension.ToDescription();
        }

        public static string GenerateGUID()
        {
            return Guid.NewGuid().ToString(GuidFormat).ToLower();
        }

        public static FileExtension GetFileExtensionByStoreItemType(StoreItemType code, TransactionDirection direction)
        {
            // Only LinkedPackage, PackagesDirectory and OutDirectory are mapped. Any other type
            // leaves the switch and reaches the NotSupportedException.
            switch (code)
            {
                case StoreItemType.LinkedPackage:
                    return FileExtension.Packet;
                case StoreItemType.PackagesDirectory:
                    return FileExtension.PacketList;
                case StoreItemType.OutDirectory:
                {
                    // For OutDirectory the direction decides: In gives Information and Out gives
                    // Ef4.
                    switch (direction)
                    {
                        case TransactionDirection.In:
                            return FileExtension.Information;
                        case TransactionDirection.Out:
                            return FileExtension.Ef4;
                    }
                }
                    // Reached only by OutDirectory with a direction other than In or Out, which
                    // then falls through to the exception.
                    break;
            }
            throw new NotSupportedException(string.Format("Incorrect use of FolderToFileExtension method for StoreItemType = {0}", code));
        }

        public static Stream GetTempStream()
        {
            // The caller owns the returned stream and is responsible for disposing it.
            return new MemoryStream();
        }

        /// <summary>
        /// Example: regNumber "1234567890", year "2016", period "3" gives "1234567890_2016_03"
        /// followed by the Pribevio4 extension description.
        /// </summary>
        public static string GetFormattedPribevio4FileName(string regNumber, string year, string period)
        {
            var sb = new StringBuilder(regNumber);
            sb.Append(Underline);
            sb.Append(year);
            sb.Append(Underline);
            // Only a one-character period gets a leading zero; longer or empty periods are
            // appended unchanged, and a null period throws at the Length check.
            if (period.Length == 1)
            {
                sb.Append(Zero);
            }
            sb.Append(period);
            sb.Append(FileExtension.Ef4.ToDescription());
            return sb.ToString();
        }

        public static string GetFormattedRegistryInfoFileName(string baseFileName)
        {
            // Any directory part and the old extension are dropped; for example "dir/report.xml"
            // becomes "report" followed by the RegistryInfo suffix.
            return Path.GetFileNameWithoutExtension(baseFileName) +
                   FileExtension.RegistryInfo.ToDescription();
        }

        public static string GetPackageExtensionForTransaction(ITransaction trans)
        {
            // A package name without an extension maps to FileExtension.Zero, and that value's
            // description is returned.
            return PathManager.GetFileExtension(trans.PackageName).ToDescription();
        }

        public static DocumentType GetDocTypeByFileExtension(string fileName, TransactionType transactionTypeResult)
        {
            var fileExt = GetFileExtension(fileName);

            // Electronic files are always Information. The two description extensions depend on
            // the transaction type, and Bank has no case here, so it throws. Any other extension,
            // including Zero for names without one, throws too.
            switch (fileExt)
            {                
                case FileExtension.Electronic:
                    return DocumentType.Information;                
                case FileExtension.DescriptionOpisX:
                case FileExtension.DescriptionOpisAck:
                    switch (transactionTypeResult)
                    {
                        case TransactionType.FirstEmployer:
                            return DocumentType.FirstEmployerDeclaration;
                        case TransactionType.Buh:
                            return DocumentType.DescriptionOpis;
                        case TransactionType.EmploymentInfo:
                            return DocumentType.EmploymentInfo;
                        case TransactionType.EmploymentInfoResponse:
                            return DocumentType.EmploymentInfoResponse;
                        default:
                            throw new ArgumentOutOfRangeException("transactionTypeResult");
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns Zero when the name has no extension; otherwise it returns the value whose
        /// description matches the extension, ignoring case.
        /// </summary>
        private static FileExtension GetFileExtension(string fileName)
        {
            var extension = FileExtension.Zero;

            if (Path.HasExtension(fileName))
            {
                extension = Path.GetExtension(fileName).FromDescription<FileExtension>(StringComparison.CurrentCultureIgnoreCase);
            }

            return extension;
        }

        public static DocumentType GetMainDocumentType(ITransaction tran)
        {
            // Each supported transaction type maps to its main document type. Other types throw
            // with the parameter name "tran.Type".
            switch (tran.Type)
            {
                case TransactionType.FirstEmployer:
                    return DocumentType.FirstEmployerDeclaration;
                case TransactionType.Bank:
                    return DocumentType.InformationBank;
                case TransactionType.Buh:
                    return DocumentType.DescriptionOpis;
                case TransactionType.EmploymentInfo:
                    return DocumentType.EmploymentInfo;
                case TransactionType.EmploymentInfoResponse:
                    return DocumentType.EmploymentInfoResponse;
                default:
                    throw new ArgumentOutOfRangeException("tran.Type");
            }
        }
    }
}
