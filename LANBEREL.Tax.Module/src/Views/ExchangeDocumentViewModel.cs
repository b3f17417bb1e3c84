/*
 * Loads one exchange document chosen through TaxShowRelatedDocumentEvent and shows it either as a
 * rendered form or as plain text, with export, print, XML view and signature check commands. The
 * constructor builds the commands and subscribes to the event. SelectedDocumentChanged then works
 * on a background task: it reloads the document with its signatures, fills the signature and date
 * fields, and calls ConfigurateViewModel to detect the form, connection, header text and parameter
 * catalog. Last, DisplayDocument builds the renderer. The fields _document, _formInfo, _formName,
 * _catalog and _formRenderer are filled in that order, and the command handlers read them, so they
 * expect a loaded document. VisualReportForm and TextForm exclude each other: setting one to a
 * non-null value clears the other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.FormInfrastructure.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Module.Factories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.XSD;
using LANBEREL.WpfFormEngine;

namespace LANBEREL.Tax.Module.Views
{
  /// <summary>
  /// Вью модель для просмотра документов
  /// </summary>
  public class ExchangeDocumentViewModel : WithCommandsViewModel, IExchangeDocumentViewModel, INotifyCanCloseChanged
  {
    #region Поля и свойства

    /// <summary>
    /// Признак занятости
    /// </summary>
    private bool _isBusy = false;
    /// <summary>
    /// Separate busy flag for the signature recheck, so IsBusy of the document loading is not
    /// touched by OnRecheckSign.
    /// </summary>
    private bool _isSignBusy = false;
    
    private CancellationTokenSource _tokenSource;

    /// <summary>
    /// Признак закрытия закладки
    /// </summary>
    protected bool _canClose = false;

    /// <summary>
    /// Сервис работы с БД
    /// </summary>
    private ITaxUoWService _uowService;

    /// <summary>
    /// Фасад DAL
    /// </summary>
    private ITaxDalFacade _dalFacade;

    /// <summary>
    /// Соединение по идентификатору
    /// </summary>
    private IConnection _connection;

    private IRegionManager _regionManager;

    private ITaxModuleEnvironment _moduleEnvironment;

    /// <summary>
    /// Подключенный фасад для работы с формами - для автопоиска и построения форм из кат
    /// </summary>
    private IFormSchemasFacade _schemasFacade;

    /// <summary>
    /// Форма для отрисовки визуальной части отчета
    /// </summary>
    private UIElement _visualReportForm;

    /// <summary>
    /// Запись о форме документа
    /// </summary>
    private IFormInfo _formInfo;

    /// <summary>
    /// Режим просмотра документа
    /// </summary>
    private ViewMode _viewMode;

    /// <summary>
    /// Контейнер со значениями параметров
    /// </summary>
    private IParamsCatalog<object> _catalog;

    /// <summary>
    /// Set by SelectedDocumentChanged from a repository reload; the command handlers, ActualData
    /// and the catalog delegates all read this field.
    /// </summary>
    private IDocument _document;

    private IEventAggregator _eventAggregator;

    private IFormControllerBuilder _controllerBuilder;

    private IDocumentParamsCatalogFactory _paramsFactory;

    protected IDocumentStatusService _viewStatusService;

    protected ILoggerFacade _logger;

    protected ICryptoService _cryptoService;

    protected ITaxSettingsService _settingsService;

    /// <summary>
    /// Used by CreateRenderer to build the renderer from either the detected form info or the form
    /// name.
    /// </summary>
    private readonly ITaxFormRendererFactory _formRendererFactory;

    private IDispatcherService _dispatcherService;

    #endregion

    #region Поля согласно дизайну
    
    private string _declarationInfo;
    
    /// <summary>
    /// Информация о декларации
    /// </summary>
    public string DeclarationInfo
    {
      // The getter returns an empty string while no header text has been set, so bindings never
      // receive null.
      get { return _declarationInfo ?? string.Empty; }
      set
      {
        _declarationInfo = value;
        RaisePropertyChanged(() => DeclarationInfo);
      }
    }

    private string _signatur;

    /// <summary>
    /// Подпись
    /// </summary>
    public string Signatur
    {
      get { return _signatur; }
      set
      {
        _signatur = value;
        RaisePropertyChanged(() => Signatur);
      }
    }

    private string _signaturFileName;

    /// <summary>
    /// Имя файла с подписью
    /// </summary>
    public string SignaturFileName
    {
      get { return _signaturFileName; }
      set
      {
        _signaturFileName = value;
        RaisePropertyChanged(() => SignaturFileName);
      }
    }

    private SignerRole _signer;

    /// <summary>
    /// Роль подписавшего
    /// </summary>
    public SignerRole Signer
    {
      get { return _signer; }
      set
      {
        _signer = value;
        RaisePropertyChanged(() => Signer);
      }
    }

    private bool _signValid;

    /// <summary>
    /// Признак валидности
    /// </summary>
    public bool SignValid
    {
      // In demo mode (_varRes.IsDemoMode) the getter returns the negation of the stored flag; the
      // setter always stores the value as given.
      get { return _varRes.IsDemoMode ? !_signValid : _signValid; }
      set
      {
        _signValid = value;
        RaisePropertyChanged(() => SignValid);
      }
    }

    private string _dateDoc;
    
    /// <summary>
    /// Дата документа
    /// </summary>
    public string DateDoc
    {
      get { return _dateDoc; }
      set
      {
        _dateDoc = value;
        RaisePropertyChanged(() => DateDoc);
      }
    }

    #endregion

    private IHostContentFactory _hostFactory = null;
    
    private IXmlValidationByXsdService _xmlValidationByXsdService;

    private ITaxPrintFacade _printFacade;

    /// <summary>
    /// Признак занятости компонента, когда идет выполнение операции
    /// </summary>    
    public bool IsBusy
    {
      get { return _isBusy; }
      private set
      {
        _isBusy = value;
        RaisePropertyChanged(() => IsBusy);
      }
    }

    /// <summary>
    /// Признак занятости компонента, когда идет выполнение операции
    /// </summary>    
    public bool IsSignBusy
    {
      get { return _isSignBusy; }
      private set
      {
        _isSignBusy = value;
        RaisePropertyChanged(() => IsSignBusy);
      }
    }

    /// <summary>
    /// Элемент отображения формы визуальной части отчета
    /// </summary>
    public UIElement VisualReportForm 
    {
      get => _visualReportForm;
      private set 
      {
        _visualReportForm = value;
        // Only a non-null form clears TextForm; TextForm's setter clears VisualReportForm only for
        // its own non-null value, so assigning null here does not bounce back into this setter.
        if (_visualReportForm.IsNotNull())
          TextForm = null;
        RaisePropertyChanged(() => VisualReportForm);
      }
    }

    private string _textForm;

    /// <summary>
    /// Визуализация выбранного документа в текстовом варианте (напр. сообщения из ИФНС)
    /// </summary>
    public string TextForm
    {
      get => _textForm;
      set 
      {
        _textForm = value;
        // Symmetric to VisualReportForm: a non-null text sets the visual form to null, whose
        // setter then leaves this value alone.
        if (_textForm.IsNotNull())
          VisualReportForm = null;
        RaisePropertyChanged(() => TextForm);
      }
    }

    private IErrorsHandlerService _errorsHandlerService;

    #region Свойства VM

    /// <summary>
    /// Закрыть модальное окно с формой
    /// </summary>
    public bool CanCloseDialog
    {
      get
      {
        return _canClose;
      }
      private set
      {
        _canClose = value;        
        RaisePropertyChanged(() => CanCloseDialog);
      }
    }

    /// <summary>
    /// Фактический XML
    /// </summary>
    private byte[] ActualData
    {
      get
      {
        // With the Default view mode, or when no visual form is shown, the stored content bytes
        // are returned as they are; otherwise the renderer is asked for its current content.
        if (_viewMode == ViewMode.Default || VisualReportForm == null)
          return _document.Content.ReadAllBytes();

          // The getter blocks the calling thread until the renderer's task finishes, so Save,
          // Print and XMLView wait for it on whatever thread invokes them.
          var taskResult = _formRenderer.GetDocumentContent(true);
          Task.WaitAll(taskResult);
          return taskResult.Result;
      }
    }

    private IVariableResources _varRes;

    /// <summary>
    /// Запрос на отображение информационного сообщения
    /// </summary>
    public UserDialogRequest InfoDialog { get; private set; }

    /// <summary>
    /// Запрос на отображение сообщения об ошибке
    /// </summary>
    public UserDialogRequest ErrorDialog { get; private set; }

    /// <summary>
    /// Запрос на отображение модального окна
    /// </summary>
    public CanCloseUserDialogRequestt DialogRequest { get; private set; }

    #endregion

    #region Конструктор

    /// <summary>
    /// Конструктор
    /// </summary>
    public ExchangeDocumentViewModel(
      IEventAggregator eventAggregator,
      IFormControllerBuilder controllerBuilder,
      ITaxUoWService uowService,
      ITaxDalFacade dalFacade,
      IRegionManager regionManager,
      ITaxModuleEnvironment moduleEnvironment,
      IDocumentParamsCatalogFactory paramsFactory,
      IHostContentFactory hostFactory,
      IXmlValidationByXsdService xmlValidationByXsdService,
      ITaxPrintFacade printFacade,
      IFormSchemasFacade formSchemasFacade,
      IErrorsHandlerService errorsHandlerService,
      IVariableResources varRes,
      IDocumentStatusService viewStatusService,
      ILoggerFacade logger,
      ICryptoService cryptoService,
      ITaxSettingsService settingsService,
      ISearchParamEngineService searchParamservice,
      ITaxFormRendererFactory formRendererFactory, IDispatcherService dispatcherService)
      : base()
    {
      // Dialog requests are created first so they exist before any command or event handler can
      // raise them.
      DialogRequest = new CanCloseUserDialogRequestt();
      InfoDialog = new UserDialogRequest();
      ErrorDialog = new UserDialogRequest();
      _printFacade = printFacade;
      _tokenSource = new CancellationTokenSource();
      _xmlValidationByXsdService = xmlValidationByXsdService;
      _hostFactory = hostFactory;
      _paramsFactory = paramsFactory;

      _uowService = uowService;
      _dalFacade = dalFacade;
      _regionManager = regionManager;
      _eventAggregator = eventAggregator;
      _moduleEnvironment = moduleEnvironment;
      _schemasFacade = formSchemasFacade;      
      _controllerBuilder = controllerBuilder;
      _errorsHandlerService = errorsHandlerService;
      _varRes = varRes;

      _isBusy = false;

      _viewStatusService = viewStatusService;
      _logger = logger;
      _cryptoService = cryptoService;      
      _settingsService = settingsService;

      _searchParamservice = searchParamservice;

      // Commands are registered before the subscription, so they are in place when the first
      // TaxShowRelatedDocumentEvent arrives.
      ConfigureCommands();

      ConfigureEvent();
      
      // In Default mode ActualData reads the stored content instead of asking the renderer.
      _viewMode = ViewMode.Default;

      _formRendererFactory = formRendererFactory;

      _dispatcherService = dispatcherService;
    }

    #endregion

    #region Настройка команд

    /// <summary>
    /// Настроить команды
    /// </summary>
    private void ConfigureCommands()
    {
      // Cancel, Save, Print and XMLView are wrapped in AutoCanExecuteCommandWrapper; RecheckSign
      // and ViewCert are registered as plain DelegateCommand instances.
      _commands["Cancel"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseModalView));
      _commands["Save"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnExportToFile));
      _commands["Print"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnPrint));
      _commands["XMLView"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnXmlView, CanXmlView));
      _commands["RecheckSign"] = new DelegateCommand(OnRecheckSign);
      _commands["ViewCert"] = new DelegateCommand(ViewCert);
    }

    /// <summary>
    /// Закрыть форму
    /// </summary>
    private void CloseModalView()
    {
      // Unsubscribing before closing keeps a closed view from reacting to later document events.
      UnsubscribeEvent();

      CanCloseDialog = true;
    }

    #endregion

    #region Событийная модель

    /// <summary>
    /// Подписаться на событие
    /// </summary>
    private void ConfigureEvent()
    {
      // Each published TaxShowRelatedDocumentEvent passes its document to SelectedDocumentChanged.
      _eventAggregator.GetEvent<TaxShowRelatedDocumentEvent>().Subscribe(SelectedDocumentChanged);
    }

    /// <summary>
    /// Отписаться от события
    /// </summary>
    private void UnsubscribeEvent()
    {
      _eventAggregator.GetEvent<TaxShowRelatedDocumentEvent>().Unsubscribe(SelectedDocumentChanged);
    }

    /// <summary>
    /// Выбор документы
    /// </summary>
    /// <param name="doc">выбранный документ</param>
    private void SelectedDocumentChanged(IDocument doc)
    {
      // The loading steps are wrapped by the errors handler service together with a delegate that
      // sets CanCloseDialog, and the result runs as a long-running task off the UI thread.
      Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "ViewDocumentHandler", "Отображение документа", "Произошла ошибка при отображении документа.", () =>
        {
          CanCloseDialog = true;
        }, () =>
      {
        // The handler unsubscribes itself at once, so each view model instance loads only the
        // first document it receives.
        UnsubscribeEvent();

        IsBusy = true;
        try
        {
          using (_uowService.GetScope())
          {
            // The includes ask for the send data and the signatures to be loaded together with the
            // document inside the unit-of-work scope.
            _document = _dalFacade.Repositories.DocumentRepository.Reload(doc, _dalFacade.Includes.DocumentIncludes.IncludeSendData.With(_dalFacade.Includes.DocumentIncludes.LoadSignatures));
          }
        }
        catch (Exception ex)
        {
          // On a reload failure the user sees NoFileContent, the view closes, and none of the
          // later steps run.
          ErrorDialog.Raise(Text.NoFileContent);
          CloseModalView();
          return;
        }

        // Signature fields come from the first signature that has content; CheckSignValid may also
        // save the document when the validity flag changes.
        if (_document.Signatures.Count() > 0)
        {
          var signature = _document.Signatures.First(s => s.Content != null);
          Signatur = Convert.ToBase64String(signature.Content.ReadAllBytes(), Base64FormattingOptions.InsertLineBreaks);
          SignaturFileName = signature.Name;
          Signer = signature.SignerRole;
          CheckSignValid(signature);
        }
        // The creation date is shown as a two-digit day, two-digit month and four-digit year
        // separated by dots.
        DateDoc = _document.CreationDate.Date.ToString("dd.MM.yyyy");
        ConfigurateViewModel();
        // The view status is set only when a form resource or a form name was found; the
        // TransactionViewStateChangedEvent below is published in every case.
        if ((_formInfo != null && !_formInfo.FormResource.IsNullEmpty()) || !string.IsNullOrEmpty(_formName))
          _viewStatusService.SetViewStatus(_document, true, _connection);
        _eventAggregator.GetEvent<TransactionViewStateChangedEvent>().Publish(new TransactionViewStateChangedEvent { MainDocumentIdentifier = _document.Identifier.ToString(), IsViewed = true, modulType = ModuleType.Tax });
        // Must run after ConfigurateViewModel, because the renderer needs _formInfo or _formName
        // and _catalog.
        DisplayDocument();
      }), TaskCreationOptions.LongRunning);
    }

    /// <summary>
    /// Создает объект Xml из потока
    /// </summary>
    /// <param name="docStream">документ</param>
    /// <returns>объект Xml документа</returns>
    private System.Xml.Linq.XDocument GetXml(Stream docStream)
    {
      // The position is reset before reading and again after loading, so the next reader of the
      // same content stream starts from the beginning.
      docStream.Position = 0;
      using (var xmlReader = System.Xml.XmlReader.Create(docStream))
      {
        var document = System.Xml.Linq.XDocument.Load(xmlReader);
        docStream.Position = 0;
        return document;
      }
    }


    /// <summary>
    /// Заполнение объекта <see cref="Connection"/> в соответствии с выбранным документом <see cref="Document"/>
    /// </summary>
    private void FillConnection()
    {
      // Looks up the available connection for the document's route; SingleOrDefault yields null
      // when none matches and throws when more than one does.
      using (_uowService.GetScope())
      {
        IConnectionRepository connectionRepository = _dalFacade.Repositories.ConnectionRepository;
        ConnectionQueryParam cp = new ConnectionQueryParam()
        {
          IsAvailable = true,
          RouteIdentifier = _document.RelatedRoute.Identifier.ToString()
        };

        _connection = connectionRepository.Query(cp).SingleOrDefault();
      }
    }

    /// <summary>
    /// Настроить ВМ на фикстурах
    /// </summary>
    private void ConfigurateViewModel()
    {      
      // The order matters: SetupDocumentInfo reads _formInfo, and ConfigurateParamsCatalog needs
      // the loaded document.
      _formInfo = _schemasFacade.DetectForm(_document.Content);
      FillConnection();
      SetupDocumentInfo();
      ConfigurateParamsCatalog();

      // Without a detected form resource, the form name is tried next; only when that is empty too
      // does the document fall back to a text view.
      if (_formInfo == null || _formInfo.FormResource.IsNullEmpty())
      {
        _formName = _schemasFacade.GetFormName(_document.Content);        
        if (_formName.IsNullEmpty())
        {
          // Clearing the XMLView entry and raising Commands refreshes the bindings so the XML view
          // command is no longer offered.
          _commands["XMLView"] = null;
          RaisePropertyChanged(() => Commands);

          // For an XML exception result the text shown is "Код Ошибки: " followed by the root
          // element's text value.
          if (_document.ContentType == DocumentContentType.XmlExceptionResult)
          {
            System.Xml.Linq.XDocument document = GetXml(_document.Content);
            TextForm = "Код Ошибки: " + document.Root.Value;            
          }
          else
          {
            byte[] fileData = _document.Content.ReadAllBytes();
            // Other content is decoded as text with the encoding that TryHackEncoding picks from
            // the bytes.
            var encoding = fileData.TryHackEncoding();
            TextForm = encoding.GetString(fileData);
          }
        }
      }      
    }

    /// <summary>
    /// Создать каталог с параметрами для заполнения формы
    /// </summary>
    private void ConfigurateParamsCatalog()
    {
      using (_uowService.GetScope())
      {
        IConnectionRepository connectionRepository = _dalFacade.Repositories.ConnectionRepository;
        ConnectionQueryParam cp = new ConnectionQueryParam()
        {
          IsAvailable = true,
          RouteIdentifier = _document.RelatedRoute.Identifier.ToString()
        };

        var connection = connectionRepository.Query(cp).SingleOrDefault();

        // ActualData is passed as a delegate, so the catalog reads the content when it asks for it
        // rather than now; the signature overload is used only when the document has any.
        _catalog = _document.Signatures.Any() ? 
          _paramsFactory.CreateCatalog(connection, _document, _document.Signatures, () => ActualData) : 
          _paramsFactory.CreateCatalog(connection, _document, () => ActualData);
      }
    }

    protected string _formName;

    private ISearchParamEngineService _searchParamservice;

    private IFormRenderer _formRenderer;

    /// <summary>
    /// Создать рендер для отображения формы
    /// </summary>
    private Task<IFormRenderer> CreateRenderer()
    {
      // A detected form with a non-empty resource takes priority; otherwise the renderer is
      // created from _formName.
      return _formInfo != null && !_formInfo.FormResource.IsNullEmpty()
        ? _formRendererFactory.CreateRenderer(
                _formInfo,
                _catalog,
                _viewMode,
                _document.Content.ReadAllBytes(),
                ControllerValidationEventHabdler
              )
        : _formRendererFactory.CreateRenderer(
                _formName,
                _catalog,
                _viewMode, 
                _document.Content.ReadAllBytes(), 
                ControllerValidationEventHabdler
              );
    }

    /// <summary>
    /// Отобразить документ
    /// </summary>
    private void DisplayDocument()
    {
      // Blocks the background loading task until the renderer exists.
      Task<IFormRenderer> createDocRendererTask = CreateRenderer();
      Task.WaitAll(createDocRendererTask);

      _formRenderer = createDocRendererTask.Result;
      // When GetVisualForm returns null, the TextForm set by ConfigurateViewModel stays visible; a
      // non-null form clears it.
      VisualReportForm = _formRenderer.GetVisualForm();

      IsBusy = false;
    }

    #endregion

    #region Обработчики команд

    /// <summary>
    /// Вызвать XML-редактор
    /// </summary>
    private void OnXmlView()
    {
      // The host is raised as a dialog before navigation so its region exists when the XML view is
      // requested for it.
      BaseCanCloseContent host = _hostFactory.CreateHost();
      DialogRequest.Raise(host);
      _regionManager.RequestNavigate(host.RegionName, Constants.ViewNames.TaxXmlDocumentView);

      ITaxXmlDocumentViewModel viewModel = _regionManager.GetViewModel<ITaxXmlDocumentViewModel>(host.RegionName);
      // The view opens with the current content; its content-changed callback is empty, so this
      // view model takes no action on the returned content.
      viewModel.Configure(ActualData, _viewMode, newContent => { });
    }

    private bool CanXmlView()
    {
      return true;
    }

    /// <summary>
    /// Экспортировать документ в файл по указанному пути
    /// </summary>
    private void OnExportToFile()
    {
      try
      {
        Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog()
        {
          Title = Text.ExportSaveDialogTitle
        };

        // With a detected form the current content is saved; otherwise the shown text is saved
        // encoded as Windows-1251, or, when no text exists, the content bytes.
        byte[] docDataToSave = (_formInfo != null) ?
          ActualData :           
          ((_textForm.IsNotNull()) ? Encoding.GetEncoding("Windows-1251").GetBytes(_textForm) : ActualData);

        if (docDataToSave != null)
        {
          // The suggested file name is the document's original name, or the renderer's document
          // name plus ".xml" when that is null.
          saveFileDialog.FileName = _document.OriginalName ?? $"{_formRenderer.GetDocumentName()}.xml";

          if (saveFileDialog.ShowDialog() == true)
          {
            var filename = saveFileDialog.FileName;
            // The bytes are wrapped in a temporary stream and written out by SaveStreamToFile
            // before the success message is shown.
            SaveStreamToFile(filename, StreamLocator.GetTempStream(docDataToSave));
            InfoDialog.Raise(Text.ExportSuccess);
          }
        }
        else
        {
          ErrorDialog.Raise(Text.NoFileContent);
        }
      }
      catch (Exception ex)
      {
        // Any failure, including one from the dialog or from reading ActualData, is reported as
        // ExportAbort followed by the exception message.
        ErrorDialog.Raise($"{Text.ExportAbort} : {ex.Message}");
      }
    }

    /// <summary>
    /// Записать данные потока в файл и закрыть оба потока
    /// </summary>
    /// <param name="filename">имя файла</param>
    /// <param name="stream">поток с данными</param>
    private void SaveStreamToFile(string filename, Stream stream)
    {
      // An empty stream produces no file at all.
      if (stream.Length == 0)
        return;
      stream.Position = 0;
      // The file is created with a buffer the size of the data, then both streams are closed after
      // the copy.
      using (var str = File.Create(filename, (int) stream.Length))
      {
        stream.StreamCopyTo(str);
        str.Close();
        stream.Close();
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
        // A PDF print key found by form name comes first; otherwise the key of the detected form
        // is used under the "ZENDATRA" scope.
        string pdfKey = _schemasFacade.GetPDFPrintKeyByFormName(_formName);
        if (_formInfo != null || !String.IsNullOrEmpty(pdfKey))
        {
          // Without a PDF key found by form name, the form is detected again from the content to
          // get its key.
          string key = !String.IsNullOrEmpty(pdfKey) ? pdfKey : _schemasFacade.DetectForm(_document.Content).Key;
          var formCompoundKey = new CompoundKey<string>("ZENDATRA", key);
          // When no PDF print exists for the key, the content is previewed with the tax authority
          // name as the title.
          if (!_printFacade.CanPrintPdf(formCompoundKey))
          {
            try
            {
              // Uses the tax authority's name, or "Налоговая инспекция №" plus the department code
              // when the Tax reference is null.
              string name = _document.Tax == null ? "Налоговая инспекция №" + _document.TaxDepartmentCode : _document.Tax.Name;
              _printFacade.Preview(ActualData, name);
            }
            catch (Exception exc)
            {
              // For an ExTabControl form a preview failure is rethrown to the outer catch; any
              // other form falls back to printing the visual element.
              if (VisualReportForm is WpfFormEngine.ExecutionForms.ExTabControl)
              {
                throw exc;
              }
              _printFacade.PrintVisual(VisualReportForm);
            }
            return;
          }
          // The PDF is built from the current content and the parameter catalog, then opened.
          _printFacade.GetPdfAndOpen(ActualData, formCompoundKey, _catalog, null, false, false);
          return;
        }
        // Documents shown as text are printed as a single text block.
        if (_textForm.IsNotNull())
        {
          _printFacade.PrintText(new[] { new DrawString(_textForm, false, 12, 10, 0) }, null);
          return;
        }
        // Reached when there is neither a form nor a PDF key nor text: the visual element is
        // printed directly.
        _printFacade.PrintVisual(VisualReportForm);
      }
      catch (Exception exc)
      {
        // The full message goes to the log and the short message to the user.
        _logger.Log(exc.FullMessage(), Category.Exception, Priority.Medium);
        ErrorDialog.Raise(exc.Message);
      }
    }

    private bool CanPrint()
    {
      return true;
    }

    /// <summary>
    /// Запросить перепроверку подписей
    /// </summary>
    private void OnRecheckSign()
    {
      // The busy flag is set on the calling thread; the continuation clears it whether the check
      // succeeded or failed.
      IsSignBusy = true;
      Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "OnRecheckSign", "Ошибка проверки подписи",
        () => { CanCloseDialog = true; }, () =>
        {
          if (_document.Signatures.Any())
          {
            // Takes the first signature without the content filter used when the document was
            // loaded.
            var signature = _document.Signatures.First();
            CheckSignValid(signature);
          }
        }))
      .ContinueWith(t =>
      {
        IsSignBusy = false;
      });
    }


    /// <summary>
    /// Открыть окно просмотра сертификата
    /// </summary>
    private void ViewCert()
    {
      // The certificate comes out of VerifySign; a failed verification is only logged, and no
      // dialog appears unless a certificate was obtained.
      ISignature signature = _document.Signatures.First(s => s.Content != null);
      System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = null;
      try
      {
        _cryptoService.VerifySign(_document.Content, signature.Content, out certificate);
      }
      catch (Exception exc)
      {
        _logger.Log(string.Format(Resources.Tax.Text.CheckSignError, exc.Message), Category.Exception, Priority.Low);
      }

      if (certificate != null)
        System.Security.Cryptography.X509Certificates.X509Certificate2UI.DisplayCertificate(certificate);
    }
    #endregion
    #region Обновление состояния 

    /// <summary>
    /// Установить значения полей, отображаемых в шапке формы
    /// </summary>
    private void SetupDocumentInfo()
    {
      // Error documents get a fixed header text and skip the KND lookup.
      if (_document.ContentType == DocumentContentType.Error)
      {
        DeclarationInfo = "Сообщение об ошибке";
        return;
      }
      if (_formInfo != null)
      {
        DeclarationInfo = Dictionary.NameByKndAndVersion(_formInfo.KND, _formInfo.Version.Value);
      }
      else
      {
        // Without a detected form, KND and version are read from the content itself; if a value
        // is missing the header info is left unset.
        string tempKND = _searchParamservice.GetParamValue(_document.Content, TaxParamNames.KND)?.ToString();
        string tempVersion = _searchParamservice.GetParamValue(_document.Content, TaxParamNames.KNDVersion)?.ToString();
        if (tempKND != null && tempVersion != null)
          DeclarationInfo = Dictionary.NameByKndAndVersion(tempKND, tempVersion);
      }
    }

    /// <summary>
    /// Проверяет валидность подписи и обновляет секции
    /// </summary>
    /// <param name="sign">Подпись</param>
    private void CheckSignValid(ISignature sign)
    {
      // A signature already flagged valid is not verified again.
      bool check = sign.IsValid;
      if (check)
      {
        SignValid = true;
        return;
      }
      try
      {
        System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = null;
        // The signature counts as valid when VerifySign returns a certificate without throwing; a
        // failure leaves IsValid as it was.
        _cryptoService.VerifySign(_document.Content, sign.Content, out certificate);
        if (certificate != null)
          sign.IsValid = true;
      }
      catch (Exception exc)
      {
        _logger.Log(string.Format(Resources.Tax.Text.CheckSignError, exc.Message), Category.Exception, Priority.Low);
      }
      // The document is saved and SignValid updated only when the flag changed; a signature that
      // stays invalid leaves SignValid at its earlier value.
      if (check != sign.IsValid)
      {
        using (IUnitOfWorkScope scope = _uowService.GetScope())
        {
          _dalFacade.Repositories.DocumentRepository.Save(_document);

          scope.Commit();
        }
        SignValid = sign.IsValid;
      }
    }

    /// <summary>
    /// Обработчик события #RunValidationContext& - требующего подтверждения продолжения действия
    /// </summary>
    /// <param name="sender">Отправитель</param>
    /// <param name="e">Аргументы</param>
    private void ControllerValidationEventHabdler(object sender, ValidationCallbackArgs e)
    {
      // Runs on the UI thread. Busy is cleared so the dialog can be used. OK sets IsContinue,
      // releases the waiter and resumes busy; Cancel sets IsContinue to false and releases the
      // waiter.
      _dispatcherService.ExecuteInUIThread(() =>
      {
        IsBusy = false;
        InfoDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", () =>
        {
          e.IsContinue = true;
          e.Waiter.Set();
          IsBusy = true;
        }),
        CommandInfo.GetInfo("utility:CancelCommand", () =>
        {
          e.IsContinue = false;
          e.Waiter.Set();
        }));
      });
    }

    #endregion
  }
}
