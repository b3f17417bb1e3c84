/*
 * Lets the user view and edit the files attached to each СвНевозмПред entry of the main document,
 * whose XML content is deserialized into a Файл object when the view model is built. Each entry
 * becomes one Part1125045 group holding the document attachments whose Name appears in its ИмяФайл
 * list. The mode chosen at construction decides whether files can be added to a group or saved to
 * disk. On CloseCommand the group contents are written back into _file, the document content is
 * reserialized, and the attachments service is asked to sync. _file is shared between loading and
 * saving, and writing back depends on the groups staying in СвНевозмПред order.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Xml.Serialization;

    using LANBEREL.FormInfrastructure;
    using FormInfrastructure.Forms;
    using LANBEREL.FormInfrastructure.SearchParamEngine;
    using FormInfrastructure.XmlRepresentation.ON_UVNPDUS_1_918_01_05_02_01;
    using Infrastructure.Interface.Services;
    using LogicLayer;
    using LogicLayer.Services;
    using LogicLayer.WorkWithDocuments.Attachments;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;
    using Repository.Enums;
    using Events;
    using Tax.DAL;
    using Tax.DAL.Entities;
    using Tax.DAL.Enums;
    using Tax.DAL.Services;
    using Tax.Repository.FileNames;
    using Tax.Repository.Services;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.IO;
    using LANBEREL.Utility.Services;
    using LANBEREL.Utility.WPF.Commands;

    /// <summary>
    /// Class for attachments by ImpossPresent document
    /// </summary>
    internal class ImpossPresentAttachmentsViewModel : BaseAttachmentsListViewModel,
        IImpossPresentAttachmentsViewModel
    {
        /// <summary>
        /// Register dialog request for confirm closing
        /// </summary>
        public UserDialogRequest ConfirmDialog { get; private set; }

        /// <summary>
        /// List of attachments's
        /// </summary>
        public ObservableCollection<Views.AttachmentsView.ImpossPresent.Part1125045> Part1125045List { get; private set; }

        /// <summary>
        /// The view is not kept alive after closing
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Fixed at construction; decides which commands ConfigureCommands registers and is passed
        /// to each group.
        /// </summary>
        private readonly ViewMode _viewMode;

        /// <summary>
        /// Method save main document
        /// </summary>
        private readonly Func<IDocument> _saveMainDocumentAction;  

        private readonly ITransportLayerFacade _transportFacade;  

        private readonly ISearchParamEngineService _searchParam;  

        private IAttachmentsService _attachmentsService;

        private readonly IDialogService _dialogService;

        private readonly IContentTypeService _contentTypeService;

        private readonly IFileService _fileService;

        private bool _canCloseDialog;

        /// <summary>
        /// Deserialized document content, kept so that closing edits and reserializes this same
        /// object instead of reading the stream again.
        /// </summary>
        private Файл _file;

        public void ConfirmNavigationRequest(NavigationContext navigationContext, System.Action<bool> continuationCallback)
        {
            // Always lets navigation away continue without asking.
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false means the region never reuses this instance for a navigation
            // request.
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Every set raises the change notification, even when the value is unchanged.
        /// </summary>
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
        /// Dependencies are stored before ConfigurePart1125045 runs, because loading reads
        /// _document and passes _viewMode to each group.
        /// </summary>
        public ImpossPresentAttachmentsViewModel(
            IDocument document,
            IAttachmentsService attachmentsService,
            ViewMode viewMode,
            IEventAggregator eventAggregator,
            ITaxUoWService uowService,
            ITaxDalFacade dalFacade,
            IHostContentFactory hostFactory,
            IRegionManager regionManager,
            IFormSchemasFacade schemasFacade,
            ITransportLayerFacade transportFacade,
            ISearchParamEngineService searchParam,
            IDocumentInfoFactory docInfoFactory,
            Func<IDocument> saveMainDocumentAction,
            ILoggerFacade logger,
            IDialogService dialogService,
            IContentTypeService contentTypeService,
            IFileService fileService,
            ITaxPrintFacade printFacade,
            IDocumentParamsCatalogFactory paramsFactory)
            : base(uowService, dalFacade, eventAggregator, hostFactory, regionManager, schemasFacade, docInfoFactory, logger, printFacade, paramsFactory)
        {
            _attachmentsService = attachmentsService;
            _transportFacade = transportFacade;
            _searchParam = searchParam;
            _saveMainDocumentAction = saveMainDocumentAction;
            _dialogService = dialogService;
            _contentTypeService = contentTypeService;
            _fileService = fileService;
            _document = document;
            _viewMode = viewMode;

            Part1125045List = new ObservableCollection<Views.AttachmentsView.ImpossPresent.Part1125045>();
            ConfigurePart1125045();

            ConfigureCommands();
            ConfirmDialog = new UserDialogRequest();
        }
        
        private void ConfigureCommands()
        {
            _commands["CloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleCloseCommand));
            _commands["CloseWithoutSaveCommand"] = new DelegateCommand(HandleCloseWithoutSave);
            _commands["OpenAttachmentCommand"] = new DelegateCommand<IAttachment>(
                OpenExternalAttachment);

            // Add is registered only outside View mode and Save only in View mode, so exactly one
            // of the two exists.
            if (_viewMode != ViewMode.View)
            {
                _commands["AddAttachmentCommand"] = new DelegateCommand<Views.AttachmentsView.ImpossPresent.Part1125045>(
                    HandleAddAttachment);
            }

            if (_viewMode == ViewMode.View)
            {
                _commands["SaveAttachmentCommand"] = new DelegateCommand<IAttachment>(
                    HandleSaveAttachment);
            }
        }         

        private void HandleAddAttachment(Views.AttachmentsView.ImpossPresent.Part1125045 selectedPart)
        {
            // The file dialog filter is limited to these four content types.
            AddAttachment(selectedPart, ContentType.Scan, ContentType.Photo, ContentType.OutgoingDocument, ContentType.IncomingDocument);
        }

        private void HandleSaveAttachment(IAttachment attachment)
        {
            var dialogResult = _dialogService.ExecuteSaveFileDialog(attachment.OriginalName);

            // A cancelled dialog saves nothing.
            if (dialogResult.First == System.Windows.Forms.DialogResult.OK)
            {
                SaveAttachment(attachment, dialogResult.Second);
            }
        }

        private void HandleCloseWithoutSave()
        {
            // Closes without syncing, so attachments added since opening are not written into the
            // document.
            CanCloseDialog = true;
        }

        private void HandleCloseCommand()
        {
            // Syncing runs before the event so that subscribers receive the document with its
            // updated content and attachment list.
            SyncAttachmentsWithDocumentObject();
            _eventAggregator.GetEvent<CloseAttachmentDialodEvent>().Publish(_document);
            CanCloseDialog = true;
        }               
             

        private void ConfigurePart1125045()
        {
            // Rewinds the stream so deserialization starts at the beginning even if the stream was
            // read before.
            _document.Content.Position = 0;
            _file = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(_document.Content);

            if (_file.Документ.СвНевозмПред.IsNotNull())
            {
                foreach (var svedNevozm in _file.Документ.СвНевозмПред)
                {
                    var attacmentsPart = new Views.AttachmentsView.ImpossPresent.Part1125045(_viewMode);

                    if (svedNevozm.ИмяФайл.IsNotNull())
                    {
                        foreach (var attach in svedNevozm.ИмяФайл)
                        {
                            // Attachments are matched by Name; a name with no matching attachment
                            // is skipped, and if several attachments share a name, only the first
                            // is used.
                            var attachDocum = _document.Attachments.FirstOrDefault(a => a.Name == attach);
                            if (attachDocum.IsNotNull())
                            {
                                attacmentsPart.AttachmentsList.Add(attachDocum);
                            }
                        }
                    }

                    // Groups are added even when empty, so the list index of a group matches its
                    // СвНевозмПред index.
                    Part1125045List.Add(attacmentsPart);
                }
            }
        }

        private void AddAttachment(Views.AttachmentsView.ImpossPresent.Part1125045 svedNevozm, params ContentType[] types)
        {
            var filter = _contentTypeService.GetFilterFromContentTypes(types);
            var dialogResult = _dialogService.ExecuteSelectFileDialog(filter);
            if (dialogResult.First == System.Windows.Forms.DialogResult.OK)
            {
                // Only the file name part is kept, e.g. C:\scans\a.pdf gives a.pdf, which Rename
                // may then replace.
                var filename = Path.GetFileName(dialogResult.Second);
                var attachment = CreateAttachment(filename);
                // The content type comes from the extension of the chosen path, e.g. .pdf.
                attachment.ContentType = _contentTypeService.ContentTypeByExtension(Path.GetExtension(dialogResult.Second));
                using (var fileStream = _fileService.OpenFile(dialogResult.Second))
                {
                    // Reset so the copy includes the whole file.
                    fileStream.Position = 0;
                    fileStream.StreamCopyTo(attachment.Content);
                }
                svedNevozm.AttachmentsList.Add(attachment);
            }
        }

        private void SyncAttachmentsWithDocumentObject()
        {
            foreach (var svedNevozm in Part1125045List)
            {
                if (svedNevozm.AttachmentsList.IsNotNull())
                {
                    // IndexOf gives the position of the group in the list, which equals the entry
                    // index because the groups were built in СвНевозмПред order; the entry's
                    // ИмяФайл is replaced with the names now in the group.
                    _file.Документ.СвНевозмПред[Part1125045List.IndexOf(svedNevozm)].ИмяФайл = svedNevozm.AttachmentsList.Select(a => a.Name).ToArray();
                }
            }
            // The attachment list is replaced by all groups' attachments concatenated, so
            // attachments that no entry referenced at load time are dropped.
            _document.Attachments = Part1125045List.SelectMany(a => a.AttachmentsList).ToArray();
            // Truncating first ensures no bytes from a longer earlier XML remain after the new
            // serialization.
            _document.Content.SetLength(0);
            new XmlSerializer(typeof(Файл)).Serialize(_document.Content, _file);
            _attachmentsService.SyncAttachments(_document);
        }

        private IAttachment CreateAttachment(string name)
        {
            var attachment = new AttachmentEntity(_logger);
            attachment.Identifier = Guid.NewGuid();
            // OriginalName keeps the chosen file name, which is later offered as the default in
            // the save dialog, while Rename may replace Name.
            attachment.Name = attachment.OriginalName = name;
            attachment.Type = AttachmentType.UserDefined;
            attachment.CreationDate = DateTime.Now;
            Rename(attachment);
            return attachment;
        }           

        private void Rename(IAttachment attachment)
        {
            // Names that already match the inventory scan pattern are kept as they are.
            if (!InventoryScanAttachmentFileName.IsMatch(attachment.Name))
            {
                var currDate = DateTime.Now;
                var guid = Guid.NewGuid().ToString().ToUpper();
                var interServiceDocCode = "PR";
                var xmlName = XmlTaxFileName.Parse(_document.Name);

                // Individuals are identified by INN alone; otherwise the INN is followed by the
                // KPP.
                var senderId = xmlName.IsIndividual ? xmlName.Inn : xmlName.Inn + xmlName.Kpp;
                var sentDate = string.Empty;
                // The date is written as eight digits: year, month and day.
                sentDate = currDate.ToString("yyyyMMdd");

                // The new name combines the fixed code "PR", the sender id, the tax code of the
                // related route, a fresh upper-case GUID, the date and the attachment's own
                // identifier in upper case.
                attachment.Name = InventoryScanAttachmentFileName.Create(
                        interServiceDocCode,
                        senderId,
                        _document.RelatedRoute.TaxCode,
                        guid,
                        sentDate,
                        attachment.Identifier.ToString().ToUpper());
            }
        }
    }
}
