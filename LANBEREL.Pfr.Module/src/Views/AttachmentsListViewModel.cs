/*
 * A view model that lists the attachments of one transaction and lets the user save one, save all
 * of them into a folder, or open one. Each save or open first reloads the document through a
 * unit-of-work scope so that its content, transaction and signatures are present. Opening takes
 * one of three paths by content type: HTML is turned into a PDF and shown, XML with a known form
 * name is shown in a hosted view through region navigation and an event, and anything else is
 * written to a temp folder and started with its shell association. Failures of save and of HTML
 * conversion are shown through the error dialog request.
 */
namespace LANBEREL.Pfr.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using Pfr.DAL;
    using Pfr.DAL.Entities;
    using Pfr.DAL.Includes;
    using Pfr.DAL.Repositories;
    using Pfr.FormInfrastructure.Forms;
    using LANBEREL.FormInfrastructure;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.PrintDocuments.PDFService;
    using LANBEREL.Resources.Pfr;
    using LANBEREL.Utility;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF.Commands;
    using UnitOfWork;

    /// <summary>
    /// ViewModel для списка вложений
    /// </summary>
    public class AttachmentsListViewModel : WithCommandsViewModel, IAttachmentsListViewModel
    {
        private bool _canClose;
        private ITransaction _transaction;
        private IEnumerable<IDocument> _attachmentsList;
        protected IConnection _connection;
        protected IPfrDalFacade _dalFacade;
        private IPfrUoWService _uowService;
        protected IPfrFormDetectService _formDetectService;
        protected IRegionManager _regionManager;
        protected IHostContentFactory _hostFactory;
        protected IEventAggregator _eventAggregator;
        protected IPrintFacade _printFacade;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="dalFacade"></param>
        /// <param name="uowService"></param>
        public AttachmentsListViewModel(ITransaction transaction, IPfrDalFacade dalFacade, IPfrUoWService uowService,
            IPfrFormDetectService formDetectService, IRegionManager regionManager,
            IHostContentFactory hostFactory, IEventAggregator eventAggregator, IConnection connection,
            IPrintFacade printFacade)
        {
            _dalFacade = dalFacade;
            _transaction = transaction;
            _uowService = uowService;
            // The list is copied once here, so attachments added to the transaction later are not
            // seen.
            _attachmentsList = transaction.Attachments.ToList();
            _formDetectService = formDetectService;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _eventAggregator = eventAggregator;
            _connection = connection;
            _printFacade = printFacade;

            ConfigureCommands();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();
        }

        ~AttachmentsListViewModel()
        {
        }

        public IEnumerable<IDocument> AttachmentsList
        {
            get
            {
                // The getter yields from the current field on every enumeration, so callers that
                // enumerate twice, such as counting and then looping, both read whatever list is
                // held at that moment.
                foreach (var attachment in _attachmentsList)
                {
                    yield return attachment;
                }
            }
            private set
            {
                // The incoming sequence is copied into a new list before the change notification
                // is raised.
                _attachmentsList = new List<IDocument>(value);
                RaisePropertyChanged(() => AttachmentsList);
            }
        }

        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        private void ConfigureCommands()
        {
            // These keys in the inherited command table are what views bind to; the save and open
            // commands receive the clicked document as their parameter.
            _commands["SaveAttachmentCommand"] = new DelegateCommand<IDocument>(HandleSaveAttachment);
            _commands["SaveAllCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(SaveAllAttachments));
            _commands["OpenAttachment"] = new DelegateCommand<IDocument>(OpenAttachment);
        }

        private void HandleSaveAttachment(IDocument attachment)
        {
            // The dialog suggests the attachment's stored file name; if the user cancels, nothing
            // is reloaded or written.
            using (var fileDialog = new SaveFileDialog
            {
                FileName = attachment.FileName
            })
            {
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The success message is shown only if the write returns without an
                        // exception; any exception's message is put into the error text instead.
                        SaveAttachment(attachment, fileDialog.FileName);
                        InfoDialog.Raise(Text.SaveAttachmentsSuccess);
                    }
                    catch (Exception error)
                    {
                        ErrorDialog.Raise(string.Format(Text.SaveAttachmentsError, error.Message));
                    }
                }
            }
        }

        private void OpenAttachment(IDocument attachment)
        {
            // The passed document is replaced by the reloaded one, so every later step uses
            // freshly loaded content.
            attachment = ReloadAttachment(attachment);
            var fileName = attachment.FileName;

            var content = attachment.Content;
            if (content.IsHtml())
            {
                var bytes = content.ReadAllBytes();
                // The stream is rewound after being read in full so that it can still be read from
                // the start later.
                content.Position = 0;
                try
                {
                    _printFacade.GetPdfFromHtmlAndOpen(TransformHtml(bytes.GetEncoding().GetString(bytes)));
                }
                catch (Exception error)
                {
                    ErrorDialog.Raise(error.Message);
                }

                return;
            }

            // XML whose form name comes back null or empty does not return here and falls through
            // to the temp-file path below.
            if (content.IsXml())
            {
                var formName = _formDetectService.GetFormName(content);
                if (!String.IsNullOrEmpty(formName))
                {
                    var host = _hostFactory.CreateHost();
                    DialogRequest.Raise(host);
                    // Navigation into the new host's region is requested before the event is
                    // published, and the event carries the connection, the reloaded document and
                    // the detected form name.
                    _regionManager.RequestNavigate(host.RegionName, Constants.ViewNames.AttachmentView);
                    _eventAggregator.GetEvent<Events.ShowAttachmentEvent>()
                        .Publish(new Events.ShowAttachmentEventArg
                        {
                            Connection = _connection,
                            Document = attachment,
                            FormName = formName
                        });
                    return;
                }
            }

            try
            {
                // GetTempFileName creates an empty file such as tmpAB12.tmp; its name without the
                // extension, tmpAB12, becomes a new folder, so each opened file gets its own
                // folder and keeps its original name.
                string tmpFolder = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetTempFileName()));
                Directory.CreateDirectory(tmpFolder);
                string fullName = Path.Combine(tmpFolder, Path.GetFileName(fileName));
                using (FileStream fs = File.Create(fullName))
                {
                    // The content is rewound before copying, since the type checks above may have
                    // moved the position.
                    content.Position = 0;
                    content.StreamCopyTo(fs);
                }

                var processStartInfo = new ProcessStartInfo(fullName)
                                           {
                                               ErrorDialog = true
                                           };
                // ErrorDialog lets the shell show its own message if the file can't be opened.
                Process.Start(processStartInfo);
            }
            catch (System.ComponentModel.Win32Exception error)
            {
                // Only the cancelled error code is ignored; any other Win32 error is rethrown to
                // the caller.
                if (error.NativeErrorCode != (int)WinErrorCodes.ERROR_CANCELLED)
                {
                    throw;
                }
            }
        }

        private string TransformHtml(string html)
        {
            // The match stops at the first quote after charset. So
            // charset=windows-1251" /> becomes charset=utf-8" />. Every such match in the text is
            // replaced.
            const string charsetElement = @"charset[^""]*""";

            var regex = new Regex(charsetElement);
            if (regex.IsMatch(html))
            {
                return regex.Replace(html, "charset=utf-8\"");
            }

            // When the text has no charset declaration at all, a UTF-8 meta tag is put in front of
            // the whole document.
            return @"<meta http-equiv=""Content-Type"" content=""text/html;charset=utf-8""/>" + html;
        }

        private IDocument ReloadAttachment(IDocument attachment)
        {
            using (_uowService.GetScope())
            {
                var repo = _dalFacade.Repositories.DocumentRepository;
                var includes = _dalFacade.Includes.DocuemntIncludesSet;

                // The includes chain loads the transaction, content and signatures together, and
                // the reload happens inside the scope that the using block disposes.
                attachment = repo.Reload(attachment, includes.LoadTransaction.With(includes.LoadContent).With(includes.LoadSignatures));
            }

            return attachment;
        }

        private void SaveAllAttachments()
        {
            // With an empty list no folder dialog is shown and nothing is reported.
            if (AttachmentsList.Count() > 0)
            {
                using (var dlg = new System.Windows.Forms.FolderBrowserDialog())
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            foreach (var attachment in AttachmentsList)
                            {
                                // Only the file-name part of each stored name is kept, so every
                                // attachment lands directly in the chosen folder; File.Create
                                // overwrites, so two attachments with the same name leave the one
                                // written last.
                                SaveAttachment(attachment, dlg.SelectedPath + "\\" + Path.GetFileName(attachment.FileName));
                            }
                            // The first failing attachment stops the loop and shows the error;
                            // files already written stay in the folder.
                            InfoDialog.Raise(Text.SaveAttachmentsSuccess);
                        }
                        catch (Exception error)
                        {
                            ErrorDialog.Raise(string.Format(Text.SaveAttachmentsError, error.Message));
                        }
                    }
                }
            }
        }

        private void CloseWithoutSave()
        {
            CanCloseDialog = true;
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                // Each set raises a change notification, even when the value is unchanged.
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }

        }

        private void SaveAttachment(IDocument attachment, string fileName)
        {
            attachment = ReloadAttachment(attachment);

            // If the reloaded document has no content, no file is created and no error is raised,
            // so callers still report success.
            if (attachment.Content.IsNotNull())
            {
                // The stream is rewound first because the same content object may already have
                // been read.
                attachment.Content.Position = 0;
                using (FileStream fs = File.Create(fileName))
                {
                    attachment.Content.StreamCopyTo(fs);
                }
            }
        }
    }
}
