/*
 * Lets the user pick an Excel file, reads its Part2 rows through the injected importer, and drops
 * rows whose columns 2 to 6 are all empty. It then length-checks the remaining rows and returns
 * them as JSON. Any exception is published as a DocumentErrorEvent on the UI thread and an empty
 * array is returned.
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
    public class Import1125315Part2ExcelAction : IExternalAction
    {
        protected readonly I1125315PartExcelImporter _partExcelImporter1125315;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IDialogService _dialogService;

        public Import1125315Part2ExcelAction(I1125315PartExcelImporter partExcelImporter1125315, IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _partExcelImporter1125315 = partExcelImporter1125315;
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
        }
        public string Name => "Import1125315Part2";

        public string Run(string arg)
        {
            var result = new List<List<string>>();

            try
            {
                var file = _dialogService.ExecuteSelectFileDialog("Файл раздела (*.xls,*.xlsx)|*.xls;*.xlsx");
                if (file.First == DialogResult.OK)
                {
                    var importResult = _partExcelImporter1125315.Import(file.Second, Excel1125315PartName.Part2.GetStringValueFrom());
                    // Count() is re-evaluated on each pass, so removing rows shortens the loop.
                    for (int i = 0; i < importResult.Count(); i++)
                    {
                        // A row counts as blank only when the combined length of columns 2 through
                        // 6 is zero.
                        if (importResult[i][2].Length + importResult[i][3].Length + importResult[i][4].Length + importResult[i][5].Length + importResult[i][6].Length == 0)
                        {
                            // Stepping i back keeps the next row from being skipped: with rows 0
                            // to 3 and row 1 blank, row 1 is removed, i drops to 0, then rises to
                            // 1 for the former row 2.
                            importResult.RemoveAt(i);
                            i--;
                            continue;
                        }

                        // Column index 2 may hold at most one character and index 6 at most 500;
                        // longer values throw.
                        if (importResult[i][2].Length > 1)
                            throw new Exception($"Длина строки не соответствует формату! Строка {i + 1} столбец {2}");

                        if (importResult[i][6].Length > 500)
                            throw new Exception($"Длина строки не соответствует формату! Строка {i + 1} столбец {6}");
                    }
                    // The importer's list, with blank rows already removed in place, becomes the
                    // result.
                    result = importResult;
                }
            }
            catch (Exception e)
            {
                // On any error the result stays the initial empty list, so the caller receives
                // "[]".
                UIThreadDispatcher.Instance.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    _eventAggregator.GetEvent<DocumentErrorEvent>().Publish(new DocumentErrorEventArgs(e, "", () =>
                    {
                    }));
                }));
            }
            return JsonConvert.SerializeObject(result);
        }
    }
}
