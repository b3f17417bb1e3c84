/*
 * Gives derived attachment-list view models shared actions for a document's attachments: saving
 * one to disk, and opening it in one of three ways chosen by its Oid parameter. Some Oid values
 * open the attachment inside the application. They either publish an EditAdditionalDocumentEvent
 * after navigating a modal host, or render XML content as a PDF through the print facade.
 * Everything else goes to an external program. Connection and content reads run inside scopes from
 * the UoW service, and failures are reported through ErrorDialog rather than thrown.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using TORDALOR.Utility.Misc;
using LANBEREL.FormInfrastructure;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Helpers;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Tax.Module.Views
{
    internal abstract class BaseAttachmentsListViewModel : WithCommandsViewModel
    {
        protected readonly ITaxUoWService _uowService;
        protected readonly ITaxDalFacade _dalFacade;
        protected readonly IEventAggregator _eventAggregator;

        protected readonly IHostContentFactory _hostFactory;
        protected readonly IRegionManager _regionManager;

        protected readonly IFormSchemasFacade _schemasFacade;
        protected readonly IDocumentInfoFactory _docInfoFactory;
        protected readonly ILoggerFacade _logger;
        protected readonly ITaxPrintFacade _printFacade;
        private readonly IDocumentParamsCatalogFactory _paramsFactory;

        /// <summary>
        /// Not assigned in this class. OpenAttachment reads its IsDirty flag, and OpenPdf and
        /// CoreOpenAttachment read its RelatedRoute, so a derived class must set it before those
        /// paths run.
        /// </summary>
        protected IDocument _document;
        protected const string _xmlExtension = ".xml";
        protected const string _pdfExtension = ".pdf";
        protected const string _zipExtension = ".zip";

        public BaseAttachmentsListViewModel(
            ITaxUoWService uowService,
            ITaxDalFacade dalFacade,
            IEventAggregator eventAggregator,
            IHostContentFactory hostFactory,
            IRegionManager regionManager,
            IFormSchemasFacade schemasFacade,
            IDocumentInfoFactory docInfoFactory,
            ILoggerFacade logger,
            ITaxPrintFacade printFacade,
            IDocumentParamsCatalogFactory paramsFactory
            )
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _schemasFacade = schemasFacade;
            _docInfoFactory = docInfoFactory;
            _logger = logger;
            _printFacade = printFacade;
            _paramsFactory = paramsFactory;

            // The dialog requests are created once and have private setters, so every handler can
            // raise them without a null check.
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();
        }

        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Pre-fills the dialog with the attachment's original name, and cancelling does nothing.
        /// Any exception from writing is shown as SaveAttachmentsError formatted with its message
        /// rather than propagated.
        /// </summary>
        protected void HandleSaveAttachment(IAttachmentAdapter attachment)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = attachment.Attachment.OriginalName;
            using (dialog)
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        SaveAttachment(attachment.Attachment, dialog.FileName);
                        InfoDialog.Raise(Resources.Tax.Text.SaveAttachmentsSuccess);
                    }
                    catch (Exception exception)
                    {
                        ErrorDialog.Raise(string.Format(Resources.Tax.Text.SaveAttachmentsError, exception.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Creates or overwrites fileName with the attachment content. The stream is rewound to 0
        /// so that an earlier read, such as the XML check in OpenAttachment, doesn't shorten the
        /// copy. Null content writes no file.
        /// </summary>
        protected void SaveAttachment(IAttachment attachment, string fileName)
        {
            using (_uowService.GetReadonlyScope())
            {
                if (attachment.Content.IsNotNull())
                {
                    attachment.Content.Position = 0;
                    using (var fileStream = File.Create(fileName))
                        attachment.Content.StreamCopyTo(fileStream);
                }
            }
        }

        protected void OpenAttachment(IAttachmentAdapter attachment)
        {
            // A value that is not one of the listed strings, or is not a string (giving null
            // through as), falls through to OpenExternalAttachment.
            var param = attachment.Attachment.CommonAttachData.FirstOrDefault(s => s.Key == AttachmentParam.Oid).Value as string;
            switch (param)
            {
                case "1169012":
                case "1160200":
                case "1120459":
                case "1184014":
                    // An unsaved document opens the attachment read-only: IsDirty true gives
                    // ViewMode.View, and false gives ViewMode.Edit.
                    CoreOpenAttachment(attachment.Attachment, _document.IsDirty ? ViewMode.View : ViewMode.Edit);
                    return;
                case "1152006":
                case "1153007":
                    bool isXmlFile;
                    // The XML check reads the content, so it runs in a read-only scope that closes
                    // before either opener starts its own.
                    using (_uowService.GetReadonlyScope())
                        isXmlFile = attachment.Attachment.Content.IsXml();
                    if (isXmlFile)
                    {
                        OpenPdf(attachment.Attachment);
                    }
                    else
                    {
                        OpenExternalAttachment(attachment.Attachment);
                    }
                    return;
            }
            OpenExternalAttachment(attachment.Attachment);
        }

        /// <summary>
        /// In one scope, finds the route's single available connection with its procuration and
        /// detects the form from the content. It then checks that a print form exists and hands the
        /// bytes to the print facade. A missing form or print form, or more than one connection
        /// from SingleOrDefault, ends in ErrorDialog and a medium-priority log. No connection is
        /// passed on as null.
        /// </summary>
        protected virtual void OpenPdf(IAttachment attachment)
        {
            try
            {
                IConnection connection;
                IFormInfo formInfo;
                //Скобка только для using
                using (_uowService.GetScope())
                {
                    var connectionRepository = _dalFacade.Repositories.ConnectionRepository;
                    var param = new ConnectionQueryParam
                    {
                        IsAvailable = true,
                        RouteIdentifier = _document.RelatedRoute.Identifier.ToString()
                    };
                    connection = connectionRepository.Query(param, _dalFacade.Includes.ConnectionIncludesSet.IncludeProcuration).SingleOrDefault();
                    formInfo = _schemasFacade.DetectForm(attachment.Content);
                    if (formInfo == null)
                    {
                        throw new Exception(LANBEREL.Resources.Tax.Text.NoFindFormForPeriod);
                    }
                }
                // The print form is looked up by the "ZENDATRA" prefix together with the detected form
                // key.
                CompoundKey<string> dictionaryKey = new CompoundKey<string>("ZENDATRA", formInfo.Key);
                if (!_printFacade.CanPrintPdf(dictionaryKey))
                {
                    throw new Exception("Не найдена печатная форма");
                }
                // The catalog receives a delegate that re-reads the bytes when invoked, separate
                // from the array passed as the first argument.
                _printFacade.GetPdfAndOpen(attachment.Content.ReadAllBytes(), dictionaryKey,
                    _paramsFactory.CreateCatalogForAttachment(connection, _document, attachment, () => attachment.Content.ReadAllBytes()));
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
            }
        }

        /// <summary>
        /// Connection and form lookup match OpenPdf, but a missing form raises the error dialog
        /// instead of throwing. saveDocumentAction travels unchanged in the event argument, and
        /// exceptions are shown without logging.
        /// </summary>
        protected virtual void CoreOpenAttachment(IAttachment attachment, ViewMode viewMode, Func<IDocument> saveDocumentAction = null)
        {
            try
            {
                IConnection connection;
                IFormInfo formInfo;
                using (_uowService.GetScope())
                {
                    var connectionRepository = _dalFacade.Repositories.ConnectionRepository;
                    var param = new ConnectionQueryParam
                    {
                        IsAvailable = true,
                        RouteIdentifier = _document.RelatedRoute.Identifier.ToString()
                    };
                    connection = connectionRepository.Query(param, _dalFacade.Includes.ConnectionIncludesSet.IncludeProcuration).SingleOrDefault();
                    formInfo = _schemasFacade.DetectForm(attachment.Content);
                    if (formInfo == null)
                    {
                        ErrorDialog.Raise(LANBEREL.Resources.Tax.Text.NoFindFormForPeriod);
                    }
                }
                ITaxRoute route = _document.RelatedRoute;
                // Navigation precedes Publish. Prism's aggregator delivers only to handlers
                // subscribed at publish time, so a view model that subscribes when navigated to
                // still receives the argument.
                ShowModalView(Constants.ViewNames.TaxAdditionalDocumentView);
                _eventAggregator
                    .GetEvent<EditAdditionalDocumentEvent>()
                    .Publish(new EditAdditionalDocumentEventArg(_document, attachment, viewMode, connection, formInfo, route, saveDocumentAction));
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
            }
        }

        protected void OpenExternalAttachment(IAttachment attachment)
        {
            try
            {
                // A Win32Exception with ERROR_CANCELLED is ignored silently. Any other exception
                // is shown and logged at low priority.
                using (_uowService.GetReadonlyScope())
                {
                    ExternalFileHelper.OpenExternalFile(attachment.OriginalName, attachment.Content);
                }
            }
            catch (System.ComponentModel.Win32Exception exception)
            {
                if (exception.NativeErrorCode != (int)LANBEREL.Utility.WinErrorCodes.ERROR_CANCELLED)
                {
                    ErrorDialog.Raise(exception.Message);
                    _logger.Log(exception.FullMessage(), Category.Exception, Priority.Low);
                }
            }
            catch (Exception exception)
            {
                ErrorDialog.Raise(exception.Message);
                _logger.Log(exception.FullMessage(), Category.Exception, Priority.Low);
            }
        }

        /// <summary>
        /// The host is raised through DialogRequest first because navigation needs its RegionName.
        /// </summary>
        private void ShowModalView(string view)
        {
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, view);
        }
    }
}
