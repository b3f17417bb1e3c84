/*
 * Importer that takes a file path and a table name and returns nested lists of strings.
 */
using System;
using System.Collections.Generic;


namespace LANBEREL.Infrastructure.Interface.Importers {
    public interface I1110304PartExcelImporter {
        List<List<String>> Import(String filePath, String tableName);
    }
}
