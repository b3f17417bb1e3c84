using System.Collections.Generic;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Номера пачек документов сведений ПФР.
    /// </summary>
    internal static class DocumentsPackExtensions
    {
        /// <summary>
        /// Наибольший номер пачки среди документов, имена файлов которых разобраны как имена файлов
        /// сведений ПФР; null, если таких нет.
        /// </summary>
        public static int? MaxPackNumber(this IEnumerable<IDocument> documents)
        {
            int? max = null;
            foreach (var document in documents)
            {
                var fileName = new PFRFileName(document.FileName);
                int pack;
                if (fileName.Valid && int.TryParse(fileName.PackDepartmentNumber, out pack) && (max == null || pack > max))
                {
                    max = pack;
                }
            }
            return max;
        }
    }
}
