/*
 * Maps package document types and file extensions to a ContentType, and a ContentType to a text
 * encoding and a MIME string. GetDocumentTypeContent decides most types directly and defers to the
 * file extension only for letter attachments. The ContentType it returns is the input
 * GetContentEncoding and GetMIMEContentType accept. The two extension methods at the end classify
 * document types: one says which types keep their original file name, the other which count as
 * special.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.Repository.Utility
{
    public static class DocumentTypeClass
    {
        /// <summary>
        /// Возвращает кодировку файла в зависимости от типа документа в пакете
        /// </summary>
        /// <param name="documentType">Тип документа в пакете<see cref="DocumentType"/> </param>
        public static ContentType GetDocumentTypeContent(DocumentType documentType, string fileName = "")
        {
            // Types not listed in any case reach the default and throw NotImplementedException, so
            // each new DocumentType value fails here until it gets a case.
            switch (documentType)
            {
                case DocumentType.Letter:
                case DocumentType.Mailing:
                    return ContentType.Plain1251;
                // Attachments are typed by file name; with the default empty name the result is
                // Unknown.
                case DocumentType.LetterAttachment:
                    return GetContentTypeByFileExtention(fileName);
                // These three notification types get Unknown rather than Xml.
                case DocumentType.ReportAcceptedNotification:
                case DocumentType.ReportFormatMismatchNotification:
                case DocumentType.ReportSpecifyNotification:
                    return ContentType.Unknown;
                case DocumentType.LetterDescription:
                case DocumentType.OperatorConfirm:
                case DocumentType.ReceiveNotification:
                case DocumentType.Report:
                case DocumentType.AccountantReport:
                case DocumentType.ReportDecription:
                case DocumentType.ErrorDescription:
                case DocumentType.ErrorPackageDescription:
                case DocumentType.RegistrationInfo:
                case DocumentType.Template:
                case DocumentType.TemplateMailingDescription:
                case DocumentType.ReportRejectedNotification:
                case DocumentType.RejectedNotification:
                    return ContentType.Xml;
                default:
                    throw new NotImplementedException(
                        "GetDocumentTypeContent not implemented for documentType " + documentType);
            }
        }

        public static ContentType GetContentTypeByFileExtention(string fileName)
        {
            // A null or empty name gives Unknown before Path.GetExtension is reached.
            if(fileName.IsNullEmpty())
            {
                return ContentType.Unknown;
            }
            // The extension after the last dot is compared in lower case, so "Report.PDF" gives
            // Pdf. "scan.tif", "data.tar.gz" (extension ".gz") and names without a dot all fall to
            // Unknown.
            switch (Path.GetExtension(fileName).ToLower())
            {
                case ".htm":
                case ".html":
                    return ContentType.Html;
                case ".xml":
                    return ContentType.Xml;
                case ".pdf":
                    return ContentType.Pdf;
                case ".rtf":
                    return ContentType.Rtf;
                case ".tiff":
                    return ContentType.Tiff;
                case ".jpg":
                case ".jpeg":
                    return ContentType.Jpeg;
                case ".doc":
                    return ContentType.MsWord;
                case ".xls":
                    return ContentType.MsExcel;
                case ".odt":
                    return ContentType.OdfText;
                case ".ods":
                    return ContentType.OdfSpreadsheet;
                case ".docx":
                    return ContentType.OxmlWord;
                case ".xlsx":
                    return ContentType.OxmlSpreadsheet;
                case ".txt":
                    return ContentType.Plain1251;
                default:
                    return ContentType.Unknown;
            }
        }

        /// <summary>
        /// Возвращает кодировку MIME типа контента
        /// </summary>
        /// <param name="contentType">Тип контента<see cref="ContentType"/> </param>
        /// <returns></returns>
        public static Encoding GetContentEncoding(ContentType contentType)
        {
            switch (contentType)
            {
                    // The two plain types fetch code pages 1251 and 866 by number; Xml uses
                    // Encodings.Windows1251, and Unknown falls back to UTF-8.
                    case ContentType.Plain1251:
                    return Encoding.GetEncoding(1251);
                    case ContentType.Plain866:
                    return Encoding.GetEncoding(866);
                    case ContentType.Xml:
                    return Encodings.Windows1251;
                    case ContentType.Unknown:
                    return Encoding.UTF8;
                // Every other type, such as Pdf or Html, gets null, so callers have to handle a
                // missing encoding.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Возвращает MIME-тип контента
        /// </summary>
        /// <param name="contentType">Тип контента <see cref="ContentType"/></param>
        public static string GetMIMEContentType(ContentType contentType)
        {
            switch (contentType)
            {
                    // Only Html, Xml and the two plain-text types have a MIME string, and both
                    // plain types share text/plain. Anything else returns null.
                    case ContentType.Html:
                    return Constants.MIMEContentTypeHTML;
                    case ContentType.Xml:
                    return Constants.MIMEContentTypeXML;
                    case ContentType.Plain1251:
                    case ContentType.Plain866:
                    return Constants.MIMEContentTypeText;
                default:
                    return null;
            }
        }

        public static bool NeedOriginalFileName(this DocumentType documentType)
        {
            // Only attachments and the two report types return true; all others, including Letter,
            // return false.
            switch (documentType)
            {
                case DocumentType.LetterAttachment:
                case DocumentType.Report:
                case DocumentType.AccountantReport:
                    return true;
            }
                return false;
        } 

        public static bool IsSpecial(this DocumentType documentType)
        {
            // The list is built anew on each call; ReceiveNotification is one of its three
            // entries, the same type AddReceiveConfirm marks with IsSpecialFile.
            var special = new List<DocumentType>()
            {DocumentType.ReceiveNotification, DocumentType.OperatorConfirm, DocumentType.RejectedNotification};

            return special.Contains(documentType);
        }

    }
}
