using System;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.WpfFormEngine;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Shows a statistical report in its form: the form is found from the document's content
    /// when the document arrives with <see cref="ViewDocumentEvent"/>.
    /// </summary>
    public class FsgsDocumentViewModel : WithCommandsViewModel, IFsgsDocumentViewModel
    {
        private readonly IFormControllerBuilder _controllerBuilder;
        private readonly IFsgsFormDetectService _formDetectService;
        private FrameworkElement _visualReportForm;
        private string _reportName;
        private string _version;
        private bool _isBusy;

        public FsgsDocumentViewModel(IEventAggregator eventAggregator, IFormControllerBuilder controllerBuilder, IFsgsFormDetectService formDetectService)
        {
            _controllerBuilder = controllerBuilder;
            _formDetectService = formDetectService;
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmCloseDialog = new UserDialogRequest();
            eventAggregator.GetEvent<ViewDocumentEvent>().Subscribe(OnViewDocument);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ConfirmCloseDialog { get; private set; }

        public FrameworkElement VisualReportForm
        {
            get { return _visualReportForm; }
            private set
            {
                _visualReportForm = value;
                RaisePropertyChanged(() => VisualReportForm);
            }
        }

        public string ReportName
        {
            get { return _reportName; }
            private set
            {
                _reportName = value;
                RaisePropertyChanged(() => ReportName);
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public string Version
        {
            get { return _version; }
            private set
            {
                _version = value;
                RaisePropertyChanged(() => Version);
            }
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        private void OnViewDocument(ViewDocumentEvent arg)
        {
            var document = arg.Document;
            ReportName = document.Description;
            Version = document.Version;
            if (document.Content.IsNull() || document.Content.Length == 0)
                return;
            IsBusy = true;
            try
            {
                var formName = _formDetectService.GetFormName(document.Content);
                if (!string.IsNullOrEmpty(formName))
                {
                    VisualReportForm = _controllerBuilder.Build().CreateForm(formName, new ParamsCatalog<object>(), document.Content.ReadAllBytes()) as FrameworkElement;
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
