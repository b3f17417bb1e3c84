using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.Pfr.Repository.Enums;
using System.Diagnostics.CodeAnalysis;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.Repository.Helpers
{
    /// <summary>
    /// Вспомогательный класс для работы с типами документов и полезной нагрузки.
    /// </summary>
    public static class DocumentTypeClass
    {
        /// <summary>
        /// Типы документов, не являющиеся основными для передачи.
        /// </summary>
        public static readonly IEnumerable<DocumentType> SecondaryDocTypes = new[]
        {
            DocumentType.Unknown,
            DocumentType.Description,
            DocumentType.ProtocolAttachment,
            DocumentType.DeclarationDescription,
            DocumentType.ErrorPackageDescription,
            DocumentType.RequestDescription,
            DocumentType.ResponseAttachment,
            DocumentType.LetterDescription,
            DocumentType.LetterTransportInfo,
            DocumentType.LetterAttachment,
            DocumentType.AbonentInformationAttachment,
            DocumentType.PackageDescription,
        };

        /// <summary>
        /// Типы документов, в которых передают реестры работнику ПФР.
        /// </summary>
        public static DocumentType[] AbonentInformationTypes
        {
            get
            {
                // A new array is returned on each access, so callers cannot alter the shared set.
                // The cost is an allocation per call, including each GetDocumentTypeContent call.
                return new[]
                {
                    DocumentType.PackageADV, DocumentType.PackageIS, DocumentType.PackageDSV,
                    DocumentType.ReestrDSV, DocumentType.PackageZPF, DocumentType.PackageZVUK,
                    DocumentType.PackageRSV
                };
            }
        }

        /// <summary>
        /// Получает тип контента документа по его типу.
        /// </summary>
        /// <param name="documentType">Тип документа</param>
        /// <param name="fileName">Имя файла</param>
        /// <returns>Тип контента документа</returns>
        public static ContentType GetDocumentTypeContent(DocumentType documentType, string fileName)
        {
            // These package and registry types are checked before the switch, so they always map
            // to Xml.
            if (AbonentInformationTypes.Contains(documentType))
                return ContentType.Xml;

            switch (documentType)
            {
                // Attachments of this kind carry arbitrary payloads, so no text content type is
                // assumed.
                case DocumentType.AbonentInformationAttachment:
                    return ContentType.Unknown;

                case DocumentType.Letter:
                    return ContentType.Plain1251;

                case DocumentType.LetterAttachment:
                    // The extension test is case-insensitive via ToLower. For example, "A.XML"
                    // gives Xml, while "a.xml.zip" or a null name gives Unknown.
                    if (string.IsNullOrEmpty(fileName) || !fileName.ToLower().EndsWith(".xml"))
                        return ContentType.Unknown;
                    return ContentType.Xml;

                case DocumentType.Request:
                    return ContentType.Xml;

                default:
                    // Any type not listed above, including most other secondary types, throws
                    // rather than guessing a content kind.
                    throw new NotImplementedException("GetDocumentTypeContent not implemented for documentType " + documentType);
            }
        }

        /// <summary>
        /// Получает кодировку для заданного типа кодировки.
        /// <remarks>Используется при подготовке документов для передачи в ПФР.</remarks>
        /// </summary>
        /// <param name="contentType">Тип документа.</param>
        /// <returns>Кодировка соответствующая типу документа.</returns>
        public static Encoding GetContentEncoding(ContentType contentType)
        {
            switch (contentType)
            {
                case ContentType.Plain1251:
                    // Code page 1251 must be available to Encoding.GetEncoding on the running
                    // framework, otherwise this call throws.
                    return Encoding.GetEncoding(1251);
                case ContentType.Plain866:
                    return Encoding.GetEncoding(866);
                case ContentType.Xml:
                    return LANBEREL.Utility.Common.Encodings.Windows1251;
                case ContentType.Unknown:
                    // Unknown content falls back to UTF-8 rather than null, so callers always get
                    // an encoding for it.
                    return Encoding.UTF8;
                default:
                    // Html and any other value yield null, so callers must check the result before
                    // encoding.
                    return null;
            }
        }

        /// <summary>
        /// Получает MIME заголовок типа данных для типа содержимого.
        /// </summary>
        /// <param name="contentType">Тип содержимого.</param>
        /// <returns>MIME заголовок.</returns>
        public static string GetMIMEContentType(ContentType contentType)
        {
            switch (contentType)
            {
                // Only text kinds have a MIME type. Unknown and any other value return null.
                case ContentType.Html:
                    return "text/html";
                case ContentType.Xml:
                    return "text/xml";
                case ContentType.Plain1251:
                case ContentType.Plain866:
                    return "text/plain";
            }

            return null;
        }

        /// <summary>
        /// Получает тип содержимого по расширению файла.
        /// </summary>
        /// <param name="fileName">Имя файла с расширением.</param>
        /// <returns>Тип содержимого.</returns>
        public static ContentType GetContentTypeByFileExtention(string fileName)
        {
            // Null or empty names are Unknown, so Path.GetExtension is never called on null.
            if (fileName.IsNullEmpty())
                return ContentType.Unknown;

            // The match is case-insensitive and uses only the last extension. For example,
            // "report.TXT" gives Plain1251, "a.tar.gz" gives ".gz", which is Unknown.
            switch (Path.GetExtension(fileName).ToLower())
            {
                case ".htm":
                case ".html":
                    return ContentType.Html;

                case ".xml":
                    return ContentType.Xml;

                case ".txt":
                    return ContentType.Plain1251;

                default:
                    return ContentType.Unknown;
            }
        }

        /// <summary>
        /// Устанавливает тип обмена <see cref="ExchangeType"/> в зависимости от типа документов пакета.
        /// </summary>
        /// <param name="forDocs">Входной пакет.</param>
        public static ExchangeType GetExchangeType(IEnumerable<PFRDocumentType> forDocs)
        {
            // Если все документы пакета относятся к электронному документообороту, записать тип пакета как "ЭДО"
            if (forDocs.All(d => d == PFRDocumentType.SZV_TD ||
                                 d == PFRDocumentType.ConnectStatement ||
                                 d == PFRDocumentType.DisconnectStatement ||
                                 d == PFRDocumentType.AuthorityNotification ||
                                 d == PFRDocumentType.CancelAuthorityNotification
                ))
            {
                // A package with any non-EDO document, even one mixed with EDO documents, falls
                // through to the later checks.
                return ExchangeType.EDO;
            }

            // All() returns true for an empty sequence, so an empty input matches the EDO check
            // above first and never reaches this or later checks. The order of these checks
            // therefore decides the result for empty input.
            if (forDocs.All(d => d == PFRDocumentType.PreRetirementRequest))
            {
                return ExchangeType.PreRetirementRequest;
            }

            // Если тип всех документов письмо СИО, записать тип пакета письмо СИО
            if (forDocs.All(d => d == PFRDocumentType.Letter ||
                                 d == PFRDocumentType.SIoZP ||
                                 d == PFRDocumentType.SIoVMR ||
                                 d == PFRDocumentType.SIoRUN))
            {
                // A letter mixed with any other document type is not classified as Letter and ends
                // up as Information.
                return ExchangeType.Letter;
            }

            // В остальных случаях считать, что тип пакета входящая информация от страхователей и других ОРУ
            return ExchangeType.Information;
        }
    }
}
