/*
 * Lets the user pick an Excel file, reads its Part9 section through the shared importer, checks
 * text lengths in every row, and returns the rows as a JSON array of string arrays. Control runs
 * from the file dialog to Import, through the length loop, to a single assignment of the result.
 * Any exception, from the importer or from a length check, is published as a DocumentErrorEvent on
 * the UI thread, and the method then returns "[]".
 */
using Microsoft.Practices.Prism.Events;
using TORDALOR.Utility.Misc;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Importers;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Threading;

namespace LANBEREL.Tax.Module.Actions
{
    /// <summary>
    /// Imports the Part9 section of the 1110304 report with no information system choice. The first
    /// over-long cell aborts the whole import.
    /// </summary>
    public class Import1110304Part9ExcelAction : IExternalAction
    {
        /// <summary>
        /// The importer is called once per Run, and the event aggregator is used only to report
        /// errors.
        /// </summary>
        protected readonly I1110304PartExcelImporter _partExcelImporter1110304;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IDialogService _dialogService;

        /// <summary>
        /// Per-column length limits. Each constant is compared with the column whose index appears
        /// beside it in Run.
        /// </summary>
        protected const int NaimList = 1000;
        protected const int NaimRazd = 1000;
        protected const int NaimPril = 1000;
        protected const int NaimStrok = 2000;

        /// <summary>
        /// Indexes 0 to 3, 7 and 9 carry no length check, so any length passes there.
        /// </summary>
        protected const int KodRegNY = 255;
        protected const int NaimRegNY = 1000;
        protected const int PorNomKorNY = 255;

        protected const int KodRegBY = 255;
        protected const int NaimRegBY = 1000;

        protected const int VidOper = 255;
        protected const int NaimOper = 1000;

        public Import1110304Part9ExcelAction(I1110304PartExcelImporter partExcelImporter1110304, IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _partExcelImporter1110304 = partExcelImporter1110304;
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
        }
        public string Name => "Import1110304Part9";

        public string Run(string arg)
        {
            var result = new List<List<string>>();

            try
            {
                // First holds the dialog result and Second the chosen path. On any result other
                // than OK nothing is imported, and "[]" is returned without an error.
                var file = _dialogService.ExecuteSelectFileDialog("Файл раздела (*.xls,*.xlsx)|*.xls;*.xlsx");
                if (file.First == DialogResult.OK)
                {
                    // The section name passed to the importer is the string value attached to the
                    // Part9 enum member.
                    var importResult = _partExcelImporter1110304.Import(file.Second, Excel1110304PartName.Part9.GetStringValueFrom());
                    // Every row must have at least 17 cells, because indexes 4 through 16 are
                    // read. The loop stops at the first over-long cell, and no rows are returned.
                    for (int i = 0; i < importResult.Count(); i++)
                    {
                        // Row numbers in the message count from the first imported row. For
                        // example, a 1200-character value at index 4 in the third row (i = 2)
                        // exceeds 1000 and gives "Строка 3 столбец 5".
                        if (importResult[i][4].Length > NaimList)
                            throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 4}");
                        if (importResult[i][5].Length > NaimRazd)
                            throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 5}");
                        if (importResult[i][6].Length > NaimPril)
                            throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 6}");
                        // Column 9 holds the row name and uses the row-name limit.
                        if (importResult[i][8].Length > NaimStrok)
                            throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 8}");
                        if (importResult[i][10].Length > KodRegNY)
                            throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 10}");
                        if (importResult[i][11].Length > NaimRegNY)
                            throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 11}");
                        if (importResult[i][12].Length > PorNomKorNY)
                            throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 12}");
                        if (importResult[i][13].Length > KodRegBY)
                            throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 13}");
                        if (importResult[i][14].Length > NaimRegBY)
                            throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 14}");
                        if (importResult[i][15].Length > VidOper)
                            throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 15}");
                        if (importResult[i][16].Length > NaimOper)
                            throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 16}");
                    }
                    // All rows are returned unchanged once every row has passed.
                    result = importResult;
                }
            }
            catch (Exception e)
            {
                // Invoke blocks until the error has been published on the UI dispatcher, so the
                // error is raised before Run returns. The callback passed with the error does
                // nothing.
                UIThreadDispatcher.Instance.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    _eventAggregator.GetEvent<DocumentErrorEvent>().Publish(new DocumentErrorEventArgs(e, "", () =>
                    {
                    }));
                }));
            }
            // An empty list serializes as "[]", and each row serializes as an array of its cell
            // strings.
            return JsonConvert.SerializeObject(result);
        }
    }
}
