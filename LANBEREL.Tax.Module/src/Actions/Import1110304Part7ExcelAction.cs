/*
 * Lets the user pick an Excel file, reads its Part7 rows through the injected importer, and
 * returns as JSON the rows for one code/name pair taken from columns 5 and 6. A modal view on the
 * UI thread offers the distinct pairs. The calling thread waits on an AutoResetEvent until the
 * view's callback supplies the choice. Column 3 of the chosen rows is length-checked. Errors are
 * published as a DocumentErrorEvent and produce an empty array.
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
    public class Import1110304Part7ExcelAction : IExternalAction
    {
        /// <summary>
        /// Maximum length of column 3 in rows of the chosen pair; a 501-character value throws.
        /// </summary>
        protected const int NaimVidDocLength = 500;
        protected readonly I1110304PartExcelImporter _partExcelImporter1110304;
        protected readonly IRegionManager _regionManager;
        protected readonly IHostContentFactory _hostFactory;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IDialogService _dialogService;

        public Import1110304Part7ExcelAction(I1110304PartExcelImporter partExcelImporter1110304, IRegionManager regionManager, IHostContentFactory hostFactory, IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
            _partExcelImporter1110304 = partExcelImporter1110304;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
        }

        public string Name => "Import1110304Part7";

        public string Run(string arg)
        {
            // Only replaced after validation succeeds, so cancel, no selection or an error all
            // yield "[]".
            var result = new List<List<string>>();

            try
            {
                var file = _dialogService.ExecuteSelectFileDialog("Файл раздела (*.xls,*.xlsx)|*.xls;*.xlsx");
                if (file.First == DialogResult.OK)
                {
                    var importResult = _partExcelImporter1110304.Import(file.Second, Excel1110304PartName.Part7.GetStringValueFrom());
                    // Groups by code and keeps the first row's name: (A, X), (A, Y) collapses to
                    // [A, X].
                    var uniqIS = importResult.Select(i => new List<string> { i[5], i[6] }).GroupBy(i => i[0]).Select(g => g.First()).ToList();
                    List<string> selectISResult = new List<string>(); 
                    // Blocks the worker thread below until the view callback both assigns
                    // selectISResult and calls Set.
                    var waiter = new AutoResetEvent(false);
                    UIThreadDispatcher.Instance.Invoke(new Action(() =>
                    {
                        var loginHost = _hostFactory.CreateHost();
                        _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(loginHost);
                        _regionManager.RequestNavigate(loginHost.RegionName, ViewNames.Tax1110304PartImportView);
                        var view = (IView<ITax1110304PartImportViewModel>)_regionManager.Regions[loginHost.RegionName].ActiveViews.Single();
                        // The callback runs whenever the view reports a choice; it must pass the
                        // code first and the name second for the checks below.
                        view.ViewModel.Init(uniqIS, selectedIS => { selectISResult = selectedIS; waiter.Set(); });
                    }));
                    waiter.WaitOne();
                    // Any selection size other than two, including none, leaves the result empty.
                    if (selectISResult.Count == 2)
                    {
                        for (int i = 0; i < importResult.Count(); i++)
                        {
                            // The error reports the row as i + 1 and column 4 for index 3.
                            if (importResult[i][5] == selectISResult[0] && importResult[i][6] == selectISResult[1] && importResult[i][3].Length > NaimVidDocLength)
                            {
                                throw new Exception($"Длина строки не соответсвует формату! Строка {i + 1} столбец {1 + 3}");
                            }
                        }
                        // Filters on code alone, so a row carrying the chosen code under a
                        // different name is caught next and fails the import.
                        var importISList = importResult.Where(x => x[5] == selectISResult[0]).ToList();
                        if (importISList.Any(i => i[6] != selectISResult[1]))
                        {
                            throw new Exception("Коду ИС (код ИС) не соответствует наименование, указанное выше");
                        }
                        result = importISList;
                    }
                }
            }
            catch (Exception e)
            {
                // Publishing on the UI thread keeps error display off the worker thread; the no-op
                // callback does nothing afterwards.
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
