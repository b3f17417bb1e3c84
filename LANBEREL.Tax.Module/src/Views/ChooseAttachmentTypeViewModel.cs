namespace LANBEREL.Tax.Module.Views
{
    using System;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.DAL.Enums;
    using LANBEREL.Tax.Module.Constants;
    using LANBEREL.Tax.Module.Events;
    using LANBEREL.FormInfrastructure;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Модель представления выбора типа прикреплений.
    /// </summary>
    public class ChooseAttachmentTypeViewModel : WithCommandsViewModel, IChooseAttachmentTypeViewModel
    {
        /// <summary>
        /// Локальный агрегатор событий.
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Признак необходимости закрытия окна.
        /// </summary>
        private bool _canCloseDialog;

        /// <summary>
        /// Текущий документ.
        /// </summary>
        private IDocument _document;

        /// <summary>
        /// Действие (продолжение открытия формы прикреплений).
        /// </summary>
        private Action _continuation;

        /// <summary>
        /// Действие по отображению формы модально.
        /// </summary>
        private Action<string> _showModalAction;
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ChooseAttachmentTypeViewModel"/>.
        /// </summary>
        /// <param name="eventAggregator">Используемый агрегатор событий.</param>
        public ChooseAttachmentTypeViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            // Commands are registered here, so the command keys exist before the view binds to
            // them.
            ConfigureCommands();
        }

        /// <inheritdoc/>
        public bool CanCloseDialog
        {
            get
            {
                return _canCloseDialog;
            }

            set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// Установить метод продолжения и открываемый документ.
        /// </summary>
        /// <param name="document">Открываемый документ.</param>
        /// <param name="continuation">Метод продолжения.</param>
        public void SetContinuationAndDocument(IDocument document, Action continuation)
        {
            _document = document;
            _continuation = continuation;
            // CanChooseDocScan depends on _document, so bindings are told to re-read it whenever
            // the document changes.
            RaisePropertyChanged(() => CanChooseDocScan);
        }

        /// <summary>
        /// Установить действие по отображению формы модально.
        /// </summary>
        /// <param name="showAction">Действие по отображению формы модально (в качестве аргумента передается имя открываемой формы).</param>
        public void SetShowModalAction(Action<string> showAction)
        {
            _showModalAction = showAction;
        }

        /// <summary>
        /// Конфигурирует команды.
        /// </summary>
        protected void ConfigureCommands()
        {
            Commands["XmlChoose"] = new DelegateCommand(() => ChooseType(AttachmentType.Normal));
            Commands["ScanChoose"] = new DelegateCommand(() => ChooseType(AttachmentType.Scan));
            Commands["Close"] = new DelegateCommand(() => CanCloseDialog = true);
        }

        /// <inheritdoc/>
        public bool CanChooseDocScan
        {
            get
            {
                // Scan choice is available only once SetContinuationAndDocument has supplied a
                // non-null document.
                return _document.IsNotNull();
            }
        }

        /// <summary>
        /// Выбрать тип прикрепления.
        /// </summary>
        /// <param name="type">Тип прикрепления.</param>
        protected void ChooseType(AttachmentType type)
        {
            // The target view is shown before the event is published, so that whatever handles
            // SetDocumentForAttachmentsEvent already exists when the event arrives.
            _showModalAction(ViewNames.InventoryAttachmentsView);
            var e = new SetDocumentForAttachmentsEvent
            {
                Document = _document,
                Continuation = _continuation,
                ChoisedAttachType = type,
                ViewMode = ViewMode.Edit
            };

            // The continuation travels inside the event, so this chooser never calls it itself.
            _eventAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Publish(e);
            // Setting this flag signals the host to close the type chooser after handing off to
            // the attachments form.
            CanCloseDialog = true;
        }
    }
}
