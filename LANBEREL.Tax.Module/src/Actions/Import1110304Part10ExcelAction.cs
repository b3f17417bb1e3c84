/*
 * Lets the user pick an Excel file, has the injected importer read its Part10 rows, and returns as
 * JSON the rows for one code/name pair (columns 7 and 8) chosen by the user. The distinct pairs go
 * to a view shown in a modal host on the UI thread. Meanwhile the calling thread blocks on an
 * AutoResetEvent until the view's callback stores the choice and signals it. The chosen rows are
 * then length-checked. Any exception is published as a DocumentErrorEvent and the method returns
 * an empty array.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Utility.Misc;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Importers;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Threading;

namespace LANBEREL.Tax.Module.Actions
{
    public class Import1110304Part10ExcelAction : IExternalAction
    {
        protected readonly I1110304PartExcelImporter _partExcelImporter1110304;
        protected readonly IRegionManager _regionManager;
        protected readonly IHostContentFactory _hostFactory;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IDialogService _dialogService;

        /// <summary>
        /// Upper string lengths for row columns 4, 5 and 6 respectively; a 256-character value in
        /// column 4 exceeds KodRegistrNY and aborts the import.
        /// </summary>
        protected const int KodRegistrNY = 255;
        protected const int NaimRegistrNY = 1000;
        protected const int YrRegistrNY = 255;

        public Import1110304Part10ExcelAction(I1110304PartExcelImporter partExcelImporter1110304, IRegionManager regionManager, IHostContentFactory hostFactory, IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
            _partExcelImporter1110304 = partExcelImporter1110304;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
        }

        public string Name => "Import1110304Part10";

        public string Run(string arg)
        {
            // Stays empty unless every check passes, so a cancelled dialog, a missing selection or
            // any thrown error all serialize to "[]".
            var result = new List<List<string>>();

            try
            {
                var file = _dialogService.ExecuteSelectFileDialog("Файл раздела (*.xls,*.xlsx)|*.xls;*.xlsx");
                if (file.First == DialogResult.OK)
                {
                    var importResult = _partExcelImporter1110304.Import(file.Second, Excel1110304PartName.Part10.GetStringValueFrom());
                    // Keeps the first pair seen for each distinct code: rows (A, X), (A, Y), (B,
                    // Z) give [[A, X], [B, Z]], so a second name under the same code is never
                    // offered.
                    var uniqIS = importResult.Select(i => new List<string> { i[7], i[8] }).GroupBy(i => i[0]).Select(g => g.First()).ToList();
                    List<string> selectISResult = new List<string>(); 
                    // Set from the view's callback; without it selectISResult would be read before
                    // the user has chosen.
                    var waiter = new AutoResetEvent(false);
                    UIThreadDispatcher.Instance.Invoke(new Action(() =>
                    {
                        var loginHost = _hostFactory.CreateHost();
                        _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(loginHost);
                        _regionManager.RequestNavigate(loginHost.RegionName, ViewNames.Tax1110304PartImportView);
                        // Single() needs exactly one active view in the new host's region after
                        // navigation, otherwise it throws into the error path.
                        var view = (IView<ITax1110304PartImportViewModel>)_regionManager.Regions[loginHost.RegionName].ActiveViews.Single();
                        view.ViewModel.Init(uniqIS, selectedIS => { selectISResult = selectedIS; waiter.Set(); });
                    }));
                    waiter.WaitOne();
                    // Only a two-element selection, code then name, produces output; anything else
                    // returns the empty result.
                    if (selectISResult.Count == 2)
                    {
                        for (int i = 0; i < importResult.Count(); i++)
                        {
                            // Limits apply only to rows matching both code and name; messages give
                            // the row as i + 1 and the column as index + 1, so column index 4 is
                            // reported as 5.
                            if (importResult[i][7] == selectISResult[0] && importResult[i][8] == selectISResult[1])
                            {
                                if (importResult[i][4].Length > KodRegistrNY)
                                    throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 4}");
                                if (importResult[i][5].Length > NaimRegistrNY)
                                    throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 5}");
                                if (importResult[i][6].Length > YrRegistrNY)
                                    throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 6}");
                            }
                        }
                        var importISList = importResult.Where(x => x[7] == selectISResult[0]).ToList();
                        // Rows with the chosen code but another name abort everything: for a file
                        // holding (A, X) and (A, Y), choosing (A, X) throws here even after the
                        // (A, X) rows passed.
                        if (importISList.Any(i => i[8] != selectISResult[1]))
                        {
                            throw new Exception("Коду ИС (код ИС) не соответствует наименование, указанное выше");
                        }
                        result = importISList;
                    }
                }
            }
            catch (Exception e)
            {
                // Reported on the UI thread with an empty string and a no-op callback; the method
                // still returns the empty list.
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
