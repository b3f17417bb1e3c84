/*
 * Drives a small dialog for picking how motivated opinions are attached: XML or scan. The caller
 * first hands over the document and a continuation through SetContinuationAndDocument, and
 * supplies through SetShowModalAction a callback that opens a modal view by name. Choosing a type
 * opens the motivated-opinions view through that callback, publishes
 * SetDocumentForAttachmentsEvent with the document, continuation, chosen type and edit mode, then
 * closes this dialog. Both setters must run before a choose command, otherwise the null callback
 * makes ChooseType throw. The Close command closes without publishing anything.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility.MVVM;
using System;

namespace LANBEREL.Tax.Module.Views
{
    public class PredostMotivMnenChooseViewModel: WithCommandsViewModel, IPredostMotivMnenChooseViewModel
    {
        #region Defines

        private IEventAggregator _eventAggregator;
        private bool _canCloseDialog;
        private IDocument _document;
        /// <summary>
        /// Never invoked here; only carried onward in the published event.
        /// </summary>
        private Action _continuation;
        private Action<string> _showModalAction;

        #endregion

        #region Constructors

        public PredostMotivMnenChooseViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            ConfigureCommands();
        }

        #endregion

        #region Properties

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Values are stored without checks, so nulls are forwarded as they are in the event.
        /// </summary>
        public void SetContinuationAndDocument(IDocument document, Action continuation)
        {
            _document = document;
            _continuation = continuation;
        }

        public void SetShowModalAction(Action<string> showAction)
        {
            _showModalAction = showAction;
        }

        #endregion

        #region Commands

        protected void ConfigureCommands()
        {
            _commands["XmlChoose"] = new DelegateCommand(() => ChooseType(AttachmentType.Xml));
            _commands["ScanChoose"] = new DelegateCommand(() => ChooseType(AttachmentType.Scan));
            // Unlike the choose commands, this opens no view and publishes no event.
            _commands["Close"] = new DelegateCommand(() =>
                                                         {
                                                             CanCloseDialog = true;
                                                         });
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Shared by both choose commands; the type only changes ChoisedAttachType in the event.
        /// </summary>
        protected void ChooseType(AttachmentType type)
        {
            //открывает модальное окно предоставления мотивированных мнений
            _showModalAction.Invoke(ViewNames.PredostMotivMnenView);

            // Отправляет в это окно событие с описанием открываемой формы предоставия мотивированных мнений
            var arg = new SetDocumentForAttachmentsEvent
                          {
                              Document = _document, 
                              Continuation = _continuation,
                              ChoisedAttachType = type,
                              ViewMode = LANBEREL.FormInfrastructure.ViewMode.Edit
                          };
            _eventAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Publish(arg);

            // Set last, so the dialog closes only after the modal call and the publish return
            // without throwing.
            this.CanCloseDialog = true;
        }

        #endregion
    }
}
