/*
 * Lets the user pick an Excel file, reads its Part3 rows through the injected importer, and checks
 * each row's string lengths. It returns the rows as JSON only if every row passes. A cancelled
 * dialog or any exception yields an empty array. Exceptions are also published as a
 * DocumentErrorEvent on the UI thread.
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
    public class Import1125315Part3ExcelAction : IExternalAction
    {
        protected readonly I1125315PartExcelImporter _partExcelImporter1125315;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IDialogService _dialogService;

        public Import1125315Part3ExcelAction(I1125315PartExcelImporter partExcelImporter1125315, IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _partExcelImporter1125315 = partExcelImporter1125315;
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
        }
        public string Name => "Import1125315Part3";

        public string Run(string arg)
        {
            var result = new List<List<string>>();

            try
            {
                var file = _dialogService.ExecuteSelectFileDialog("Файл раздела (*.xls,*.xlsx)|*.xls;*.xlsx");
                if (file.First == DialogResult.OK)
                {
                    var importResult = _partExcelImporter1125315.Import(file.Second, Excel1125315PartName.Part3.GetStringValueFrom());
                    // No rows are removed here; every imported row, blank or not, is checked and
                    // returned.
                    for (int i = 0; i < importResult.Count(); i++)
                    {
                        // Column index 1 allows at most one character; a value such as "12"
                        // throws, reported as column 2 of row i + 1.
                        if (importResult[i][1].Length > 1)
                            throw new Exception($"Длина строки не соответствует формату! Строка {i + 1} столбец {2}");

                        // Column index 2 allows up to 1000 characters and is reported as column 3.
                        if (importResult[i][2].Length > 1000)
                            throw new Exception($"Длина строки не соответствует формату! Строка {i + 1} столбец {3}");
                    }
                    // Reached only when the loop finished without throwing, so the result holds
                    // either all rows or none.
                    result = importResult;
                }
            }
            catch (Exception e)
            {
                // The error is shown from the UI thread, and the method returns "[]" because
                // result was never replaced.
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
