using System.IO;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    /// <summary> Задача данного класса получить данные Раздела 11 Книги покупок или
    /// данные Раздела 9 Книги продаж </summary>
    internal interface INdsPartExcelImporter
    {
        /// <summary>
        /// Writes the imported data into the stream supplied by the caller.
        /// </summary>
        void Import(string fileName, Stream targetStream);
    }
}
