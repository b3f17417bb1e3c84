namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Linq;
    using Microsoft.Practices.Prism.Commands;
    using LANBEREL.Repository.ProgressReport;
    using LANBEREL.Tax.DAL;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.DAL.QueryObjects;
    using LANBEREL.Tax.DAL.Services;
    using LANBEREL.Tax.LogicLayer.Activities;
    using LANBEREL.Tax.Module.Activities;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Details of a draft: it can be opened for editing, checked (the results go to the checks
    /// view), sent or removed.
    /// </summary>
    internal class TaxDirtyDetailsViewModel : WithCommandsViewModel, ITaxDirtyDetailsViewModel
    {
        private readonly ITaxActivitiesSet _activitiesSet;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private IDocument _document;
        private Action<object> _navigateChecksViewAction;

        public TaxDirtyDetailsViewModel(ITaxActivitiesSet activitiesSet, ITaxUoWService uowService, ITaxDalFacade dalFacade)
        {
            _activitiesSet = activitiesSet;
            _uowService = uowService;
            _dalFacade = dalFacade;
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmSendDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            ConfirmYesNoDialog = new UserDialogRequest();

            _commands["Edit"] = new DelegateCommand(Edit, () => _document != null);
            _commands["Check"] = new DelegateCommand(Check, () => _document != null);
            _commands["Send"] = new DelegateCommand(
                () => ConfirmSendDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", () => Run(() => _activitiesSet.GetSendDocumentActivity(_document, GetConnection())))),
                () => _document != null);
            _commands["Remove"] = new DelegateCommand(
                () => ConfirmDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", Remove)),
                () => _document != null);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public UserDialogRequest ConfirmSendDialog { get; private set; }
        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest ConfirmDialog { get; private set; }
        public UserDialogRequest ConfirmYesNoDialog { get; private set; }

        public IDocument Document
        {
            get { return _document; }
            private set
            {
                _document = value;
                RaisePropertyChanged(() => Document);
            }
        }

        public void SetDocument(IDocument document, Action<object> navigateChecksViewAction)
        {
            _navigateChecksViewAction = navigateChecksViewAction;
            Document = document;
        }

        private void Edit()
        {
            Run(() =>
            {
                var viewActivity = _activitiesSet.GetDocumentViewActivity(_document);
                viewActivity.SetOpenModalAction(false);
                return viewActivity;
            });
        }

        private void Check()
        {
            Run(() =>
            {
                var checkActivity = _activitiesSet.GetDocumentCheckActivity(_document);
                (checkActivity as CheckDocumentActivity)?.SetShowInPanelAction(_navigateChecksViewAction);
                return checkActivity;
            });
        }

        private void Remove()
        {
            Run(() => _activitiesSet.GetRemoveDocumentsActivity(_document, GetConnection(), true));
            Document = null;
        }

        private void Run(Func<LANBEREL.Repository.Activities.IActivity> getActivity)
        {
            try
            {
                getActivity().Run(new ProgressReportBackground());
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
            }
        }

        private IConnection GetConnection()
        {
            using (_uowService.GetReadonlyScope())
            {
                return _dalFacade.Repositories.ConnectionRepository
                    .Query(new ConnectionQueryParam { RouteIdentifier = _document.RelatedRoute.Identifier.ToString() })
                    .FirstOrDefault();
            }
        }
    }
}
