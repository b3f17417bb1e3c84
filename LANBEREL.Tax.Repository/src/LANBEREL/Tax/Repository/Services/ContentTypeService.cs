/*
 * Maps content types to file extensions and back, and builds file-dialog style filter strings from
 * a list of types. Both filter builders call ExtensionsByContentType for each type, join its
 * extensions into a "*.a;*.b" pattern, pair that pattern with the type's friendly name, and put a
 * header entry holding every pattern first. ContentTypeByExtension is the reverse lookup, and it
 * never returns Image, Scan, Photo, OutgoingDocument or IncomingDocument.
 */
namespace LANBEREL.Tax.Repository.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Enums;
    using Utility.Reflection;
    using Utility.Extensions;
    public class ContentTypeService: IContentTypeService
    {
        public ContentTypeService()
        {

        }

        /// <summary>
        /// Example: [Html, Pdf] gives the patterns "*.html;*.htm" and "*.pdf" and the full filter
        /// "*.html;*.htm;*.pdf". The result is the header, "label|*.html;*.htm" and "label|*.pdf"
        /// joined by '|', where each label is the enum's friendly name.
        /// </summary>
        public string GetFilterFromContentTypes(IEnumerable<ContentType> cTypes)
        {
            var parts = new List<string>();
            var __fullFilter = string.Empty;
            var filterValue = string.Empty;
            foreach (var type in cTypes)
            {
                var extensions = ExtensionsByContentType(type).ToArray();
                // A type with no extensions makes Aggregate throw InvalidOperationException.
                filterValue = "*." + extensions.Aggregate((s1, s2) => s1 + ";*." + s2);

                // The separator goes in only after the first pattern, so the full filter has no
                // leading ';'.
                __fullFilter += __fullFilter.Length > 0 ? ";" : "";
                __fullFilter += filterValue;

                var label = FriendlyNameAttribute.EnumFriendlyName(typeof (ContentType), (int) type);
                parts.Add(label + "|" + filterValue);
            }

            // Every pattern starts with "*.", so the full filter stays empty only when the input
            // has no types. In that case the header offers "*.*", and the result is the header
            // alone, because Aggregate on a single item returns that item.
            var __filterIsExists = __fullFilter != string.Empty;

            // The header is inserted at index 0 so it comes first. PermittedAttachTypes is used as
            // a format string that takes the combined pattern.
            parts.Insert(0, string.Format(Resources.PermittedAttachTypes,
                (__filterIsExists ? __fullFilter : "*.*")));

            return parts.Aggregate((s1, s2) => s1 + "|" + s2);
        }

        /// <summary>
        /// Builds the same string as GetFilterFromContentTypes, including the exception for a type
        /// that yields no extensions. Here the header is formatted through the SetParams extension,
        /// and the empty check uses IsNullEmpty.
        /// </summary>
        public string GetExtensionsFilter(IEnumerable<ContentType> contentTypes)
        {
            var parts = new List<string>();
            var __fullFilter = string.Empty;
            var filterValue = string.Empty;
            foreach (var contentType in contentTypes)
            {
                var extensions = ExtensionsByContentType(contentType).ToArray();
                filterValue = "*." + extensions.Aggregate((s1, s2) => s1 + ";*." + s2);

                __fullFilter += __fullFilter.Length > 0 ? ";" : "";
                __fullFilter += filterValue;

                var label = FriendlyNameAttribute.EnumFriendlyName(typeof(ContentType), (int)contentType);
                parts.Add(label + "|" + filterValue);
            }

            parts.Insert(0, Resources.PermittedAttachTypes.SetParams(__fullFilter.IsNullEmpty() ? "*.*" : __fullFilter));

            return parts.Aggregate((s1, s2) => s1 + "|" + s2);
        }

        /// <summary>
        /// Returns a new list on each call. An enum value missing from the switch gives an empty
        /// list, which the filter builders cannot aggregate. Unknown yields "*", so its pattern
        /// becomes "*.*".
        /// </summary>
        public IEnumerable<string> ExtensionsByContentType(ContentType contentType)
        {
            var lst = new List<string>();

            switch (contentType)
            {
                case ContentType.Unknown:
                    lst.Add("*");
                    break;
                case ContentType.Plain1251:
                    lst.Add("txt");
                    break;
                case ContentType.Xml:
                    lst.Add("xml");
                    break;
                case ContentType.Html:
                    lst.Add("html");
                    lst.Add("htm");
                    break;
                case ContentType.Pdf:
                    lst.Add("pdf");
                    break;
                case ContentType.Rtf:
                    lst.Add("rtf");
                    break;
                case ContentType.Tiff:
                    lst.Add("tif");
                    lst.Add("tiff");
                    break;
                case ContentType.Jpeg:
                    lst.Add("jpg");
                    lst.Add("jpeg");
                    break;
                case ContentType.Png:
                    lst.Add("png");
                    break;
                case ContentType.MsWord:
                    lst.Add("doc");
                    lst.Add("docx");
                    break;
                case ContentType.MsExcel:
                    lst.Add("xls");
                    lst.Add("xlsx");
                    break;
                case ContentType.Sgn:
                    lst.Add("sgn");
                    break;
                // A scan or photo of a document: the files the scan pickers offer.
                case ContentType.Image:
                case ContentType.Scan:
                    lst.AddRange(new[] { "pdf", "png", "jpg", "jpeg", "tif", "tiff" });
                    break;
                case ContentType.Photo:
                    lst.AddRange(new[] { "jpg", "jpeg", "png" });
                    break;
                case ContentType.OutgoingDocument:
                case ContentType.IncomingDocument:
                    lst.AddRange(new[] { "pdf", "doc", "docx", "rtf" });
                    break;
            }

            return lst;
        }

        /// <summary>
        /// Removes every '.' and lower-cases with the current culture before matching. So ".PDF"
        /// gives Pdf, while "report.pdf" becomes "reportpdf" and gives Unknown. Unmatched text,
        /// including "*", gives Unknown, and a null argument throws NullReferenceException at
        /// Replace.
        /// </summary>
        public ContentType ContentTypeByExtension(string @extension)
        {
            switch (extension.Replace(".", "").ToLower())
            {
                case "txt":
                    return ContentType.Plain1251;
                case "xml":
                    return ContentType.Xml;
                case "html":
                case "htm":
                    return ContentType.Html;
                case "pdf":
                    return ContentType.Pdf;
                case "rtf":
                    return ContentType.Rtf;
                case "tif":
                case "tiff":
                    return ContentType.Tiff;
                case "jpg":
                case "jpeg":
                    return ContentType.Jpeg;
                case "png":
                    return ContentType.Png;
                case "doc":
                case "docx":
                    return ContentType.MsWord;
                case "xlsx":
                case "xls":
                    return ContentType.MsExcel;
                case "sgn":
                    return ContentType.Sgn;
                default:
                    return ContentType.Unknown;
            }
        }
    }
}
