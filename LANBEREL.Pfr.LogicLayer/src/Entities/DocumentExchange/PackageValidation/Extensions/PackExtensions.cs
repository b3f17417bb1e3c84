/*
 * Provides lookups over a package's document list, plus a test of whether an XML element holds
 * numeric data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Extensions
{
    public static class PackExtensions
    {
        /// <summary>
        /// Checks only the first document of the given type. It returns false when there is none,
        /// and otherwise true only when that document's Year string is exactly "2010".
        /// </summary>
        public static bool FileFor2010(this IEnumerable<IDocumentInfo> _files, PFRDocumentType type)
        {
            var file = _files.FirstOrDefault(p => p.PFRDocumentType == type);
            if (file == null)
            {
                return false;
            }
            return file.Year == "2010";
        }
        public static bool HaveFile(this IEnumerable<IDocumentInfo> _files, PFRDocumentType type)
        {
            return _files.Any(p => p.PFRDocumentType == type);
        }
        public static IDocumentInfo GetFileByType(this IEnumerable<IDocumentInfo> _files, PFRDocumentType type)
        {
            return _files.FirstOrDefault(f => f.PFRDocumentType == type);
        }
        /// <summary>
        /// Splits the text on newlines, removes spaces and tabs, turns '.' into ',' and counts the
        /// lines that parse with the current culture to a non-zero decimal. More than one such line
        /// is required. Example: lines "0.00", "150.5" and "20" give two non-zero values, so the
        /// result is true; a lone "150" gives false.
        /// </summary>
        public static bool HaveValues(this XElement element)
        {
            decimal val = decimal.Zero;
            var valueStrings = (from s in element.Value.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries) 
                                select s.Replace(" ", "").Replace("\t", ""));
            var result = (from e in valueStrings
                         where e.Length > 0 && decimal.TryParse(e.Replace(".", ","), out val) && val != decimal.Zero
                         select e).Count();
            return result > 1 ? true : false;
        }
    }
}
