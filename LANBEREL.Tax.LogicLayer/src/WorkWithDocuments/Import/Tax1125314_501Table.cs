/*
 * Holds the rows that Tax1125314_501ExcelImporter reads from a workbook, each with five string
 * columns, which are validated and then serialized to JSON. The importer passes in an array of row
 * objects, so the Column3 trimming done during validation shows up in the returned table.
 */
using System.Collections.Generic;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    public class Tax1125314_501Table
    {
        public Tax1125314_501Table(IEnumerable<Tax1125314_501Row> rows)
        {
            Rows = rows;
        }

        public IEnumerable<Tax1125314_501Row> Rows { get; }

        public class Tax1125314_501Row
        {
            public string Column1 { get; set; }
            public string Column2 { get; set; }
            public string Column3 { get; set; }
            public string Column4 { get; set; }
            public string Column5 { get; set; }
        }
    }
}
