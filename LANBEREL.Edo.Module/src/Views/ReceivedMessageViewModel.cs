/*
 * Backs the screen for one received message in electronic document exchange. A ViewMessageEvent
 * delivers the opened document. The view model then loads the incoming exchanges for its group or
 * related message, builds document and attachment adapters, and reads the letter text and theme
 * from the main document. User commands view or export documents and attachments, show signatures,
 * accept or reject signatures, request clarification, create, edit and send a buyer's answer, and
 * start, accept or reject a cancellation. Most changing actions follow one pattern: reload the
 * exchange inside a unit-of-work scope, run a processor from the user-processing factory, save and
 * commit, then reload all exchanges and rebuild the adapters. SendMessage runs these actions
 * together with mail and reporting-send activities, and the view navigates back once the progress
 * view closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using global::Edo.Repository.Xml.Format.LETTER;
using global::Edo.Repository.Xml.Format.LETTER_OLD;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.FormInfrastructure.TALMETRA;
using LANBEREL.Edo.FormInfrastructure.Formservice;
using LANBEREL.Edo.FormInfrastructure.Formservice.Facade;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Module.Constants;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Factories;
using LANBEREL.Edo.Module.Views.EdoDocumentViewUtility;
using static LANBEREL.Edo.Repository.Constants;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;

using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Converting;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Helpers;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Specifications;
using LANBEREL.Utility.Transforms;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Edo.FormInfrastructure.Entities;

namespace LANBEREL.Edo.Module.Views
{
	/// <summary>
	/// Implements INavigationAware for two reasons: Prism hands it the navigation journal that
	/// GoBack and CloseView use, and leaving the view removes the ViewMessageEvent subscription.
	/// </summary>
	public class ReceivedMessageViewModel : WithCommandsViewModel, IReceivedMessageViewModel,
	                                        INavigationAware
	{
		#region Fields

		private IEdoSearchParamEngineService _searchParamService;
		private IEdoDalFacade _dalFacade;
		private IEdoUoWService _uowService;
		private IExchangeUserProcessingFactory _exchangeUserProcessingFactory;
		private IErrorsHandlerService _notCriticalErrorsHandlerServices;
		private IHostContentFactory _hostFactory;
		private IRegionManager _regionManager;
		private IEdoActivitiesSet _activitesSet;
		private IEventAggregator _eventAggregator;
		private ISerializationService _serializationService;
		private readonly IEdoFormInfoRepository _formInfoRep;
		private readonly IDocumentTransformFactory _transformFactory;
		private readonly IWindowsIdentifyService _identityService;
		private readonly IFormSchemasFacade _schemasFacade;
		private readonly IDocumentSummaryService _summaryService;
		private readonly ICounterAgentWcfService _contractorService;
		private readonly IDocExFactory _docExFactory;
		private readonly IEdoTalmetraService _talmetraService;
		private string _letterContent;
		private ICompany _forCompanyLetter;
		private IContractingParty _fromContractingParty;
		/// <summary>
		/// The document delivered by the open event. SetupViewModel replaces it with a copy
		/// reloaded together with its content, and the sign-info callback saves this instance.
		/// </summary>
		private IDocument _mainDocument;
		/// <summary>
		/// The attachment selected when the message was opened. When it is non-null it wins over
		/// _selectedDocument in SetupAdapters, and attachments are listed before documents.
		/// </summary>
		private IAttachment _selectedAttachments;
		private IEnumerable<BaseDocumentAdapter> _adapters;
		/// <summary>
		/// The document selected on open. SetupAdapters uses it only when no attachment was
		/// selected, and then reads its Identifier.
		/// </summary>
		private IDocument _selectedDocument;
		/// <summary>
		/// The incoming exchanges loaded on open and replaced by ReloadExchanges after each action.
		/// Most lookups and can-execute checks search this list, so it must contain the exchange of
		/// any document or attachment a command receives.
		/// </summary>
		private IEnumerable<IDocumentExchange> _exchanges;
		private string _letterTheme;
		/// <summary>
		/// Set in SetupViewModel from the contractor service. Starting, accepting and rejecting a
		/// cancellation all require it to be true; opening an existing cancellation does not.
		/// </summary>
		private bool _contractorUseCancellation;
		/// <summary>
		/// Assigned in OnNavigatedTo and null before that. CanHandleGoBack and CloseView test it
		/// for null before going back.
		/// </summary>
		private IRegionNavigationJournal _navigationJournal;
		private IDocumentParamsCatalogFactory _paramsFactory;
		/// <summary>
		/// Built by ConfigureParamsCatalog when an answer is created. The previous catalog, null
		/// the first time, is passed back to the factory on each call.
		/// </summary>
		private IParamsCatalog<object> _formParamsCatalog;

		#endregion

		#region Ctor

		/// <summary>
		/// Receives all services by injection, builds the command table, the dialog requests and an
		/// empty Documents list, and subscribes to ViewMessageEvent so a later open event can fill
		/// the view.
		/// </summary>
		public ReceivedMessageViewModel(
			IEdoUoWService uowService,
			IEdoDalFacade dalFacade,
			IExchangeUserProcessingFactory exchangeUserProcessingFactory,
			IErrorsHandlerService notCriticalErrorsHandlerServices, 
			IHostContentFactory hostFactory,
			IRegionManager regionManager,
			IEdoActivitiesSet activitesSet,
			IEventAggregator eventAggregator,
			ISerializationService serializationService, 
			IEdoSearchParamEngineService searchParamService, 
			IEdoFormInfoRepository formInfoRep,
			IDocumentTransformFactory transformFactory,
			IDocumentParamsCatalogFactory paramsFactory, IWindowsIdentifyService identityService,
			IFormSchemasFacade schemasFacade, IDocumentSummaryService summaryService,
			ICounterAgentWcfService contractorService, IDocExFactory docExFactory, IEdoTalmetraService talmetraService)
		{
			// The commands only capture handler delegates, and those handlers read the injected
			// fields only when executed, so building the commands before the assignments below
			// does not touch unassigned fields.
			ConfigureCommands();

			UserRequest = new CanCloseUserDialogRequestt();
			_dalFacade = dalFacade;
			_uowService = uowService;
			_exchangeUserProcessingFactory = exchangeUserProcessingFactory;
			_notCriticalErrorsHandlerServices = notCriticalErrorsHandlerServices;
			_hostFactory = hostFactory;
			_regionManager = regionManager;
			_activitesSet = activitesSet;
			_eventAggregator = eventAggregator;
			_serializationService = serializationService;
			_searchParamService = searchParamService;
			_formInfoRep = formInfoRep;
			_transformFactory = transformFactory;
			_paramsFactory = paramsFactory;
			_identityService = identityService;
			_schemasFacade = schemasFacade;
			_summaryService = summaryService;
			_contractorService = contractorService;
			_docExFactory = docExFactory;
			_talmetraService = talmetraService;

			InfoDialog = new UserDialogRequest();
			ErrorDialog = new UserDialogRequest();
			RejectDialog = new UserDialogRequest();
			DialogRequest = new CanCloseUserDialogRequestt();

			// Runs after _eventAggregator has been assigned. The subscription lasts until
			// OnNavigatedFrom or CloseView removes it.
			SubscribeEvents();

			// Bindings start with an empty list rather than null until HandleOpenDocumentEvent
			// supplies exchanges.
			Documents = new ObservableCollection<BaseDocumentAdapter>();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Raised with a fresh host before showing the sign-info view or the progress view in that
		/// host's region.
		/// </summary>
		public CanCloseUserDialogRequestt UserRequest { get; private set; }

		public UserDialogRequest InfoDialog { get; private set; }

		public UserDialogRequest ErrorDialog { get; private set; }

		/// <summary>
		/// Collects a free-text reason before a clarification note is created, for a whole document
		/// or for one attachment.
		/// </summary>
		public UserDialogRequest RejectDialog { get; private set; }

		/// <summary>
		/// Collects the reason text when a cancellation is started or an incoming one is rejected.
		/// </summary>
		public UserDialogRequest CancellationDialog { get; } = new UserDialogRequest();
		/// <summary>
		/// Asks whether to send the answer anyway after the format-logic check reports errors.
		/// </summary>
		public UserDialogRequest ConfirmDialog { get; } = new UserDialogRequest();

		/// <summary>
		/// Raised by ShowModalView with a fresh host, into which the document view is then
		/// navigated.
		/// </summary>
		public CanCloseUserDialogRequestt DialogRequest { get; private set; }

		/// <summary>
		/// The adapters shown in the list. SetupAdapters rebuilds it after the message is opened
		/// and after each completed action, and the setter raises change notification for the
		/// binding.
		/// </summary>
		public IEnumerable<BaseDocumentAdapter> Documents
		{
			get { return _adapters; }
			private set
			{
				_adapters = value;
				RaisePropertyChanged(() => Documents);
			}
		}

		public string LetterTheme
		{
			get { return _letterTheme; }
			private set
			{
				_letterTheme = value;
				RaisePropertyChanged(() => LetterTheme);
			}
		}

		public string LetterContent
		{
			get { return _letterContent; }
			set
			{
				_letterContent = value;
				RaisePropertyChanged(() => LetterContent);
			}
		}

		public ICompany ForCompanyLetter
		{
			get { return _forCompanyLetter; }
			set
			{
				_forCompanyLetter = value;
				RaisePropertyChanged(() => ForCompanyLetter);
			}
		}

		public IContractingParty FromContractingParty
		{
			get { return _fromContractingParty; }
			set
			{
				_fromContractingParty = value;
				RaisePropertyChanged(() => FromContractingParty);
			}
		}

		#endregion

		#region INavigationAware implementation

		/// <summary>
		/// Returning false makes Prism create a new instance for later navigation requests instead
		/// of reusing this one, so each opened message gets fresh state.
		/// </summary>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return false;
		}

		/// <summary>
		/// Leaving the view drops the event subscription, so an inactive instance no longer reacts
		/// to open events.
		/// </summary>
		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			UnsubscribeEvents();
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			// The journal is kept for CloseView and the GoBack command; before this call both
			// treat the journal as missing.
			_navigationJournal = navigationContext.NavigationService.Journal;
		}

		#endregion

		#region Command Handlers

        /// <summary>
        /// Builds the named command table. Commands whose availability depends on document state
        /// use can-execute predicates, and some are wrapped in AutoCanExecuteCommandWrapper. The
        /// view, export and accept-sign commands have no predicate.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands = new CommandCollection();

            _commands["ViewAttachment"] = new DelegateCommand<IAttachment>(HandleViewAttachment);
            _commands["ViewDocument"] = new DelegateCommand<IDocument>(HandleViewDocument);
            _commands["AcceptSign"] = new DelegateCommand<IAttachment>(AcceptSign);

            // Clarification on a single attachment is allowed only while
            // CanRequireClarificationAttachment holds for that attachment's status and exchange.
            _commands["RequireClarificationAttachmentCommand"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand<IAttachment>(RequireClarificationAttachmentHandle,
                                                                                CanRequireClarificationAttachment));

            _commands["RequireClarification"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand<IDocument>(HandleRequireClarification, CanRequireClarification));

            _commands["ExportAttachment"] = new DelegateCommand<IEdoExchangeMember>(HandleExportAttachmnet);
            _commands["ExportInvoice"] = new DelegateCommand<IDocument>(HandleExportInvoice);
            _commands["GoBack"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoBack, CanHandleGoBack));
            _commands["ShowAttachmentSignInfo"] = new DelegateCommand<IEdoExchangeMember>(ShowAttachmentSignInfoHandler,
                                                                                                   CanShowAttachmentSignInfo);
            _commands["ExportAttachmentWithSign"] =
                new DelegateCommand<IEdoExchangeMember>(ExportAttachmentWithSignHandle, CanExportAttachmentWithSignHandle);

            _commands["DoAnswer"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<IDocument>(DoAnswerHandle, CanDoAnswerHandle));
            _commands["ViewAnswer"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand<IDocument>(ViewAnswerHandle, CanViewAnswerHandle));
            _commands["EditAnswer"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand<IDocument>(EditAnswerHandle, CanEditAnswerHandle));
            _commands["SendAnswer"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand<IDocument>(SendAnswerHandle, CanSendAnswerHandle));

            // The four cancellation commands take a BaseDocumentAdapter rather than a document,
            // because they read CancellationState from the adapter and the adapted item from it.
            _commands["DoCancellationCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<BaseDocumentAdapter>(
                DoCancellationHandle, CanDoCancellation));
            _commands["AcceptCancellationCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<BaseDocumentAdapter>(
                AcceptCancellationHandle, CanAcceptCancellation));
            _commands["RejectCancellationCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<BaseDocumentAdapter>(
                RejectCancellationHandle, CanRejectCancellation));
            _commands["OpenCancellationCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<BaseDocumentAdapter>(
                OpenCancellationHandle, CanOpenCancellation));
        }

		/// <summary>
		/// Opens the sign-info view in a new host and publishes the signatures to it. The view gets
		/// a callback that saves _mainDocument in a read-write scope, plus the exchange that
		/// contains the member.
		/// </summary>
		public void ShowAttachmentSignInfoHandler(IEdoExchangeMember document)
		{
			var host = _hostFactory.CreateHost();

			UserRequest.Raise(host);

			_regionManager.RequestNavigate(host.RegionName, ViewNames.EdoSignInfoView);

			// Signatures come from two sources. The first is DocumentHelper for this member. The
			// second is every SignReceived transaction's documents whose Name equals the member's
			// Name, with their DocumentSignatures. Union drops duplicates between the two sets.
			var allDocSigns = DocumentHelper.GetSignsForDocument(document, _exchanges)
				.Union(_exchanges.SelectMany(e => e.RelatedTransactions.Where(t => t.Type == TransactionType.SignReceived).SelectMany(t => t.RelatedDocuments).Where(d => d.Name == document.Name).SelectMany(d => d.DocumentSignatures)))
				.ToArray();

			_eventAggregator.GetEvent<ShowSignInfoEvent>().Publish(
				new ShowSignInfoEventArg(document,
				                         allDocSigns,
				                         //НИКОГДА НЕ МЕНЯТЬ НА REFRESH!!!!
				                         () =>
				                         {
					                         using (var scope = _uowService.GetReadWriteScope(false))
					                         {
						                         _dalFacade.Repositories.DocumentRepository.Save(_mainDocument);
						                         scope.Commit();
					                         }
				                         },
				                         GetExchangeForMember(document)));
		}

		/// <summary>
		/// The sign-info command is enabled only when the member carries at least one signature of
		/// its own; signatures found only through SignReceived transactions do not count here.
		/// </summary>
		public bool CanShowAttachmentSignInfo(IEdoExchangeMember document)
		{
			return document.DocumentSignatures.Any();
		}

		/// <summary>
		/// Saves the member and its signatures into one zip archive chosen in a save dialog. The
		/// work runs through the non-critical error handler, so an exception is reported with the
		/// given caption and message rather than propagating.
		/// </summary>
		private void ExportAttachmentWithSignHandle(IEdoExchangeMember document)
		{
			_notCriticalErrorsHandlerServices.CreateAction(this,
			                                               "ExportAttachmentWithSignHandle", "Экспорт документа",
			                                               "Ошибка при экспорте документа",
			                                               () => { },
			                                               () =>
				                                               {
					                                               var saveDialog = new SaveFileDialog
						                                                                {
							                                                                Title =
								                                                                Resources.Edo.Text
								                                                                         .ExportSaveDialogTitle
						                                                                };

					                                               // The suggested archive name keeps the original
					                                               // name's stem. For example, an original name of
					                                               // "act.xml" suggests "act.zip".
					                                               saveDialog.FileName = Path.GetFileNameWithoutExtension(document.OriginalName) + ".zip";

					                                               var result = saveDialog.ShowDialog();
					                                               if (result.GetValueOrDefault(false))
					                                               {
						                                               // Only DocumentHelper's signatures go into the
						                                               // archive, unlike the sign-info view, which also
						                                               // adds signatures from SignReceived transactions.
						                                               var signs = DocumentHelper.GetSignsForDocument(document, _exchanges);

						                                               using (var zipStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(saveDialog.FileName)))
						                                               {
							                                               // The document entry uses Name, not OriginalName, so
							                                               // the name inside the archive can differ from the
							                                               // suggested archive name.
							                                               var entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(document.Name);
							                                               zipStream.PutNextEntry(entry);

							                                               // Both the document and each signature stream are
							                                               // rewound before copying, because an earlier read
							                                               // may have left the position at the end and the copy
							                                               // would then write nothing.
							                                               document.Content.Position = 0;
							                                               document.Content.StreamCopyTo(zipStream);

							                                               foreach (var sign in signs)
							                                               {
								                                               entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(sign.Name);
								                                               zipStream.PutNextEntry(entry);
								                                               sign.Content.Position = 0;
								                                               sign.Content.StreamCopyTo(zipStream);
							                                               }

							                                               zipStream.CloseEntry();
						                                               }

						                                               InfoDialog.Raise(Resources.Edo.Text.ExportSuccess);
					                                               }
				                                               }).Invoke();
		}

		/// <summary>
		/// Export with signatures uses the same rule as the sign-info command: the member must have
		/// its own signatures.
		/// </summary>
		private bool CanExportAttachmentWithSignHandle(IEdoExchangeMember document)
		{
			return document.DocumentSignatures.Any();
		}

		/// <summary>
		/// Invoices and plain attachments both export their raw content under OriginalName through
		/// OnExportToFile.
		/// </summary>
		private void HandleExportInvoice(IDocument invoice)
		{
			OnExportToFile(invoice.Content, invoice.OriginalName);
		}

		private void HandleExportAttachmnet(IEdoExchangeMember attachment)
		{
			OnExportToFile(attachment.Content, attachment.OriginalName);
		}

		/// <summary>
		/// Asks for a target file and writes the content there. A null content shows the no-content
		/// error instead of opening the dialog, and a cancelled dialog does nothing.
		/// </summary>
		private void OnExportToFile(Stream content, string FileName)
		{
			_notCriticalErrorsHandlerServices.CreateAction(this,
			                                               "OnExportToFile", "Экспорт документа",
			                                               "Ошибка при экспорте документа",
			                                               () => { },
			                                               () =>
			                                               {
				                                               var saveDialog = new SaveFileDialog
				                                                                {
					                                                                Title = Resources.Edo.Text.ExportSaveDialogTitle
				                                                                };

				                                               if (content != null)
				                                               {
					                                               saveDialog.FileName = FileName;

					                                               var result = saveDialog.ShowDialog();
					                                               if (result.GetValueOrDefault(false))
					                                               {
						                                               string filename = saveDialog.FileName;

						                                               SaveStreamToFile(filename, content);

						                                               InfoDialog.Raise(Resources.Edo.Text.ExportSuccess);
					                                               }
				                                               }
				                                               else
				                                               {
					                                               ErrorDialog.Raise(Resources.Edo.Text.NoFileContent);
				                                               }
			                                               }).Invoke();
		}

		/// <summary>
		/// Writes the whole stream to a new or overwritten file. A zero-length stream is skipped
		/// entirely, so no file is created.
		/// </summary>
		private void SaveStreamToFile(string filename, Stream stream)
		{
			if (stream.Length != 0)
			{
				stream.Position = 0;

				// The stream length is also passed as the FileStream buffer size, so the buffer
				// matches the size of the content; the cast to int assumes the content fits in
				// that range.
				using (var fs = File.Create(filename, (int)stream.Length))
				{
					stream.StreamCopyTo(fs);
					fs.Close();
					// The source stream is rewound after copying, so the same document content
					// can be exported or viewed again.
					stream.Position = 0;
				}
			}
		}

        /// <summary>
        /// An approved attachment may always be sent back for clarification. A not-checked
        /// attachment may be sent back only while its exchange has no clarification-accept note
        /// that finished processing. Every other status is refused.
        /// </summary>
        private bool CanRequireClarificationAttachment(IAttachment attach)
        {
            if (attach.AttachmentStatus == AttachmentStatus.Approved)
            {
                return true;
            }

            if (attach.AttachmentStatus == AttachmentStatus.NotChecked)
            {
                // GetExchangeForMember returns null when no cached exchange holds the attachment,
                // so this branch expects the attachment to come from _exchanges.
                return !GetExchangeForMember(attach).RelatedTransactions
                                          .Any(t =>
                                               t.Type == TransactionType.NoteOfClarifyAccept &&
                                               t.Status == TransactionStatus.ProcessingComplete);
            }

            return false;
        }

        /// <summary>
        /// Asks for a reason, then queues an activity: reload the exchange for the attachment with
        /// signatures and attachments, update the target contracting party, build the sign-reject
        /// note for that attachment, save, commit, and refresh the list.
        /// </summary>
        private void RequireClarificationAttachmentHandle(IAttachment attach)
		{
			RejectDialog.Raise("", CommandInfo.GetInfo<string>("utility:OKCommand",
			                                                   (string reason) =>
				                                                   {
																	   var actionActivity = new ActionActivity((p, isHalted) =>
						                                                          {
							                                                          p.ReportProgress(Resources.Edo.Text.StartSignReject);

							                                                          IDocumentExchange currentExchange;
																					  IUnitOfWorkScope scope;
                                                                                      using (scope = _uowService.GetScope()) 
																						  { 
                                                                                                // The specification finds the attachment's exchange
                                                                                                // in the cached list. Reload then fetches it again
                                                                                                // with signatures and attachments included, so the
                                                                                                // processor sees the full graph.
                                                                                                var specification = _dalFacade.Specifications.DocumentExchangeSpecifications.GetDocumentExchangeForAttachment(attach);
                                                                                                currentExchange = _exchanges.FirstOrDefault(e => specification.IsSatisfiedBy(e));

                                                                                                var include =
                                                                                                    _dalFacade.Includes.DocExIncludesSet.LoadDocumentSignatures
                                                                                                              .With(_dalFacade.Includes.DocExIncludesSet.LoadDocumentAttachments);

                                                                                                currentExchange = _dalFacade.Repositories.DocumentExchangeRepository.Reload(currentExchange, include);
                                                                                            }

                                                                                            // The contracting-party update runs with the same
                                                                                            // progress reporter. If it halts, the activity
                                                                                            // returns before any note is created or saved.
                                                                                            var contrSaver = _activitesSet.GetUpdateContrPartiesActivity(UpdateMode.Update, currentExchange.TargetContractingParty);
							                                                          contrSaver.Run(p);

							                                                          if (contrSaver.IsHalted)
							                                                          {
								                                                          return;
							                                                          }

							                                                          using (var innerScope = _uowService.GetScope())
							                                                          {
								                                                          // The attachment is looked up again inside the
								                                                          // reloaded exchange by Identifier, so the processor
								                                                          // changes the instance held by the exchange that is
								                                                          // then saved. First throws if the reloaded exchange
								                                                          // no longer contains it.
								                                                          attach = currentExchange.RelatedTransactions.SelectMany(t => t.RelatedDocuments)
								                                                                  .SelectMany(d => d.Attachments).First(a => a.Identifier == attach.Identifier);

								                                                          p.ReportProgress("Формирование УОУ...");
							                                                              _exchangeUserProcessingFactory.GetNoteSignRejectProcessor(attach, reason).Run(currentExchange);

							                                                              _dalFacade.Repositories.DocumentExchangeRepository.Save(currentExchange);
							                                                              innerScope.Commit();
							                                                          }

						                                                              // After the commit the cached exchanges are fetched
						                                                              // again by group and the adapters rebuilt, so
						                                                              // statuses and command availability reflect the new
						                                                              // note.
						                                                              ReloadExchanges();
						                                                              SetupAdapters(_exchanges);
					                                                          });

																	   // The activity is sent over the connection of the
																	   // first cached exchange, which assumes all exchanges
																	   // on this screen share one connection.
																	   SendMessage(_exchanges.First().AssociatedConnection, actionActivity);
				                                                   }));
		}

		/// <summary>
		/// Mirrors the clarification flow for an attachment, but without asking for a reason:
		/// reload the exchange, update the contracting party, build the sign-accept note, save,
		/// commit and refresh.
		/// </summary>
		private void AcceptSign(IAttachment attach)
		{
			var actionActivity = new ActionActivity((p, isHalted) =>
				                                        {
					                                        p.ReportProgress(Resources.Edo.Text.StartSignAccept);
															IUnitOfWorkScope scope;
				                                            IDocumentExchange currentExchange;
                                                            using (scope = _uowService.GetScope()) 
															{ 
                                                                var specification = _dalFacade.Specifications.DocumentExchangeSpecifications.GetDocumentExchangeForAttachment(attach);
                                                                currentExchange = _exchanges.FirstOrDefault(e => specification.IsSatisfiedBy(e));

                                                                var include =
                                                                    _dalFacade.Includes.DocExIncludesSet.LoadDocumentSignatures
                                                                              .With(_dalFacade.Includes.DocExIncludesSet.LoadDocumentAttachments);

                                                                currentExchange = _dalFacade.Repositories.DocumentExchangeRepository.Reload(currentExchange, include);
                                                            }

                                                            var contrSaver = _activitesSet.GetUpdateContrPartiesActivity(UpdateMode.Update, currentExchange.TargetContractingParty);
				                                            contrSaver.Run(p);

				                                            if (contrSaver.IsHalted)
				                                            {
					                                            return;
				                                            }
															using (var innerScope = _uowService.GetScope())
					                                        {
						                                        // The attachment is taken from the reloaded
						                                        // exchange's transactions by Identifier, so the note
						                                        // processor changes the tracked instance that Save
						                                        // persists.
						                                        attach = currentExchange.RelatedTransactions
							                                        .Select(t => t.RelatedDocuments).Union()
							                                        .Select(d => d.Attachments).Union()
							                                        .First(a => a.Identifier == attach.Identifier);

						                                        p.ReportProgress("Формирование УОП...");
						                                        _exchangeUserProcessingFactory.GetNoteSignAcceptProcessor(attach).Run(currentExchange);

						                                        _dalFacade.Repositories.DocumentExchangeRepository.Save(currentExchange);
						                                        innerScope.Commit();
					                                        }

					                                        ReloadExchanges();
					                                        SetupAdapters(_exchanges);
				                                        });

            SendMessage(_exchanges.First().AssociatedConnection, actionActivity);
		}

		/// <summary>
		/// Attachments that are documents go to the document viewer. Anything else is handed to the
		/// system to open as an external file.
		/// </summary>
		private void HandleViewAttachment(IAttachment attach)
		{
			if (attach as IDocument != null)
			{
				HandleViewDocument((IDocument)attach);
				return;
			}

			try
			{
				ExternalFileHelper.OpenExternalFile(attach.OriginalName, attach.Content);
			}
			catch (Win32Exception e)
			{
                // A Win32Exception with native error code 1223 from the external open is ignored.
                // Any other native code is rethrown.
                if (e.NativeErrorCode != 1223)
                {
                    throw;
                }
			}
		}

		/// <summary>
		/// XML content whose form is recognised and has a non-empty form resource is shown in the
		/// built-in document view. Anything else, including XML with no known form, falls through
		/// to the external file opener.
		/// </summary>
		private void HandleViewDocument(IDocument document)
		{
			// The position is reset before the XML check and form detection, which both read the
			// stream.
			document.Content.Position = 0;
			if (document.Content.IsXml())
			{
				var formInfo = _schemasFacade.DetectForm(document.Content);

				if (formInfo != null && !formInfo.FormResource.IsNullEmpty())
				{
					// The modal host is navigated first, then the event is published, so the newly
					// created document view can receive the event that names its document and view
					// mode.
					ShowModalView(ViewNames.EdoDocumentView);
					var eventArgs = new ShowDocumentEventArgs
										{
											Document = document,
											ViewMode = ViewMode.View
										};
					_eventAggregator.GetEvent<EdoShowDocumentEvent>().Publish(eventArgs);

					return;
				}
			}

            try
            {
                ExternalFileHelper.OpenExternalFile(document.OriginalName, document.Content);
            }
            catch (Win32Exception e)
            {
			    if (e.NativeErrorCode != 1223)
			    {
					throw;   
			    }
            }
		}

		/// <summary>
		/// Asks for a rejection reason and then queues an activity that writes a clarification note
		/// for the invoice's exchange. For incoming exchange types, that activity first creates the
		/// confirmation note if it does not exist yet.
		/// </summary>
		private void HandleRequireClarification(IDocument invoice)
		{
			RejectDialog.Raise("", CommandInfo.GetInfo<string>("utility:OKCommand",
			                                                  rejectReason =>
				                                                  {
					                                                  var actionActivity = new ActionActivity((p, isHalted) =>
						                                                                                          {
							                                                                                          // isHalted is checked before any work, after the
							                                                                                          // notes are built and after the commit. A halt
							                                                                                          // before the save leaves the scope without Commit,
							                                                                                          // and a halt after the commit skips the refresh.
							                                                                                          if (isHalted())
							                                                                                          {
								                                                                                          return;
							                                                                                          }

                                                                                                                  using (var scope = _uowService.GetScope())
					                                                                                              {
						                                                                                              // The exchange is the first cached one whose
						                                                                                              // transactions contain a document with the invoice's
						                                                                                              // Identifier. It is then reloaded with signatures.
						                                                                                              var currentExchange =
							                                                                                              _exchanges.FirstOrDefault(e =>
								                                                                                                                        e.RelatedTransactions.Any(t =>
								                                                                                                                                 t.RelatedDocuments.Any(a => a.Identifier == invoice.Identifier)));

						                                                                                              currentExchange =
							                                                                                              _dalFacade.Repositories.DocumentExchangeRepository.Reload(currentExchange,
							                                                                                                                                       _dalFacade.Includes.DocExIncludesSet.LoadDocumentSignatures);

						                                                                                              // Only Incoming, IncomingRestoreCustomsFee and
						                                                                                              // IncomingRestore exchanges get the confirmation
						                                                                                              // note here, and only when no NoteSelfConfirm
						                                                                                              // transaction has reached ProcessingComplete.
						                                                                                              if (currentExchange.Type == DocumentExchangeType.Incoming || currentExchange.Type == DocumentExchangeType.IncomingRestoreCustomsFee 
							                                                                                              || currentExchange.Type == DocumentExchangeType.IncomingRestore)
						                                                                                              {
							                                                                                              if (!currentExchange.RelatedTransactions.Any(t => t.Type == TransactionType.NoteSelfConfirm && t.Status == TransactionStatus.ProcessingComplete))
							                                                                                              {
								                                                                                              p.ReportProgress("Формирование ИОП...");
								                                                                                              _exchangeUserProcessingFactory.GetNoteConfirmProcessor().Run(currentExchange);
							                                                                                              }
						                                                                                              }

						                                                                                              p.ReportProgress("Формирование УОУ...");
						                                                                                              _exchangeUserProcessingFactory.GetNoteOfClarificationCreateProcessor(currentExchange, rejectReason).Run(currentExchange);

						                                                                                              if (isHalted())
						                                                                                              {
							                                                                                              return;
						                                                                                              }

						                                                                                              _dalFacade.Repositories.DocumentExchangeRepository.Save(currentExchange);
						                                                                                              scope.Commit();
					                                                                                              }

					                                                                                              if (isHalted())
					                                                                                              {
						                                                                                              return;
					                                                                                              }

					                                                                                              ReloadExchanges();
					                                                                                              SetupAdapters(_exchanges);
				                                                                                              });
					                                                  // Unlike the attachment flows, this one sends over
					                                                  // the invoice's own connection.
					                                                  SendMessage(invoice.Connection, actionActivity);
				                                                  }));
		}

		/// <summary>
		/// Refused once clarification was already requested. Documents that are not seller invoices
		/// are otherwise allowed. A seller invoice is refused when its latest NoteSelfConfirm
		/// transaction is past Initial and holds a customer invoice, or when its latest SelfSign
		/// transaction is past Initial.
		/// </summary>
		private bool CanRequireClarification(IDocument document)
		{
			if (ClarificationWasRequired(document, _exchanges))
			{
				return false;
			}

			if (!document.Type.IsSellerInvoice())
			{
				return true;
			}

			// GetTransactionBy looks at the latest transaction of the type by CreationDate, so an
			// older transaction of the same type does not affect the result.
			var transactionWithCustomerDoc = GetTransactionBy(document, TransactionType.NoteSelfConfirm);
			if (transactionWithCustomerDoc != null && transactionWithCustomerDoc.Status != TransactionStatus.Initial)
			{
				if (transactionWithCustomerDoc.RelatedDocuments.Any(d => d.Type.IsCustomerInvoice()))
				{
					return false;
				}
			}

			var transactionWithSelfSigned = GetTransactionBy(document, TransactionType.SelfSign);
			if (transactionWithSelfSigned != null && transactionWithSelfSigned.Status != TransactionStatus.Initial)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Going back uses CloseView, so the event subscription is removed before the journal steps
		/// back.
		/// </summary>
		private void HandleGoBack()
		{
			CloseView();
		}

		/// <summary>
		/// Disabled until navigation has supplied a journal and while that journal has nothing to
		/// go back to.
		/// </summary>
		private bool CanHandleGoBack()
		{
			return _navigationJournal.IsNotNull() && _navigationJournal.CanGoBack;
		}

		/// <summary>
		/// Builds an empty buyer answer for a seller document and opens it in the document view for
		/// creation. Saving from that view calls SaveAnswer with the produced content.
		/// </summary>
		private void DoAnswerHandle(IDocument document)
		{
			// The modal view is opened before the answer is built, so it is in place to receive
			// the ShowDocument event published at the end.
			ShowModalView(ViewNames.EdoDocumentView);

			using (_uowService.GetReadonlyScope())
			{
				// The seller document's form code is read from its content and mapped to the
				// matching buyer form code. An unmapped or missing code throws in
				// GetCustomerDocKnd.
				var taxParamValue =
					_searchParamService.GetParamValue(document.Content, TaxParamNames.DKND) as string;
				var sellerDocKnd = GetCustomerDocKnd(taxParamValue);

				var formInfosByKnd =
					from f in _formInfoRep.GetAll()
					where f.KND == sellerDocKnd
					select f;

				// The transform is chosen for the highest form version registered for the buyer
				// form code.
				var maxVersion = formInfosByKnd.Max(f => f.Version);
				var customerFormInfo =
					formInfosByKnd.FirstOrDefault(
						f => f.Version == maxVersion);

				var answerDocument = CreateAnswerDocument(document);

				ConfigureParamsCatalog(document.Connection);

				// The transform chain selects the version, form code and target document, takes
				// seller data from the incoming document, and starts from an empty form. It then
				// names the file from sender, receiver, a new file id, the current UTC time and
				// the marking and traceability flags, and fills the body from the parameters
				// catalog.
				var transform =
					_transformFactory
						.ForVersion(maxVersion)
						.ForKnd(sellerDocKnd)
						.ForDocument(answerDocument)
						.GetSellerDocFromAnswer(document)
						.GenerateEmpty()
						.UpdateName(new Dictionary<FormNameCreateParams, object>
										{
											{ FormNameCreateParams.Sender, FromContractingParty.AbonentIdentifier },
											{ FormNameCreateParams.Receiver, document.Connection.AbonentIdentifier },
											{ FormNameCreateParams.SourceFileId, Guid.NewGuid() },
											{ FormNameCreateParams.CreationDate, DateTime.UtcNow },
											{ FormNameCreateParams.IsMarking, document.IsMarking },
											{ FormNameCreateParams.IsTraceable, document.IsTraceable },
										})
						.UpdateBodyFromParamsCatalog(UpdateDocBodyMode.All, _formParamsCatalog);

				// The transform is applied only when the chain produced a result; a null result
				// leaves the answer document as CreateNew made it.
				transform.GetResult().IfNotNullExecute(t => t.Transform(answerDocument));

				var eventArgs = new ShowDocumentEventArgs
					{
						ViewMode = ViewMode.CreateNew,
						Document = answerDocument,
						SaveDocumentFunction = (content, name) => SaveAnswer(content, document, name),
						Exchange = _exchanges.First(e => e.RelatedTransactions.Any(t => t.RelatedDocuments.Any(a => a.Identifier == document.Identifier)))
					};
				_eventAggregator.GetEvent<EdoShowDocumentEvent>().Publish(eventArgs);
			}
		}

		/// <summary>
		/// Maps each supported seller form code to the buyer form code answering it. For example,
		/// "1115125" maps to "1115126". Any other value, including null, ends in the exception
		/// below.
		/// </summary>
		private string GetCustomerDocKnd(string sellerDocKnd)
		{
			switch (sellerDocKnd)
			{
				case "1115125":
					return "1115126";
				case "1115131":
					return "1115132";
				case "1115127":
					return "1115128";
				case "1175010":
					return "1175011";
				case "1115133":
					return "1115134";
                case "1175012":
					return "1175013";
                case "1175014":
					return "1175015";
			}

			throw new Exception(string.Format("Для информации продавца {0} не определена информация покупателя", sellerDocKnd));
		}

		/// <summary>
		/// Only seller invoices can be answered, and not after clarification was requested. A
		/// seller invoice is also refused once its latest NoteSelfConfirm transaction holds a
		/// customer invoice. Otherwise answering stays allowed while there is no SelfSign
		/// transaction, or while the latest one is still Initial and empty.
		/// </summary>
		private bool CanDoAnswerHandle(IDocument document)
		{
			if (document.Type.IsSellerInvoice())
			{
				if (ClarificationWasRequired(document, _exchanges))
				{
					return false;
				}

				var transactionWithCustomerDoc = GetTransactionBy(document, TransactionType.NoteSelfConfirm);
				if (transactionWithCustomerDoc != null)
				{
					if (transactionWithCustomerDoc.RelatedDocuments.Any(d => d.Type.IsCustomerInvoice()))
					{
						return false;
					}
				}

				var transactionWithSelfSigned = GetTransactionBy(document, TransactionType.SelfSign);
				return transactionWithSelfSigned == null || (transactionWithSelfSigned.Status == TransactionStatus.Initial && !transactionWithSelfSigned.RelatedDocuments.Any());
			}

			return false;
		}

		/// <summary>
		/// Stores answer content in the exchange that contains the given document. It reuses the
		/// latest Initial SelfSign transaction or creates one, then reuses or creates the single
		/// answer document there, overwrites its name and content, and saves the exchange.
		/// </summary>
		private void SaveAnswer(Stream answerContent, IDocument updDocument, string name)
		{
			var documentExchange = _exchanges.FirstOrDefault(e =>
				e.RelatedTransactions.Any(t => t.RelatedDocuments.Any(a => a.Identifier == updDocument.Identifier)));

			var targetTransactionType = TransactionType.SelfSign;

			// Only a SelfSign transaction still in Initial status can take the answer; a sent or
			// processed one is never overwritten here.
			var relatedTransactionWithAnswer =
				documentExchange.RelatedTransactions.OrderByDescending(t => t.CreationDate).FirstOrDefault(t => t.Type == targetTransactionType && t.Status == TransactionStatus.Initial);

			if (relatedTransactionWithAnswer == null)
			{
				// When none exists, the exchange creator for this exchange type and connection
				// adds a SelfSign transaction, with the closing-document transaction turned off.
				// The cast assumes that creator implements IWithUpdateTransactionsCreator.
				relatedTransactionWithAnswer = ((IWithUpdateTransactionsCreator)_docExFactory.
					GetDocExchangeCreator(documentExchange.Type, documentExchange.AssociatedConnection,
						new Dictionary<ExchangeCreateParam, object> {
							{
								ExchangeCreateParam.IsClosingDocTransactionNeeded, false
							}
						})).UpdateTransactions(documentExchange, targetTransactionType);

			}
			var transactionWithDoc = relatedTransactionWithAnswer;
			// If the creator also returns nothing, the user is told which pending transaction type
			// is missing and nothing is saved.
			if (transactionWithDoc == null)
			{
				ErrorDialog.Raise(string.Format("Не найдена ожидающая транзакция '{0}'", targetTransactionType.ToDescription()));
				return;
			}

			// SingleOrDefault expects at most one document in the answer transaction; a second one
			// makes it throw.
			var answerDocument = transactionWithDoc.RelatedDocuments.SingleOrDefault();
			if (answerDocument == null)
			{
				answerDocument = CreateAnswerDocument(updDocument);
				transactionWithDoc.AddDocument(answerDocument);
			}
            
			answerDocument.OriginalName = name;
			answerDocument.Name = name;
			// The existing content is truncated before copying, so a shorter new answer leaves no
			// trailing bytes from the old one. Both streams are positioned for reading and later
			// use.
			answerDocument.Content.SetLength(0);
			answerContent.Position = 0;
			answerContent.StreamCopyTo(answerDocument.Content, 1024);
			answerDocument.Content.Position = 0;

            // The form information of the answer is refreshed from its new content before the
            // save.
            _summaryService.SetFormInfo(answerDocument);

			using (var innerScope = _uowService.GetScope())
			{
				_dalFacade.Repositories.DocumentExchangeRepository.Save(documentExchange);
				innerScope.Commit();
			}
		}

		/// <summary>
		/// Shows the buyer answer of a seller document read-only. If no answer is found, a null
		/// document is published.
		/// </summary>
		private void ViewAnswerHandle(IDocument invoiceDocument)
		{
			var answerDocument = GetAnswerDocumentBy(invoiceDocument);

			ShowModalView(ViewNames.EdoDocumentView);

			var eventArgs = new ShowDocumentEventArgs
								{
									ViewMode = ViewMode.View,
									Document = answerDocument
								};
			_eventAggregator.GetEvent<EdoShowDocumentEvent>().Publish(eventArgs);
		}

		/// <summary>
		/// Viewing is allowed once the answer's transaction has left Initial, that is, once it is
		/// no longer editable, and only if the answer document exists.
		/// </summary>
		private bool CanViewAnswerHandle(IDocument document)
		{
			var transactionWithAnswer = GetTransactionWithAnswerBy(document);
			return transactionWithAnswer != null && transactionWithAnswer.Status != TransactionStatus.Initial && GetAnswerDocumentBy(document) != null;
		}

		/// <summary>
		/// Opens the existing answer for editing. Saving passes the answer itself to SaveAnswer,
		/// which then finds the exchange by the answer's Identifier.
		/// </summary>
		private void EditAnswerHandle(IDocument invoiceDocument)
		{
			var answerDocument = GetAnswerDocumentBy(invoiceDocument);

			ShowModalView(ViewNames.EdoDocumentView);

			var eventArgs = new ShowDocumentEventArgs
				{
					ViewMode = ViewMode.Edit,
					Document = answerDocument,
					SaveDocumentFunction = (content, s) => SaveAnswer(content, answerDocument, s)
				};
			_eventAggregator.GetEvent<EdoShowDocumentEvent>().Publish(eventArgs);
		}

		/// <summary>
		/// Editing is allowed only while the answer's transaction is still Initial and the answer
		/// exists, the opposite status of CanViewAnswerHandle.
		/// </summary>
		private bool CanEditAnswerHandle(IDocument document)
		{
			var transactionWithAnswer = GetTransactionWithAnswerBy(document);
			return transactionWithAnswer != null && transactionWithAnswer.Status == TransactionStatus.Initial && GetAnswerDocumentBy(document) != null;
		}

		private void SendAnswerHandle(IDocument invoiceDocument)
		{
			// The format-logic check runs on the answer content. On failure the user may still
			// confirm and send anyway.
			var answerDocument = GetAnswerDocumentBy(invoiceDocument) ?? invoiceDocument;
			var result = _talmetraService.Check(answerDocument.Content);
			if (result.Status == TalmetraStatus.NoError)
			{
				DoSendAnswer(invoiceDocument);
				return;
			}

			// Confirming runs the same send as the error-free path; dismissing the dialog sends
			// nothing.
			ConfirmDialog.Raise(
				"Обнаружены ошибки ФЛК. Всё равно отправить документ?",
				CommandInfo.GetInfo("utility:OKCommand", () => { DoSendAnswer(invoiceDocument); }));

		}

		/// <summary>
		/// Queues an activity that creates the confirmation note if needed, then the buyer title,
		/// saves and commits. It then refreshes the list and sends everything over the invoice's
		/// connection.
		/// </summary>
		private void DoSendAnswer(IDocument invoiceDocument)
		{
			var actionActivity = new ActionActivity((p, isHalted) =>
				                                        {
					                                        if (isHalted())
					                                        {
						                                        return;
					                                        }
															using (var scope = _uowService.GetScope())
					                                        {
					                                        	var currentExchange =
						                                        	_exchanges.FirstOrDefault(e =>
						                                        	                          e.RelatedTransactions.Any(t =>
						                                        	                                                    t.RelatedDocuments.Any(a => a.Identifier == invoiceDocument.Identifier)));

					                                        	currentExchange =
					                                        		_dalFacade.Repositories.DocumentExchangeRepository.Reload(currentExchange,
					                                        		                                                          _dalFacade.Includes.DocExIncludesSet.LoadDocumentSignatures);

						                                        // Unlike the clarification flow, the confirmation
						                                        // note here does not depend on the exchange type: it
						                                        // is created whenever no NoteSelfConfirm transaction
						                                        // has reached ProcessingComplete.
						                                        if (!currentExchange.RelatedTransactions.Any(t => t.Type == TransactionType.NoteSelfConfirm && t.Status == TransactionStatus.ProcessingComplete))
						                                        {
							                                        p.ReportProgress("Формирование ИОП...");
							                                        _exchangeUserProcessingFactory.GetNoteConfirmProcessor().Run(currentExchange);
                                                                }

					                                        	if (isHalted())
					                                        	{
					                                        		return;
					                                        	}

					                                        	p.ReportProgress("Формирование титула...");
					                                        	// The buyer title processor runs on the reloaded
					                                        	// exchange, after the confirmation note, and both
					                                        	// are saved in one commit.
					                                        	_exchangeUserProcessingFactory.GetTitleCustomerProcessor().Run(currentExchange);
					                                        	_dalFacade.Repositories.DocumentExchangeRepository.Save(currentExchange);

					                                        	scope.Commit();
					                                        }

					                                        if (isHalted())
					                                        {
						                                        return;
					                                        }

					                                        ReloadExchanges();
					                                        SetupAdapters(_exchanges);
				                                        });

			SendMessage(invoiceDocument.Connection, actionActivity);
		}

		/// <summary>
		/// Sending is possible when either the latest NoteSelfConfirm or the latest SelfSign
		/// transaction is still Initial and already holds a document.
		/// </summary>
		private bool CanSendAnswerHandle(IDocument document)
		{
			var transactionWithAnswer = GetTransactionBy(document, TransactionType.NoteSelfConfirm);
			if (transactionWithAnswer != null && transactionWithAnswer.Status == TransactionStatus.Initial
				&& transactionWithAnswer.RelatedDocuments.Any())
			{
				return true;
			}

			var selfSignTransaction = GetTransactionBy(document, TransactionType.SelfSign);
			return selfSignTransaction != null && selfSignTransaction.Status == TransactionStatus.Initial && selfSignTransaction.RelatedDocuments.Any();
		}

		/// <summary>
		/// Asks for the cancellation reason in CancellationDialog. The local function then queues
		/// the activity that creates the cancellation proposal for the adapted item and sends it.
		/// </summary>
		private void DoCancellationHandle(BaseDocumentAdapter adapter)
		{
			void acceptReason(string text)
			{
				var actionActivity = new ActionActivity((p, isHalted) =>
														{
															p.ReportProgress("Формирование ПОА...");

															// The adapter's item is matched by Identifier in the
															// first transaction of its reloaded exchange: first
															// among documents, then among their attachments.
															// First throws if neither holds it.
															var doc = adapter.AdaptedItem;
															var exchange = GetExchangeForAdapter(adapter);
															using (var innerScope = _uowService.GetScope())
															{
																var cancellableAdaptedDoc = (IEdoExchangeMember)exchange.FirstTransaction.RelatedDocuments
																	.FirstOrDefault(a => a.Identifier == doc.Identifier) ?? exchange.FirstTransaction.RelatedDocuments
																	.SelectMany(d => d.Attachments)
																	.First(a => a.Identifier == doc.Identifier);

																// The cancellation processor gets the instance from
																// the reloaded exchange, so the following Save
																// persists the change.
																_exchangeUserProcessingFactory.GetCreateCancellationProcessor(cancellableAdaptedDoc, text).Run(exchange);

																_dalFacade.Repositories.DocumentExchangeRepository.Save(exchange);
																innerScope.Commit();
															}

															ReloadExchanges();
															SetupAdapters(_exchanges);
														});

				SendMessage(_exchanges.First().AssociatedConnection, actionActivity);
			}
			CancellationDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", (Action<string>) acceptReason));
		}

		/// <summary>
		/// Starting a cancellation needs the contractor to support cancellation and the item to
		/// have no cancellation in progress.
		/// </summary>
		private bool CanDoCancellation(BaseDocumentAdapter adapter)
		{
			return _contractorUseCancellation
				&& adapter.CancellationState == CancellationState.None;
		}

		/// <summary>
		/// Accepts a received cancellation proposal without asking for text. It finds the proposal
		/// that cancels the adapted item, runs the accept processor, saves, commits, refreshes and
		/// sends.
		/// </summary>
		private void AcceptCancellationHandle(BaseDocumentAdapter adapter)
		{
			var actionActivity = new ActionActivity((p, isHalted) =>
													{
														p.ReportProgress("Формирование УОП ПОА...");

														var exchange = GetExchangeForAdapter(adapter);
														var cancellationDoc = GetCancellationDoc(exchange, adapter.AdaptedItem);

														using (var innerScope = _uowService.GetScope())
														{
															_exchangeUserProcessingFactory.GetAcceptCancellationProcessor(cancellationDoc).Run(exchange);

															_dalFacade.Repositories.DocumentExchangeRepository.Save(exchange);
															innerScope.Commit();
														}

														ReloadExchanges();
														SetupAdapters(_exchanges);
													});

			SendMessage(_exchanges.First().AssociatedConnection, actionActivity);
		}

		/// <summary>
		/// Accepting requires cancellation support, a received cancellation state and the latest
		/// Cancellation transaction coming in. The last check reads Direction on that transaction,
		/// so one must exist whenever the state is received.
		/// </summary>
		private bool CanAcceptCancellation(BaseDocumentAdapter adapter)
		{
			return _contractorUseCancellation 
				&& adapter.CancellationState == CancellationState.Получен
				&& GetTransactionBy(adapter.AdaptedItem, TransactionType.Cancellation).Direction == TransactionDirection.In;
		}

		/// <summary>
		/// Like accepting, but the user first enters a reason, which the reject processor receives.
		/// </summary>
		private void RejectCancellationHandle(BaseDocumentAdapter adapter)
		{
			void inputCancellationReason(string rr)
			{
				var actionActivity = new ActionActivity((p, isHalted) =>
														{
															p.ReportProgress("Формирование УОУ ПОА...");

															var exchange = GetExchangeForAdapter(adapter);
															var cancellationDoc = GetCancellationDoc(exchange, adapter.AdaptedItem);

															using (var innerScope = _uowService.GetScope())
															{
																_exchangeUserProcessingFactory.GetRejectCancellationProcessor(cancellationDoc, rr).Run(exchange);

																_dalFacade.Repositories.DocumentExchangeRepository.Save(exchange);
																innerScope.Commit();
															}

															ReloadExchanges();
															SetupAdapters(_exchanges);
														});

				SendMessage(_exchanges.First().AssociatedConnection, actionActivity);
			}
			CancellationDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", (Action<string>) inputCancellationReason));
		}

		/// <summary>
		/// Uses the same condition as accepting, so accept and reject are enabled together for an
		/// incoming proposal.
		/// </summary>
		private bool CanRejectCancellation(BaseDocumentAdapter adapter)
		{
			return _contractorUseCancellation
				&& adapter.CancellationState == CancellationState.Получен
				&& GetTransactionBy(adapter.AdaptedItem, TransactionType.Cancellation).Direction == TransactionDirection.In;
		}

		/// <summary>
		/// Opens the cancellation proposal for the adapted item as an external file.
		/// GetCancellationDoc throws when no proposal matches.
		/// </summary>
		private void OpenCancellationHandle(BaseDocumentAdapter adapter)
		{
			var exchange = GetExchangeForAdapter(adapter);
			var cancellationDoc = GetCancellationDoc(exchange, adapter.AdaptedItem);

			ExternalFileHelper.OpenExternalFile(cancellationDoc.OriginalName, cancellationDoc.Content);
		}

		/// <summary>
		/// Opening is available whenever a cancellation exists in any state, whether or not the
		/// contractor supports cancellation.
		/// </summary>
		private bool CanOpenCancellation(BaseDocumentAdapter adapter)
		{
			return adapter.CancellationState != CancellationState.None;
		}

		#endregion

		#region EventSubscribing

		private void SubscribeEvents()
		{
			_eventAggregator.GetEvent<ViewMessageEvent>().Subscribe(HandleOpenDocumentEvent);
		}

		private void UnsubscribeEvents()
		{
			_eventAggregator.GetEvent<ViewMessageEvent>().Unsubscribe(HandleOpenDocumentEvent);
		}

		/// <summary>
		/// Handles an open request. It stores the main and selected items, loads incoming exchanges
		/// with attachments and signatures, and builds the adapters. It then records a first-open
		/// history entry on exchanges that lack one, commits, and fills letter fields. Errors go to
		/// the non-critical error handler.
		/// </summary>
		private void HandleOpenDocumentEvent(ViewMessageEvent arg)
		{
			_notCriticalErrorsHandlerServices.CreateAction(this,
			                                               "HandleOpenDocumentEvent",
			                                               "Открытие документа",
			                                               "Не удалось открыть документ", () => { },
			                                               () =>
				                                               {
					                                               _mainDocument = arg.Document;
					                                               _selectedAttachments = arg.SelectedAttachment;
					                                               _selectedDocument = arg.SelectedDocument;
					                                               using (var scope = _uowService.GetScope())
					                                               {
						                                               IEnumerable<IDocumentExchange> exchanges;
						                                               // A group identifier other than the empty string
						                                               // selects the exchanges of that group. Otherwise the
						                                               // exchanges are found by the main document's related
						                                               // message identifier, which may pass a null
						                                               // identifier when the document has none.
						                                               if (arg.GroupIdentifire != string.Empty)
						                                               {
							                                               exchanges = _dalFacade.Repositories.DocumentExchangeRepository.Query(new EdoExchangeQueryParam
							                                                                                                                    {
							                                                                                                                    	GroupId = arg.GroupIdentifire,
							                                                                                                                    	Direction = TransactionDirection.In,
							                                                                                                                    },
							                                                                                                                    _dalFacade.Includes.
							                                                                                                                               DocExIncludesSet.
							                                                                                                                               LoadDocumentAttachments
							                                                                                                                               .
							                                                                                                                               With(_dalFacade.Includes
							                                                                                                                                              .
							                                                                                                                                              DocExIncludesSet
							                                                                                                                                              .
							                                                                                                                                              LoadDocumentSignatures))
							                                                                    .
							                                                                    ToList();
						                                               }
						                                               else
						                                               {
							                                               exchanges = _dalFacade.Repositories.DocumentExchangeRepository
							                                                                     .Query(new EdoExchangeQueryParam
							                                                                            {
							                                                                            	RelatedWithMessageIdentifier = _mainDocument.RelatedMessageIdentifier?.ToString(),
							                                                                            	Direction = TransactionDirection.In,
							                                                                            },
							                                                                            _dalFacade.Includes.DocExIncludesSet.LoadDocumentAttachments
							                                                                                      .With(_dalFacade.Includes.DocExIncludesSet.LoadDocumentSignatures))
							                                                                     .ToList();
						                                               }

						                                               // _exchanges is assigned before SetupAdapters
						                                               // because ClarificationWasRequired, called while
						                                               // building the adapters, searches this field.
						                                               _exchanges = exchanges.ToList();

						                                               SetupAdapters(exchanges);

						                                               // The history entry is added only once per exchange,
						                                               // so reopening the message does not add another
						                                               // first-open record. Each changed exchange is saved
						                                               // in the same scope.
						                                               foreach (var exchange in exchanges.Where(exchange =>
						                                               	!exchange.HistoryRecords.Any(h => h.Action == ActionType.FirstOpen)))
						                                               {
						                                               	exchange.CreateHistoryRecord(ActionType.FirstOpen, _identityService.GetCurrentUserLogin());
						                                               	_dalFacade.Repositories.DocumentExchangeRepository.Save(exchange);
						                                               }

						                                               scope.Commit();
					                                               }

					                                               // Runs after the commit, outside the scope, because
					                                               // SetupViewModel opens its own read-only scope to
					                                               // reload the main document.
					                                               SetupViewModel();
				                                               }).Invoke();
		}

		/// <summary>
		/// Builds the adapter list from the first transaction of each exchange. Attachments are
		/// taken only from letter-type documents. Documents keep every non-letter item, plus
		/// letter-type items whose OriginalName does not start with "LETTER".
		/// </summary>
		private void SetupAdapters(IEnumerable<IDocumentExchange> exchanges)
		{
			var relatedDocuments = exchanges.SelectMany(e => e.FirstTransaction.RelatedDocuments).ToArray();

            IEnumerable<IAttachment> relatedAttachments = relatedDocuments.Where(e => LetterDocTypes.Contains(e.Type))
				   .SelectMany(d => d.Attachments).ToArray();

			IEnumerable<IDocument> allDocuments =
				relatedDocuments.Where(e => (!LetterDocTypes.Contains(e.Type) || !e.OriginalName.StartsWith("LETTER")))
				                .ToArray();

			// With a selected attachment, attachment adapters come before document adapters.
			// OrderBy on the match flag puts non-matching attachments before the matching one,
			// because false sorts first.
			if (_selectedAttachments != null)
			{
				relatedAttachments = relatedAttachments.OrderBy(a => a.Identifier == _selectedAttachments.Identifier);

				Documents =
					relatedAttachments.Select<IAttachment, BaseDocumentAdapter>(a => new AttachmentViewAdapter(a))
					                  .Union(
					                  	allDocuments.Select(d => new DocumentViewAdapter(d, ClarificationWasRequired(d, exchanges))))
					                  .ToArray();

				return;
			}

			// Without a selected attachment, _selectedDocument must be set. Document adapters come
			// first, with the matching document ordered after the others, followed by attachment
			// adapters.
			allDocuments = allDocuments.OrderBy(d => d.Identifier == _selectedDocument.Identifier);
			Documents =
				allDocuments.Select<IDocument, BaseDocumentAdapter>(
					a =>
					new DocumentViewAdapter(a, ClarificationWasRequired(a, exchanges))).Union(
						relatedAttachments.Select(d => new AttachmentViewAdapter(d))).ToArray();
		}

		/// <summary>
		/// Replaces the cache with the incoming exchanges of the first cached exchange's group.
		/// This works even when the screen was opened by related message identifier, provided those
		/// exchanges share a group.
		/// </summary>
		private void ReloadExchanges()
		{
			using (_uowService.GetScope())
			{
				var exchangeQueryParam = new EdoExchangeQueryParam
				{
					GroupId = _exchanges.First().GroupExchangeIdentifier,
					Direction = TransactionDirection.In
				};

				_exchanges = _dalFacade.Repositories.DocumentExchangeRepository.Query(exchangeQueryParam,
																					  _dalFacade.Includes.DocExIncludesSet.LoadDocumentAttachments
																					  .With(_dalFacade.Includes.DocExIncludesSet.LoadDocumentSignatures)).ToList();
			}
		}

		/// <summary>
		/// Finds the adapted item's exchange in the cache and returns a fresh copy reloaded with
		/// signatures and attachments, so a processor works on current data.
		/// </summary>
		private IDocumentExchange GetExchangeForAdapter(BaseDocumentAdapter adapter)
		{
			using (_uowService.GetScope())
			{
				var result = GetExchangeForMember(adapter.AdaptedItem);

				var include =
					_dalFacade.Includes.DocExIncludesSet.LoadDocumentSignatures.With(_dalFacade.Includes.DocExIncludesSet.LoadDocumentAttachments);

				return _dalFacade.Repositories.DocumentExchangeRepository.Reload(result, include);
			}
		}

		/// <summary>
		/// Returns the first cached exchange where any transaction contains a document, or an
		/// attachment of a document, with the member's Identifier. It returns null when none does.
		/// </summary>
		private IDocumentExchange GetExchangeForMember(IEdoExchangeMember doc)
		{
			return
				_exchanges.FirstOrDefault(
					e =>
					e.RelatedTransactions.Any(
						t => t.RelatedDocuments.Any(d => d.Identifier == doc.Identifier || d.Attachments.Any(a => a.Identifier == doc.Identifier))));
		}

		/// <summary>
		/// Searches Cancellation transactions for a cancellation document whose cancelled item,
		/// resolved by the summary service, has the given Identifier. It throws when none matches,
		/// so callers never receive null.
		/// </summary>
		private IDocument GetCancellationDoc(IDocumentExchange exchange, IEdoExchangeMember forDoc)
		{
			var result = exchange.RelatedTransactions
				.Where(t => t.Type == TransactionType.Cancellation)
				.SelectMany(t => t.RelatedDocuments)
				.FirstOrDefault(d => d.Type == DocumentType.Cancellation
					&& _summaryService.GetCancellingDocument(d, exchange).Identifier == forDoc.Identifier);

			if (result == null)
			{
				throw new Exception("Не найдено ПОА");
			}

			return result;
		}

		/// <summary>
		/// True when the invoice's cached exchange has a clarification-accept transaction that is
		/// in action or has completed processing. It reads the _exchanges field to find that
		/// exchange.
		/// </summary>
		private bool ClarificationWasRequired(IDocument invoice, IEnumerable<IDocumentExchange> exchanges)
		{
			return _exchanges.FirstOrDefault(e => e.RelatedTransactions.Any(t => t.RelatedDocuments.Any(a => a.Identifier == invoice.Identifier)))
				.RelatedTransactions.Any(e => e.Type == TransactionType.NoteOfClarifyAccept && (e.Status == TransactionStatus.ProcessingComplete
					|| e.Status == TransactionStatus.InAction));
		}

		#endregion

		/// <summary>
		/// Fills the letter fields and the cancellation flag after an open. The contracting party
		/// and company come from the document as delivered. The content is read only after a reload
		/// that includes it, and letter text and theme are filled only for the letter form code
		/// with a version present.
		/// </summary>
		private void SetupViewModel()
		{
			FromContractingParty = _mainDocument.AssociateContractingParty;

			ForCompanyLetter = _mainDocument.Connection.Company;
			// FromContractingParty must be set first, because the cancellation check is made for
			// it; CreateAnswerDocument also uses it later.
			_contractorUseCancellation = _contractorService.CanCancellation(FromContractingParty);

			using (_uowService.GetReadonlyScope())
			{
				_mainDocument = _dalFacade.Repositories.DocumentRepository.Reload(_mainDocument,
																			   _dalFacade.Includes.DocumentIncludesSet.IncludeContent);

				// The reloaded content is rewound, so the parameter reads below start from the
				// beginning.
				_mainDocument.Content.Position = 0;
			}

			var taxParamValue = _searchParamService.GetParamValue(_mainDocument.Content, TaxParamNames.DKND) as string;

			// Documents with any other form code keep the letter text and theme empty.
			if (taxParamValue != "0000001")
			{
				return;
			}

			var version = _searchParamService.GetParamValue(_mainDocument.Content, TaxParamNames.VERSION) as string;
			if (version.IsNullEmptyOrWhiteSpace())
			{
				return;
			}

			// Version 1.02 is deserialized with the old letter schema and any other version with
			// the current one; both map the same text and theme elements.
			if (version.ToDecimal() == (decimal)1.02)
			{
				var oldLetterDocument = _serializationService.Deserialize<global::Edo.Repository.Xml.Format.LETTER_OLD.Файл>(_mainDocument.Content);
				LetterContent = oldLetterDocument.Документ.СвПисьм.ТекстПисьма;
				LetterTheme = oldLetterDocument.Документ.СвПисьм.ТемаПисьма;
			}
			else
			{
				var letterDocument = _serializationService.Deserialize<global::Edo.Repository.Xml.Format.LETTER.Файл>(_mainDocument.Content);
				LetterContent = letterDocument.Документ.СвПисьм.ТекстПисьма;
				LetterTheme = letterDocument.Документ.СвПисьм.ТемаПисьма;
			}
		}

		/// <summary>
		/// Shows the progress view in a new host and publishes one compound activity. It runs the
		/// user's processing, then mail exchange in both directions started by the user, then the
		/// reporting send for the same connection. Closing the progress view closes this view.
		/// </summary>
		private void SendMessage(IConnection connection, IActivity userProcessingActivity)
		{
			var host = _hostFactory.CreateHost();

			UserRequest.Raise(host);

			_regionManager.RequestNavigate(host.RegionName, LANBEREL.Repository.Constants.CommonViewNames.ProgressReportView);

			var mailActivity = _activitesSet.GetMailActivityBy(connection, MailExchangeMode.Both,
			                                                   MailExchangeInitiator.User);

			var reportingSendActivity = _activitesSet.GetReportingSendSyncActivity(connection);

			_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
				new ActivityRunReportingEventArg("Отправка документов",
				                                 "Отправка документов прошла успешно",
				                                 new Dictionary<IActivity, Action>
					                                 {
						                                 {new CompoundActivity(userProcessingActivity, mailActivity, reportingSendActivity), () => { }	},
					                                 })
				{
					AfterProgressViewClosed = CloseView
				});
		}

		/// <summary>
		/// Removes the event subscription first, so a stale instance ignores later open events. It
		/// goes back only when a journal with history exists.
		/// </summary>
		private void CloseView()
		{
			UnsubscribeEvents();

			if (_navigationJournal.IsNotNull() && _navigationJournal.CanGoBack)
			{
				_navigationJournal.GoBack();
			}
		}

		/// <summary>
		/// Each modal view gets its own host created by the factory. The region is navigated only
		/// after the dialog request has shown the host.
		/// </summary>
		private void ShowModalView(string viewName)
		{
			var host = _hostFactory.CreateHost();

			DialogRequest.Raise(host);

			_regionManager.RequestNavigate(host.RegionName, viewName);
		}

		/// <summary>
		/// Picks the newest transaction of the given type by CreationDate in the member's cached
		/// exchange. It returns null when the exchange has none of that type.
		/// </summary>
		private IDocExTransaction GetTransactionBy(IEdoExchangeMember doc, TransactionType type)
		{
			var exchange = GetExchangeForMember(doc);
			return exchange.RelatedTransactions.OrderByDescending(t => t.CreationDate).FirstOrDefault(t => t.Type == type);
		}

		/// <summary>
		/// Rebuilds the parameters catalog for the connection and the current UTC year, passing the
		/// previous catalog to the factory.
		/// </summary>
		private void ConfigureParamsCatalog(IConnection connection)
		{
			_formParamsCatalog =
				_paramsFactory.CreateCatalog(connection, _formParamsCatalog,
											 DateTime.UtcNow.Year);
		}

		/// <summary>
		/// Creates an empty answer document whose type depends on the incoming document type. For
		/// example, Ukd, Ukd399 and ExciseFree all get UkdAnswer. The new document is tied to the
		/// incoming document's connection and to FromContractingParty. Types with no answer throw.
		/// </summary>
		private IDocument CreateAnswerDocument(IDocument incomingUpdDocument)
		{
			DocumentType updDocumentType;

			switch (incomingUpdDocument.Type)
			{
				case DocumentType.Ukd:
				case DocumentType.Ukd399:
				case DocumentType.ExciseFree:
					updDocumentType = DocumentType.UkdAnswer;
					break;
				case DocumentType.Ukd378:
					updDocumentType = DocumentType.Ukd378Answer;
					break;
				case DocumentType.TitleCustomsFee:
				case DocumentType.TitleCustomsFee536:
				case DocumentType.TitleUnifiedFee:
					updDocumentType = DocumentType.TitleGtdAnswer;
					break;
				case DocumentType.Torg12BillOfLading:
					updDocumentType = DocumentType.InvoiceSeller;
					break;
				case DocumentType.TorgTitle:
					updDocumentType = DocumentType.TorgTitleAnswer;
					break;
				case DocumentType.RevisalRecordCard:
					updDocumentType = DocumentType.RevisalRecordCardAnswer;
					break;
				case DocumentType.XlUkd:
					updDocumentType = DocumentType.XlCustomerCredential;
					break;
				default:
					throw new Exception(string.Format("Невозможно создать ответ для УПД типа '{0}'", incomingUpdDocument.Type.ToDescription()));
			}

			return _dalFacade.Repositories.DocumentRepository.CreateNew().
				Configure(string.Empty, string.Empty, updDocumentType.ToDescription(), DateTime.UtcNow,
						  updDocumentType, false)
					  .AssociateWithConnection(incomingUpdDocument.Connection)
					  .AssociateWithContractingParty(FromContractingParty)
					  .Done();
		}

		/// <summary>
		/// Only seller invoices have an answer. The latest NoteSelfConfirm transaction is checked
		/// first, then the latest SelfSign transaction; the first that holds a customer invoice is
		/// returned, and otherwise null.
		/// </summary>
		private IDocExTransaction GetTransactionWithAnswerBy(IDocument sellerDocument)
		{
			if (!sellerDocument.Type.IsSellerInvoice())
			{
				return null;
			}

			var transactionWithCustomerDoc = GetTransactionBy(sellerDocument, TransactionType.NoteSelfConfirm);
			if (transactionWithCustomerDoc != null)
			{
				if (transactionWithCustomerDoc.RelatedDocuments.Any(d => d.Type.IsCustomerInvoice()))
				{
					return transactionWithCustomerDoc;
				}
			}

			var transactionWithSelfSigned = GetTransactionBy(sellerDocument, TransactionType.SelfSign);
			if (transactionWithSelfSigned != null)
			{
				if (transactionWithSelfSigned.RelatedDocuments.Any(d => d.Type.IsCustomerInvoice()))
				{
					return transactionWithSelfSigned;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the first customer invoice of the answer transaction, or null when
		/// GetTransactionWithAnswerBy finds none.
		/// </summary>
		private IDocument GetAnswerDocumentBy(IDocument sellerDocument)
		{
			var transactionWithAnswer = GetTransactionWithAnswerBy(sellerDocument);
			return transactionWithAnswer == null ? null : transactionWithAnswer.RelatedDocuments.First(d => d.Type.IsCustomerInvoice());
		}
	}
}
