/*
 * Lets the user pick a document for a company and returns that document's number. It looks up the
 * company's connection from a GUID string, shows a modal chooser on the UI thread, and blocks the
 * calling thread until the chooser's view model reports it can close. The chosen document comes
 * back through the callback given to Setup. It is then reloaded and its DocNumber parameter is
 * read. An empty string is returned when nothing was chosen.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Resources;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.Repository;
using LANBEREL.Utility.Helpers;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Actions
{
    internal sealed class Select1110301Action : IExternalAction
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        private readonly ITaxDalFacade _dalFacade;
        private readonly ITaxUoWService _uowService;
        private readonly ISearchParamEngineService _searchParam;
        private readonly IDispatcherService _dispatcherService;

        #region initialization
        public Select1110301Action(IEventAggregator eventAggregator, IHostContentFactory hostFactory, IRegionManager regionManager, ITaxDalFacade dalFacade, ITaxUoWService uowService, ISearchParamEngineService searchParam, IDispatcherService dispatcherService)
        {
            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _searchParam = searchParam;
            _dispatcherService = dispatcherService;
        }
        #endregion


        #region IExternalAction
        public string Name
        {
            get { return "Select1110301"; }
        }
        #endregion

        public string Run(string companyIdentifier)
        {
            // A null or empty identifier throws here. Text that is not a valid GUID throws a
            // FormatException from the Guid constructor in the query.
            if (string.IsNullOrEmpty(companyIdentifier))
            {
                throw new ArgumentNullException("companyIdentifier", "Не указан идентификатор компании");
            }

            IConnection connection;
            using (_uowService.GetReadonlyScope())
            {
                // Only the first matching connection is used.
                connection = _dalFacade.Repositories.ConnectionRepository.Query(
                    new ConnectionQueryParam()
                    {
                        CompanyIdentifier = new Guid(companyIdentifier)
                    }).FirstOrDefault();
            }
            if (connection == null)
                throw new Exception(string.Format("Не найдено подключение для компании {0}", companyIdentifier));

            ITaxChoose1110301ViewModel viewModel = null;
            // The host, the navigation and the view model lookup run inside this callback.
            // viewModel is assigned here and used right after, so Setup depends on this callback
            // having run.
            _dispatcherService.ExecuteInUIThread(
                () =>
                {
                    var host = _hostFactory.CreateHost();
                    _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
                    _regionManager.RequestNavigate(host.RegionName, ViewNames.Choose1110301View);
                    viewModel = _regionManager.GetViewModel<ITaxChoose1110301ViewModel>(host.RegionName);
                });

            IDocument selectedDocument = null;
            // The callback stores whatever document the chooser hands back. It stays null if the
            // chooser closes without a choice.
            viewModel.Setup(connection, (d) => { selectedDocument = d; }); //настраиваем

            //Настраиваем экран выбора объектов, запускаем на синхронное выполнение с подпиской на медот    
            var waiter = new AutoResetEvent(false);
            // The handler is declared as null first so that the lambda can refer to itself when it
            // unsubscribes.
            PropertyChangedEventHandler handler = null;
            handler = new PropertyChangedEventHandler((sender, e) =>
            {
                // Every property change is checked, but only CanCloseDialog becoming true
                // unsubscribes the handler and releases the waiter.
                if (((INotifyCanCloseChanged)sender).CanCloseDialog)
                {
                    viewModel.PropertyChanged -= handler;
                    waiter.Set();
                }
            });
            viewModel.PropertyChanged += handler;
            // This blocks the calling thread, with no timeout, until the handler signals.
            waiter.WaitOne();

            if (selectedDocument == null)
                return string.Empty;

            using (_uowService.GetReadonlyScope())
            {
                // The document is reloaded inside a read-only scope before Content is read. The
                // as-cast yields null if the parameter value is not a string.
                selectedDocument = _dalFacade.Repositories.DocumentRepository.Reload(selectedDocument);
                return _searchParam.GetParamValue(selectedDocument.Content, TaxParamNames.DocNumber) as string;
            }
        }
    }
}
