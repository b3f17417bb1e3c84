using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Details of a draft document, with viewing, editing and checking it.
    /// </summary>
    public class FsgsDirtyDetailsViewModel : WithCommandsViewModel, IFsgsDirtyDetailsViewModel
    {
        private readonly IFsgsActivitiesSet _activitiesSet;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private IDocument _document;
        private Action<object> _navigateChecksViewAction;

        public FsgsDirtyDetailsViewModel(IFsgsActivitiesSet activitiesSet, IRegionManager regionManager, IHostContentFactory hostFactory)
        {
            _activitiesSet = activitiesSet;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmSendDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            _commands["View"] = new DelegateCommand(() => Open(true), () => _document != null);
            _commands["Edit"] = new DelegateCommand(() => Open(false), () => _document != null);
            _commands["Check"] = new DelegateCommand(Check, () => _document != null);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public UserDialogRequest ConfirmSendDialog { get; private set; }
        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest ConfirmDialog { get; private set; }

        public IDocument Document
        {
            get { return _document; }
        }

        public void SetDocument(IDocument document, Action<object> navigateChecksViewAction)
        {
            _document = document;
            _navigateChecksViewAction = navigateChecksViewAction;
            RaisePropertyChanged(() => Document);
        }

        private void Open(bool isView)
        {
            var activity = _activitiesSet.GetViewActivity(_document);
            activity.SetOpenModalAction(viewName =>
            {
                var host = _hostFactory.CreateHost();
                DialogRequest.Raise(host);
                _regionManager.RequestNavigate(host.RegionName, viewName);
            });
            activity.SetOpenModalAction(isView);
            activity.Run(new ProgressReportBackground());
        }

        private void Check()
        {
            var activity = _activitiesSet.GetCheckActivity(_document);
            activity.SetShowCheckResultsTo(true);
            activity.Run(new ProgressReportBackground());
            if (activity.IsDocumentValid == false)
                ErrorDialog.Raise("Документ содержит ошибки.");
            else if (activity.IsDocumentValid == true)
                InfoDialog.Raise("Ошибок не найдено.");
        }
    }
}
