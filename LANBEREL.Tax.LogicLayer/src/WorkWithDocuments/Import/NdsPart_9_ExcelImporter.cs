/*
 * Gives the base importer the sales-book layout for the Excel import of NDS section 9 in format
 * 5.06: the book and row element names, the ordered column list, and the Totals pairs. The 5.05,
 * 5.08 and 5.09 importers derive from the 5.06 class and add nothing. All four formats therefore
 * import with the same columns, and a change to the 5.06 list changes every one of them.
 */
using System.Collections.Generic;
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    /// <summary>
    /// Раздел 9 (книга продаж) формата 5.06: столбцы книги продаж по порядку.
    /// </summary>
    internal class NdsPart_9_ExcelImporter_5_06 : NdsPartExcelImporter
    {
        /// <summary>
        /// Array position is column order: 25 columns, from НомерПор to СтоимПродОсв. The entries
        /// with '@' or a trailing '/' are passed on exactly as written.
        /// </summary>
        private static readonly string[] SalesBookColumns =
        {
            "НомерПор", "КодВидОпер/", "НомСчФПрод", "ДатаСчФПрод", "НомИспрСчФ", "ДатаИспрСчФ",
            "НомКСчФПрод", "ДатаКСчФПрод", "НомИспрКСчФ", "ДатаИспрКСчФ",
            "СвПокуп@ИНН", "СвПокуп@КПП", "СвПос@ИНН", "СвПос@КПП",
            "ДокПдтвОпл@НомДокПдтвОпл", "ДокПдтвОпл@ДатаДокПдтвОпл",
            "ОКВ", "СтоимПродСФВ", "СтоимПродСФ", "СтоимПродСФ20", "СтоимПродСФ10", "СтоимПродСФ0",
            "СумНДССФ20", "СумНДССФ10", "СтоимПродОсв"
        };

        /// <summary>
        /// Six pairs, and every key is a name in SalesBookColumns, e.g. the column СтоимПродСФ20 is
        /// paired with СтПродБезНДС20.
        /// </summary>
        private static readonly IDictionary<string, string> SalesBookTotals = new Dictionary<string, string>
        {
            { "СтоимПродСФ20", "СтПродБезНДС20" }, { "СтоимПродСФ10", "СтПродБезНДС10" }, { "СтоимПродСФ0", "СтПродБезНДС0" },
            { "СумНДССФ20", "СумНДСВсКПр20" }, { "СумНДССФ10", "СумНДСВсКПр10" }, { "СтоимПродОсв", "СтПродОсвВсКПр" }
        };

        public NdsPart_9_ExcelImporter_5_06(IProgressReport progress, string documentId, IFormInfo info, IVariableResources varRes)
            : base(progress, documentId, info, varRes)
        {
        }

        protected override string BookElement { get { return "КнигаПрод"; } }

        protected override string RowElement { get { return "КнПродСтр"; } }

        protected override string[] Columns { get { return SalesBookColumns; } }

        protected override IDictionary<string, string> Totals { get { return SalesBookTotals; } }
    }

    /// <summary>
    /// Раздел 9 формата 5.05.
    /// </summary>
    internal class NdsPart_9_ExcelImporter_5_05 : NdsPart_9_ExcelImporter_5_06
    {
        /// <summary>
        /// Inherits the 5.06 layout unchanged, columns and pairs alike.
        /// </summary>
        public NdsPart_9_ExcelImporter_5_05(IProgressReport progress, string documentId, IFormInfo info, IVariableResources varRes)
            : base(progress, documentId, info, varRes)
        {
        }
    }

    /// <summary>
    /// Раздел 9 формата 5.08.
    /// </summary>
    internal class NdsPart_9_ExcelImporter_5_08 : NdsPart_9_ExcelImporter_5_06
    {
        /// <summary>
        /// Inherits the 5.06 layout unchanged.
        /// </summary>
        public NdsPart_9_ExcelImporter_5_08(IProgressReport progress, string documentId, IFormInfo info, IVariableResources varRes)
            : base(progress, documentId, info, varRes)
        {
        }
    }

    /// <summary>
    /// Раздел 9 формата 5.09.
    /// </summary>
    internal class NdsPart_9_ExcelImporter_5_09 : NdsPart_9_ExcelImporter_5_06
    {
        /// <summary>
        /// Inherits the 5.06 layout unchanged.
        /// </summary>
        public NdsPart_9_ExcelImporter_5_09(IProgressReport progress, string documentId, IFormInfo info, IVariableResources varRes)
            : base(progress, documentId, info, varRes)
        {
        }
    }
}
