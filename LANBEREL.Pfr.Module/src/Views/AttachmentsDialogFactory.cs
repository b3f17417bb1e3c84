/*
 * For each call to Create, the factory wraps the given transaction and connection in a new
 * AttachmentsListViewModel and AttachmentsListView, passing along the services it received in its
 * constructor. The view model copies the transaction's attachments when it is built, so the dialog
 * shows the list as it was at that moment.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Delegates;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using System.Windows.Controls;
using System.Windows;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Builds the attachments list dialog, passing its own injected services into the view model.
    /// </summary>
    public class AttachmentsDialogFactory : IAttachmentsDialogFactory
    {
        /// <summary>
        /// Holds the most recently created view. Each call to Create replaces it.
        /// </summary>
        private AttachmentsListView _AttachmentsListView;

        /// <summary>
        /// Passed on to each view model, which reloads an attachment with its content, transaction
        /// and signatures inside a unit-of-work scope before opening or saving it.
        /// </summary>
        private IPfrDalFacade _dalFacade;
        private IPfrUoWService _uowService;
        /// <summary>
        /// The view model uses these four services to show XML attachments with a recognised form
        /// in a hosted attachment view.
        /// </summary>
        protected IPfrFormDetectService _formDetectService;
        protected IRegionManager _regionManager;
        protected IHostContentFactory _hostFactory;
        protected IEventAggregator _eventAggregator;
        /// <summary>
        /// The view model uses this to turn HTML attachments into PDF and open them.
        /// </summary>
        private IPrintFacade _printFacade;

        public AttachmentsDialogFactory(
            LANBEREL.Pfr.DAL.IPfrDalFacade dalFacade,
            IPfrUoWService uowService,
            IPfrFormDetectService formDetectService,
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
            IEventAggregator eventAggregator,
            IPrintFacade printFacade
        )
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _formDetectService = formDetectService;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _eventAggregator = eventAggregator;
            _printFacade = printFacade;
        }


        #region IAttachmentsDialogFactory Members

        /// <summary>
        /// Creates a new view model and a new view on every call. The caller owns the returned
        /// view.
        /// </summary>
        public Utility.MVVM.IView<IAttachmentsListViewModel> Create(LANBEREL.Pfr.DAL.Entities.ITransaction transaction, LANBEREL.Pfr.DAL.Entities.IConnection connection)
        {
            // The arguments follow the view model constructor's order, with connection between
            // eventAggregator and printFacade. The connection is later sent with the
            // attachment-view event.
            IAttachmentsListViewModel viewModel = new AttachmentsListViewModel(transaction, this._dalFacade, this._uowService, this._formDetectService,
                this._regionManager, this._hostFactory, this._eventAggregator, connection, this._printFacade);
            this._AttachmentsListView = new AttachmentsListView(viewModel);
            return this._AttachmentsListView;
        }

        #endregion
    }
}
