/*
 * Shows one incoming exchange document from a transaction in a dialog: its rendered form, its
 * signature status, any attachments, and commands to save, print or view the XML. The constructor
 * subscribes to PfrShowRelatedDocumentEvent, and SelectedDocumentChanged does the loading on a
 * long-running task. That handler fills the shared fields (_transaction, _connection, _document,
 * _catalog, _inventoryDocument) that the signature, export and print methods read later. It
 * creates the commands only as its last step, so none of them can run before a document is loaded.
 * CloseModalView reverses the subscription and removes the attachments region.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.PrintDocuments.PrintVisualService;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Factories;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Pfr;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using ExtObj=LANBEREL.Utility.Extensions.ObjectExtensions;
using ExtStr=LANBEREL.Utility.Extensions.StringExtensions;
using ExtEnum=LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions;
using ExtStrm=LANBEREL.Utility.Extensions.StreamExtensions;
using ExenP=LANBEREL.Utility.Extensions.Prism.RegionManagerExtension;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.TPL;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.XSD;
#endregion


namespace LANBEREL.Pfr.Module.Views
{
  using LANBEREL.Pfr.LogicLayer;
  using LANBEREL.Utility.Extensions;
  using LANBEREL.Utility.Extensions.EnumExtensions;

  /// <summary>
  ///   Входной (приходящий) документ
  /// </summary>
  public class ExchangeDocumentViewModel : UIFreezeIndicatorViewModel, IExchangeDocumentViewModel
  {
    #region Поля
    protected IDocument _document;

    private string _formName;

    protected bool _isBusy;

    protected bool _isSignBusy;

    protected CancellationTokenSource _tokenSource;

    protected bool _canClose;

    protected IPfrUoWService _uowService;

    protected IPfrDalFacade _dalFacade;

    protected IRegionManager _regionManager;

    protected IPfrModuleEnvironment _moduleEnvironment;

    protected TaskFactory<Func<UIElement>> _taskFactory;

    protected UIElement _visualReportForm;

    protected ITransaction _transaction;

    protected IEventAggregator _eventAggregator;

    protected IDocumentParamsCatalogFactory _paramsFactory;

    protected IPfrReportingStatisticRepository _reportingStatistic;

    protected ILoggerFacade _logger;

    protected IVerifySignService _verifySignService;

    protected IPfrSettingsService _settingsService;

    protected string _declarationInfo;

    private bool _signValid;

    protected string _signatur;

    protected string _signaturFileName;

    protected SignerRole _signer;

    private IVariableResources _varRes;

    protected IConnection _connection;

    protected IHostContentFactory _hostFactory;

    private IAttachmentsDialogFactory _dialogFactory;

    private IPrintFacade _printFacade;

    private IParamsCatalog<object> _catalog;

    protected IXmlValidationByXsdService _xmlValidationByXsdService;

    protected IUnityContainer _container;

    protected IErrorsHandlerService _errorsHandlerService;

    protected BaseCanCloseContent _XMLhost;

    protected IPfrXmlDocumentViewModel _XMLViewModel;

    private readonly IPfrFormRendererFactory _formRendererFactory;

    private readonly IPfrTransactionViewFactory _pfrTransactionViewFactory;

    private IPfrFormDetectService _formDetectService;

    private IFormRenderer _formRenderer;

    #endregion

    #region Конструкторы
    public ExchangeDocumentViewModel(
      IEventAggregator eventAggregator, 
      IPfrUoWService uowService, 
      IPfrDalFacade dalFacade, 
      IRegionManager regionManager, 
      IPfrModuleEnvironment moduleEnvironment, 
      IDocumentParamsCatalogFactory paramsFactory, 
      IHostContentFactory hostFactory, 
      IXmlValidationByXsdService xmlValidationByXsdService, 
      IUnityContainer container, 
      IErrorsHandlerService errorsHandlerService, 
      IVariableResources varRes,
      IPfrReportingStatisticRepository reportingStatistic,
      ILoggerFacade logger, 
      IVerifySignService verifySignService, 
      IPfrSettingsService settingsService, 
      IUIFreezeIndicator freezeIndeicator,
      IPrintFacade printFacade,
      IAttachmentsDialogFactory dialogFactory,
      IDispatcherService dispatcherService,
      IPfrFormRendererFactory formRendererFactory,
      IPfrTransactionViewFactory pfrTransactionViewFactory, 
      IPfrFormDetectService formDetectService)
      : base(freezeIndeicator, dispatcherService)
    {
      this.DialogRequest = new CanCloseUserDialogRequestt();
      this.InfoDialog = new UserDialogRequest();
      this.ErrorDialog = new UserDialogRequest();

      this._tokenSource = new CancellationTokenSource();
      // The factory is bound to _tokenSource's token, so cancelling that source cancels work
      // queued through it. It uses its own CustomTaskScheduler instance rather than the default
      // scheduler.
      this._taskFactory = new TaskFactory<Func<UIElement>>(this._tokenSource.Token, TaskCreationOptions.LongRunning, TaskContinuationOptions.ExecuteSynchronously, new CustomTaskScheduler(2, 2));

      this._xmlValidationByXsdService = xmlValidationByXsdService;
      this._hostFactory = hostFactory;
      this._paramsFactory = paramsFactory;
      this._uowService = uowService;
      this._dalFacade = dalFacade;
      this._printFacade = printFacade;
      this._regionManager = regionManager;
      this._eventAggregator = eventAggregator;
      this._moduleEnvironment = moduleEnvironment;
      this._errorsHandlerService = errorsHandlerService;
      this._isBusy = false;
      this._container = container;
      this._varRes = varRes;
      this._reportingStatistic = reportingStatistic;
      this._logger = logger;
      this._verifySignService = verifySignService;
      this._settingsService = settingsService;
      this._dialogFactory = dialogFactory;
      this._formRendererFactory = formRendererFactory;
      this._pfrTransactionViewFactory = pfrTransactionViewFactory;
      this._formDetectService = formDetectService;
      // From here until CloseModalView unsubscribes, every PfrShowRelatedDocumentEvent reloads
      // this view model.
      this.ConfigureEvent();
    }
    #endregion

    #region Свойства для представления

    /// <summary>
    ///   Информация об отчете
    /// </summary>
    /// <para>Название будет браться Transaction.FriendlyName </para>
    public string DeclarationInfo
    {
      get
      {
        // Bindings get an empty string instead of null before a transaction is shown.
        return this._declarationInfo ?? string.Empty;
      }

      set
      {
        this._declarationInfo = value;
        this.RaisePropertyChanged(() => this.DeclarationInfo);
      }
    }

    /// <summary>
    ///   Свойство для отображения даты документа
    /// </summary>
    public string DateDoc
    {
      get
      {
        // Empty until a document is loaded, then only the date part, formatted as two-digit day,
        // two-digit month and four-digit year separated by dots.
        return this._document == null ? string.Empty : this._document.CreationDate.Date.ToString("dd.MM.yyyy");
      }
    }

    /// <summary>
    ///   Флаг "В процессе"
    /// </summary>
    public bool IsBusy
    {
      get
      {
        return this._isBusy;
      }

      private set
      {
        this._isBusy = value;
        this.RaisePropertyChanged(() => this.IsBusy);
      }
    }

    /// <summary>
    ///   Флаг "В процессе" для блока "Подписи"
    /// </summary>
    public bool IsSignBusy
    {
      get
      {
        return this._isSignBusy;
      }

      private set
      {
        this._isSignBusy = value;
        this.RaisePropertyChanged(() => this.IsSignBusy);
      }
    }

    /// <summary>
    ///   Графическое представление документа
    /// </summary>
    public UIElement VisualReportForm
    {
      get
      {
        return this._visualReportForm;
      }

      protected set
      {
        this._visualReportForm = value;
        this.RaisePropertyChanged(() => this.VisualReportForm);
      }
    }

    public bool CanCloseDialog
    {
      get
      {
        return this._canClose;
      }
      private set
      {
        this._canClose = value;
        this.RaisePropertyChanged(() => this.CanCloseDialog);
      }
    }

    /// <summary>
    ///   Поток для загрузки/скачивания файла
    /// </summary>
    private Stream ActualData
    {
      get
      {
        // Throws if no document is loaded yet; the Save and XMLView commands check _document for
        // null before they can execute.
        return this._document.Content;
      }
    }

    public string Signatur
    {
      get
      {
        return this._signatur;
      }

      set
      {
        this._signatur = value;
        this.RaisePropertyChanged(() => this.Signatur);
      }
    }

    public string SignaturFileName
    {
      get
      {
        return this._signaturFileName;
      }

      set
      {
        this._signaturFileName = value;
        this.RaisePropertyChanged(() => this.SignaturFileName);
      }
    }

    public SignerRole Signer
    {
      get
      {
        return this._signer;
      }

      set
      {
        this._signer = value;
        this.RaisePropertyChanged(() => this.Signer);
      }
    }

    public bool SignValid
    {
      get
      {
        return this._signValid;
      }
      
      set
      {
        this._signValid = value;
        this.RaisePropertyChanged(() => this.SignValid);
      }
    }
    
    public UserDialogRequest InfoDialog { get; private set; }

    public UserDialogRequest ErrorDialog { get; private set; }

    public CanCloseUserDialogRequestt DialogRequest { get; private set; }

    #endregion

    #region Методы

    /// <summary>
    ///   Конфигурация команд
    /// </summary>
    private void ConfigureCommands()
    {
      // Runs only at the end of SelectedDocumentChanged, so these keys exist only after a document
      // is loaded. A later event overwrites the same keys. Save and XMLView are enabled only when
      // the document has non-empty content.
      this._commands["Cancel"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(this.CloseModalView));
      this._commands["Save"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(this.OnExportToFile, () => this._document != null && this._document.Content.Length > 0));
      this._commands["XMLView"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(this.OnXmlView, () => this._document != null && this._document.Content.Length > 0));
      this._commands["RecheckSign"] = new DelegateCommand(this.OnRecheckSign);
      this._commands["ViewCert"] = new DelegateCommand(this.ViewCert);
      this._commands["Print"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(this.OnPrint));

      // The dictionary itself does not notify, so the view is told that Commands changed so it
      // rebinds the new entries.
      this.RaisePropertyChanged(() => this.Commands);
    }

    private void CloseModalView()
    {
      // Stops reacting to later document events, and drops the attachments region so the next
      // dialog can register it again. Setting CanCloseDialog then signals the view to close.
      this.UnsubscribeEvent();
      this._regionManager.Regions.Remove("pfr:PfrExchangeDocumentAttachmentsRegion");
      this.CanCloseDialog = true;
    }

    private void OnRecheckSign()
    {
      // The continuation below clears this flag after the verification task completes, whether or
      // not it faulted.
      this.IsSignBusy = true;
      Task
        .Factory.StartNew(
          this._errorsHandlerService.CreateAction
            (
              this
            , "OnRecheckSign"
            , "Ошибка проверки подписи"
            , () => { this.CanCloseDialog = true; }
            , () =>
              {
                // Only the first stored signature is checked. Its Verified value before the check
                // is kept so the document is saved only when the value changes.
                var sign = this._document.Signatures.FirstOrDefault();
                var before = sign != null ? sign.Verified : false;
                try
                {
                  X509Certificate2 cert = null;

                  // Verification runs against the inventory document when one was found, otherwise
                  // against the main document. The stored signature content is passed as the
                  // detached signature, or null when there is none.
                  this._verifySignService.VerifySign(this.GetDocumentForCheckSign().Content, sign != null ? sign.Content : null, ref cert);

                  if (cert != null)
                  {
                    // A certificate is accepted when its thumbprint belongs to the main
                    // department's certificates, to the additional department's certificates (if
                    // there is one), or equals the thumbprint in the pfr:PfrCertificateThumbprint
                    // setting.
                    var firstConnection = this._connection.MainPfrDepartment.Certificates.Select(c => c.Certificate.Thumbprint);
                    if (this._connection.AdditionalPfrDepartment != null)
                    {
                      firstConnection = firstConnection.Union(this._connection.AdditionalPfrDepartment.Certificates.Select(c => c.Certificate.Thumbprint));
                    }

                    var secondConnection = this._settingsService.GetSetting<string>("pfr:PfrCertificateThumbprint");


                    if (cert.Thumbprint == secondConnection || firstConnection.Contains(cert.Thumbprint))
                    {
                      // This path can only set Verified to true. A failed or rejected check leaves
                      // the earlier value.
                      sign.Verified = true;
                    }
                  }
                }
                catch (Exception ex)
                {
                  // A verification error is logged at low priority and swallowed, so the stored
                  // flag stays unchanged.
                  this._logger.Log(
                    string.Format(Text.CheckSignError, ex.Message),
                    Category.Exception,
                    Priority.Low);
                }

                // Saves in a new unit-of-work scope that commits on its own, and only when
                // Verified changed. No sign means nothing is saved.
                if (sign.IsNotNull() && before != sign.Verified)
                {
                  using (IUnitOfWorkScope scope = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
                  {
                    this._dalFacade.Repositories.DocumentRepository.Save(this._document);

                    scope.Commit();
                  }

                  this.SignValid = sign.Verified;
                }
              }
            ))
        .ContinueWith(
            t =>
            {
              this.IsSignBusy = false;
            }
          );
    }

    private void ViewCert()
    {
      // Unlike OnRecheckSign, this takes the first signature that actually has content.
      var sign = this._document.Signatures.FirstOrDefault(s => s.Content != null);

      X509Certificate2 cert = null;
      try
      {
        // Only the certificate that VerifySign returns is needed here. If VerifySign throws before
        // setting it, the error is logged and no dialog appears.
        this._verifySignService.VerifySign(
          this.GetDocumentForCheckSign().Content, sign != null ? sign.Content : null, ref cert);
      }
      catch (Exception ex)
      {
        this._logger.Log(
          string.Format(Text.CheckSignError, ex.Message),
          Category.Exception,
          Priority.Low);
      }

      if (cert != null)
      {
        // Opens the standard Windows certificate details dialog.
        X509Certificate2UI.DisplayCertificate(cert);
      }
    }

    private void ConfigureEvent()
    {
      this._eventAggregator.GetEvent<PfrShowRelatedDocumentEvent>().Subscribe(this.SelectedDocumentChanged);
    }

    private void UnsubscribeEvent()
    {
      this._eventAggregator.GetEvent<PfrShowRelatedDocumentEvent>().Unsubscribe(this.SelectedDocumentChanged);
    }

    private IDocument _inventoryDocument;

    /// <summary>
    /// Matches inventory file names of the form ПФР_&lt;3-3-6 digit registration number&gt;_&lt;6
    /// digits&gt;_ОСП_&lt;8 digits for year, month, day&gt;_&lt;up to 36 letters, digits or
    /// hyphens&gt;.xml. Matching ignores case.
    /// </summary>
    private Regex _inventoryNameRegex = new Regex(
      "^ПФР_(?<regNum>\\d{3}-\\d{3}-\\d{6})_(?<TargetDepartment>\\d{3}\\d{3})_ОСП_(?<Year>\\d{4})(?<Month>\\d{2})(?<Day>\\d{2})_(?<uid>[a-z\\d\\-]{1,36}).xml",
      RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

    private IDocument GetDocumentForCheckSign()
    {
      // Falls back to the main document when no inventory was found or its content is empty.
      return this._inventoryDocument.IsNull() || this._inventoryDocument.Content.Length == 0
               ? this._document
               : this._inventoryDocument;
    }

    private void WorkWithSign()
    {
      // The inventory is looked up among all documents of the transaction by file name. It is then
      // reloaded with content in a suppressed scope, so the read is not part of any ambient unit
      // of work.
      this._inventoryDocument = this._transaction.Documents.FirstOrDefault(t => this._inventoryNameRegex.IsMatch(t.FileName));
      if (this._inventoryDocument.IsNotNull())
      {
        using (var scope = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
        {
          this._inventoryDocument =
            this._dalFacade.Repositories.DocumentRepository.Reload(
              this._inventoryDocument, this._dalFacade.Includes.DocuemntIncludesSet.LoadContent);
        }
      }

      XmlNodeList xmlSignatures = null;
      var document = this.GetDocumentForCheckSign();
      if (document.Content.Length > 0)
      {
        // Setting XmlResolver to null keeps XmlDocument from resolving external resources while
        // loading the received file.
        var mainXmlDocument = new XmlDocument { XmlResolver = null };
        mainXmlDocument.Load(document.Content);
        // Looks for embedded XML-DSig Signature elements in the standard xmldsig namespace, at any
        // depth.
        xmlSignatures = mainXmlDocument.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#");
      }

      // Embedded-signature branch: SignValid is true only when VerifySign does not throw. The
      // signer role is fixed to OrgAllowDoc, and no signature file name is shown.
      if (xmlSignatures.IsNotNull() && xmlSignatures.Count > 0)
      {
        X509Certificate2 cert = null;
        try
        {
          this._verifySignService.VerifySign(document.Content, null, ref cert);
          this.SignValid = true;
        }
        catch (Exception e)
        {
          this._logger.Log(
            string.Format(Text.CheckSignError, e.Message),
            Category.Exception,
            Priority.Low);
          this.SignValid = false;
        }

        // Base64 with line breaks is how the certificate text is shown. An empty string is shown
        // when verification produced no certificate.
        this.Signatur = cert != null ? Convert.ToBase64String(cert.RawData, Base64FormattingOptions.InsertLineBreaks) : string.Empty;
        this.SignaturFileName = "";
        this.Signer = SignerRole.OrgAllowDoc;
        // The catalog gets one SignatureEntity carrying the certificate thumbprint, or an empty
        // array when there is no certificate. The previous _catalog is passed in as well.
        this._catalog = this._paramsFactory.CreateCatalog(this._connection, document, ViewMode.Default, this._catalog, cert != null ? new[] { new SignatureEntity { CertThumbprint = cert.Thumbprint } } : new SignatureEntity[0], this._transaction);
      }
      else
      {
        // Detached-signature branch: the first signature with one of these four roles supplies the
        // displayed text, name, role and stored Verified flag.
        var sign = this._document.Signatures.FirstOrDefault(s => s.Type == SignerRole.EmployeeAllowDoc || s.Type == SignerRole.OrgAllowDoc 
                                                                 || s.Type == SignerRole.Applicant || s.Type == SignerRole.Employee);

        if (sign.IsNotNull())
        {
          this.Signatur = Convert.ToBase64String(sign.Content.ReadAllBytes(), Base64FormattingOptions.InsertLineBreaks);
          this.SignaturFileName = sign.Name;
          this.Signer = sign.Type;
          this.SignValid = sign.Verified;
          // All of the document's signatures go into the catalog, not only the one displayed.
          this._catalog = this._paramsFactory.CreateCatalog(this._connection, this._document, ViewMode.Default, this._catalog, this._document.Signatures, this._transaction);
        }
        else
        {
          // With no embedded or matching detached signature, the catalog is built without
          // signature data.
          this._catalog = this._paramsFactory.CreateCatalog(this._connection, this._document, ViewMode.Default, this._catalog, this._transaction);
        }
      }
    }

    /// <summary>
    /// Handles PfrShowRelatedDocumentEvent on a long-running task. The order matters: the fields
    /// must be set before LoadAttachment and WorkWithSign read them, WorkWithSign must build
    /// _catalog before a renderer uses it, and ConfigureCommands comes last.
    /// </summary>
    protected virtual void SelectedDocumentChanged(ViewTransactionEvenArgs arg)
    {
      Task.Factory.StartNew(
        this._errorsHandlerService.CreateAction
          (
            this
          , "ViewDocumentHandler"
          , "Отображение документа"
          , "Произошла ошибка при отображении документа."
          , () => { this.CanCloseDialog = true; }
          , () =>
            {

              this._transaction = arg.Transaction;
              this.DeclarationInfo = this._transaction.Type.FriendlyName();
              this._connection = arg.Connection;
              this._document = arg.Document;
              this._formName = arg.FormName;
              this.LoadAttachment(this._transaction);
              this.WorkWithSign();
              this.RaisePropertyChanged(() => this.DateDoc);

              if (arg.Form != null)
              {
                // A form object in the event takes priority over a form name. CreateRenderer
                // returns a task, and this background thread blocks until the renderer is ready.
                var task = this._formRendererFactory.CreateRenderer(arg.Form, this._catalog, ViewMode.Default, this._document.Content.ReadAllBytes());
                Task.WaitAll(task);
                this._formRenderer = task.Result;
                this.VisualReportForm = this._formRenderer.GetVisualForm();
              }
              else if (!string.IsNullOrEmpty(arg.FormName))
              {
                var task = this._formRendererFactory.CreateRenderer(arg.FormName, this._catalog, ViewMode.Default, this._document.Content.ReadAllBytes());
                
                Task.WaitAll(task);
                this._formRenderer = task.Result;
                this.VisualReportForm = this._formRenderer.GetVisualForm();
              }
              else
              {
                // With no form, a transaction view is built on the UI thread, since it creates a
                // UI element.
                this._dispatcherService.ExecuteInUIThread(
                  () =>
                  {
                    this.VisualReportForm = this._pfrTransactionViewFactory.Create(this._transaction, arg.Exchange);
                  });
              }

              // Viewed is set and saved only the first time. The statistics call is made only when
              // the exchange itself is already marked viewed.
              using (IUnitOfWorkScope scope = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
              {
                if (!this._document.Viewed)
                {
                  this._document.Viewed = true;
                  this._dalFacade.Repositories.DocumentRepository.Save(this._document);
                  scope.Commit();
                  if (arg.Exchange.Viewed)
                  {
                    this._reportingStatistic.UpdateOnViewedChanged(arg.Connection.Company, arg.Exchange, false);
                  }
                }
              }
              // Published on every display, even when Viewed was already set, and followed by a
              // counter recalculation event with a null payload.
              this._eventAggregator.GetEvent<TransactionViewStateChangedEvent>()
                    .Publish(new TransactionViewStateChangedEvent
                    {
                      MainDocumentIdentifier = this._document.Identifier.ToString(),
                      IsViewed = true,
                      modulType = ModuleType.PFR_DECLARATION
                    });

              this._eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);

              this.ConfigureCommands();
            }
          )
      , TaskCreationOptions.LongRunning);
    }

    #region Работа с вложениями

    /// <summary>
    /// Attachments are shown only when the transaction has any and its type is none of the four
    /// excluded types. Navigation to the region runs on the UI thread.
    /// </summary>
    private void LoadAttachment(ITransaction _transaction)
    {
      if (_transaction.Type != TransactionType.ATStart && _transaction.Type != TransactionType.MessageForBank
        && _transaction.Type != TransactionType.DataOfEmployees && _transaction.Type != TransactionType.DataCorrectionTransactionFromAT && _transaction.Attachments.Count() > 0)
      {
        this._dispatcherService.ExecuteInUIThread(
            () =>
            {
              var dialogViewModel = this._dialogFactory.Create(this._transaction, this._connection);
              this._regionManager.NavigateExistView("pfr:PfrExchangeDocumentAttachmentsRegion", dialogViewModel);
            });
      }
    }

    #endregion

    #region Просмотр XML

    private XDocument GetXml(Stream docStream)
    {
      // Position is reset before reading and again after loading, so later readers of the same
      // stream start at the beginning.
      docStream.Position = 0;
      using (var xmlReader = XmlReader.Create(docStream))
      {
        var xDocument = XDocument.Load(xmlReader);
        docStream.Position = 0;
        return xDocument;
      }
    }

    private void OnXmlView()
    {
      // The XML viewer receives a byte copy of the content, a factory that returns null, and a
      // no-op callback.
      this._XMLViewModel = new PfrXmlDocumentViewModel(
        this.ActualData.ReadAllBytes(),
        () => null,
        ViewMode.Default,
        this._xmlValidationByXsdService,
        s => { },
        this._printFacade);

      var view = new PfrXmlDocumentView(this._XMLViewModel);

      this._XMLhost = this._hostFactory.CreateHost();
      // The host is raised through DialogRequest before the view is registered with its region, so
      // the region name comes from the host that was just created.
      this.DialogRequest.Raise(this._XMLhost);

      this._regionManager.RegisterViewWithRegion(this._XMLhost.RegionName, () => view);
    }

    private bool CanXmlView()
    {
      return true;
    }
    #endregion

    #region Печать
    private void OnExportToFile()
    {
      var sfd = new SaveFileDialog
      {
        Title = Resources.Pfr.Text.ExportSaveDialogTitle
      };

      try
      {
        var stream = this.ActualData;
        if (stream != null )
        {
          // The suggested name swaps a .bin extension for .xml; for example report.bin becomes
          // report.xml.
          sfd.FileName = this._document.FileName.Replace(".bin", ".xml") ?? string.Format("{0}.xml", this._formRenderer.GetDocumentName());
          var dialogResult = sfd.ShowDialog();
          if (dialogResult.HasValue && dialogResult.Value)
          {
            var fileName = sfd.FileName;
            this.SaveStreamToFile(fileName, stream);
            // Any exception from the dialog or the file write is caught below and shown with the
            // ExportAbort text plus the exception message.
            this.InfoDialog.Raise(Text.ExportSuccess);
          }
        }
        else
        {
          this.ErrorDialog.Raise(Text.NoFileContent);
        }
      }
      catch (Exception e)
      {
        this.ErrorDialog.Raise(Text.ExportAbort + " : " + e.Message);
      }
    }

    private void SaveStreamToFile(string filename, Stream stream)
    {
      // Empty content creates no file.
      if (stream.Length == 0)
      {
        return;
      }

      stream.Position = 0;
      // The buffer size is the stream length. The position is reset after copying so ActualData
      // can be read again by later commands.
      using (var fileStream = File.Create(filename, (int)stream.Length))
      {
        stream.StreamCopyTo(fileStream);
        fileStream.Close();
        stream.Position = 0;
      }
    }

    private bool CanExportToFile()
    {
      return true;
    }

    private void OnPrint()
    {
      try
      {
        using (var scope = this._uowService.GetReadonlyScope())
        {
          // The document is reloaded inside a read-only scope, and the print content comes from
          // this copy rather than from _document.
          var newDoc = this._dalFacade.Repositories.DocumentRepository.Reload(this._document);

          var pdfReportName = this._formDetectService.GetPDFPrintKeyByFormName(this._formName);

          if (!pdfReportName.IsNullEmpty())
          {
            // The PDF template key pairs "PFR" with the name from the form detect service. When no
            // name is found or the facade cannot print that key, the rendered form is printed
            // instead.
            var key = new CompoundKey<string>("PFR", pdfReportName);
            if (!this._printFacade.CanPrintPdf(key))
            {
              this._printFacade.PrintVisual(this.VisualReportForm);
            }
            else
            {
              // The reloaded content is rewound before reading so all of its bytes are taken.
              newDoc.Content.Position = 0;
              this._printFacade.GetPdfAndOpen( newDoc.Content.ReadAllBytes(), key,
                this._catalog);
            }
          }
          else
          {
            this._printFacade.PrintVisual(this.VisualReportForm);
          }
        }
      }
      catch (Exception e)
      {
        // Any failure while reloading or printing is shown to the user as the raw exception
        // message.
        this.ErrorDialog.Raise(e.Message);
      }
    }

    private bool CanPrint()
    {
      return true;
    }
    #endregion
    #endregion
  }
}
