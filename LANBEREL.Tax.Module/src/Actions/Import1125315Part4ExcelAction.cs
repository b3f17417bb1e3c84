/*
 * Lets the user pick an Excel file, reads its Part4 rows through the injected importer, and
 * enforces length limits on columns 1 to 5 of every row. All rows are returned as JSON only when
 * none exceeds its limit. Cancelling the dialog returns an empty array, as does any thrown
 * exception. The exception is also published as a DocumentErrorEvent on the UI thread.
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
    public class Import1125315Part4ExcelAction : IExternalAction
    {
        protected readonly I1125315PartExcelImporter _partExcelImporter1125315;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IDialogService _dialogService;

        public Import1125315Part4ExcelAction(I1125315PartExcelImporter partExcelImporter1125315, IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _partExcelImporter1125315 = partExcelImporter1125315;
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
        }

        public string Name => "Import1125315Part4";
        public string Run(string arg)
        {
            var result = new List<List<string>>();

            try
            {
                var file = _dialogService.ExecuteSelectFileDialog("Файл раздела (*.xls,*.xlsx)|*.xls;*.xlsx");
                if (file.First == DialogResult.OK)
                {
                    var importResult = _partExcelImporter1125315.Import(file.Second, Excel1125315PartName.Part4.GetStringValueFrom());
                    // Checks stop at the first offending value, so only one error is reported per
                    // import.
                    for (int i = 0; i < importResult.Count(); i++)
                    {
                        // Indexes 1, 2, 3 and 5 take at most one character each; messages report
                        // each as index + 1.
                        if (importResult[i][1].Length > 1)
                            throw new Exception($"Длина строки не соответствует формату! Строка {i + 1} столбец {2}");

                        if (importResult[i][2].Length > 1)
                            throw new Exception($"Длина строки не соответствует формату! Строка {i + 1} столбец {3}");

                        // For example, "10" in index 3 has length 2 and throws, naming column 4 of
                        // row i + 1.
                        if (importResult[i][3].Length > 1)
                            throw new Exception($"Длина строки не соответствует формату! Строка {i + 1} столбец {4}");

                        // Index 4 is the only wide field here, allowing up to 1000 characters.
                        if (importResult[i][4].Length > 1000)
                            throw new Exception($"Длина строки не соответствует формату! Строка {i + 1} столбец {5}");

                        if (importResult[i][5].Length > 1)
                            throw new Exception($"Длина строки не соответствует формату! Строка {i + 1} столбец {6}");
                    }
                    // Rows are returned unchanged and in file order; nothing is filtered or
                    // trimmed.
                    result = importResult;
                }
            }
            catch (Exception e)
            {
                // Because result is assigned only after the loop, an error here always leads to
                // "[]" being returned after the error event is published.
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
