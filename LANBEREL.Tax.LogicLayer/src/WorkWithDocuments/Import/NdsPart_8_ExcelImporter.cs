/*
 * Gives the base importer the purchase-book layout for the Excel import of NDS section 8: the book
 * and row element names, the ordered column list, and the Totals pairs. The 5.08 and 5.09 classes
 * add nothing and use exactly this layout, so a change here reaches both.
 */
using System.Collections.Generic;
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    /// <summary>
    /// Раздел 8 (книга покупок): столбцы книги покупок по порядку.
    /// </summary>
    internal class NdsPart_8_ExcelImporter : NdsPartExcelImporter
    {
        /// <summary>
        /// Array position is column order, e.g. the third column maps to НомСчФПрод. Entries are
        /// passed as written, including those containing '@' or ending in '/'.
        /// </summary>
        private static readonly string[] PurchaseBookColumns =
        {
            "НомерПор", "КодВидОпер/", "НомСчФПрод", "ДатаСчФПрод", "НомИспрСчФ", "ДатаИспрСчФ",
            "НомКСчФПрод", "ДатаКСчФПрод", "НомИспрКСчФ", "ДатаИспрКСчФ",
            "ДокПдтвУпл@НомДокПдтвУпл", "ДокПдтвУпл@ДатаДокПдтвУпл", "ДатаУчТов/",
            "СвПрод@ИНН", "СвПрод@КПП", "СвПос@ИНН", "СвПос@КПП",
            "ОКВ", "СтоимПокупВ", "СумНДСВыч"
        };

        /// <summary>
        /// Only one pair here: the column СумНДСВыч, which is in the list above, is paired with
        /// СумНДСВсКПк.
        /// </summary>
        private static readonly IDictionary<string, string> PurchaseBookTotals = new Dictionary<string, string>
        {
            { "СумНДСВыч", "СумНДСВсКПк" }
        };

        public NdsPart_8_ExcelImporter(IProgressReport progress, string documentId, IFormInfo info, IVariableResources varRes)
            : base(progress, documentId, info, varRes)
        {
        }

        protected override string BookElement { get { return "КнигаПокуп"; } }

        protected override string RowElement { get { return "КнПокСтр"; } }

        protected override string[] Columns { get { return PurchaseBookColumns; } }

        protected override IDictionary<string, string> Totals { get { return PurchaseBookTotals; } }
    }

    /// <summary>
    /// Раздел 8 формата 5.08.
    /// </summary>
    internal class NdsPart_8_ExcelImporter_5_08 : NdsPart_8_ExcelImporter
    {
        /// <summary>
        /// Same layout as the section 8 base class; only the type differs, one per format version.
        /// </summary>
        public NdsPart_8_ExcelImporter_5_08(IProgressReport progress, string documentId, IFormInfo info, IVariableResources varRes)
            : base(progress, documentId, info, varRes)
        {
        }
    }

    /// <summary>
    /// Раздел 8 формата 5.09.
    /// </summary>
    internal class NdsPart_8_ExcelImporter_5_09 : NdsPart_8_ExcelImporter
    {
        /// <summary>
        /// Same layout as the section 8 base class, kept as its own type for format 5.09.
        /// </summary>
        public NdsPart_8_ExcelImporter_5_09(IProgressReport progress, string documentId, IFormInfo info, IVariableResources varRes)
            : base(progress, documentId, info, varRes)
        {
        }
    }
}
