using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Infrastructure;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Intreface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
  /// <summary>
  /// Активити проверки импортируемого документа в рамках приложения ФСГС.
  /// </summary>
  public sealed class CanDocImportActivity : Activity, ICanDocImportActivity<string>, ICheckDocumentHasTheForm, IActivityWithChooseCompany
  {
    #region Fields

    private string _filePath;
    private Func<string, bool> _showConfirmFunc;
    private Func<IEnumerable<ICompany>, ICompany> _chooseCompanyFunc;
    private readonly IFsgsDalFacade _dalFacade;
    private readonly IFsgsUoWService _uowService;
    private readonly IMetaFormRepository _metaFormRepository;
    private readonly IFsgsReportingStatisticRepository _reportingStatistic;
    private readonly ILoggerFacade _logger;
    private readonly IWindowsIdentifyService _windowsIdentifyService;
    private readonly IFileService _fileService;
    private readonly IUserHistoryService _userHistoryService;

    private readonly Func<IDocument, IDocumentViewActivity> _getViewActivityFunc;
    private readonly Func<IDocument, IDocumentCheckActivity> _getCheckActivityFunc;
    private readonly Func<IDocument, IConnection, IActivity> _getRemoveActivityFunc;
    private readonly Func<IDocument, IConnection, IDocumentSendActivity> _getSendActivityFunc;

    #endregion Fields

    #region Constructor

    /// <summary>
    /// Конструктор.
    /// </summary>
    public CanDocImportActivity(IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IMetaFormRepository metaFormRepository,
      IFsgsReportingStatisticRepository reportingStatistic, ILoggerFacade logger, IWindowsIdentifyService windowsIdentifyService,
      IFileService fileService, IUserHistoryService userHistoryService,
      Func<IDocument, IDocumentViewActivity> getViewActivityFunc, Func<IDocument, IDocumentCheckActivity> getCheckActivityFunc,
      Func<IDocument, IConnection, IActivity> getRemoveActivityFunc, Func<IDocument, IConnection, IDocumentSendActivity> getSendActivityFunc)
    {
      _metaFormRepository = metaFormRepository;
      _dalFacade = dalFacade;
      _uowService = uowService;
      _reportingStatistic = reportingStatistic;
      _logger = logger;
      _windowsIdentifyService = windowsIdentifyService;
      _fileService = fileService;
      _userHistoryService = userHistoryService;
      _getViewActivityFunc = getViewActivityFunc;
      _getCheckActivityFunc = getCheckActivityFunc;
      _getRemoveActivityFunc = getRemoveActivityFunc;
      _getSendActivityFunc = getSendActivityFunc;
    }

    #endregion Constructor

    #region Properties

    /// <summary>
    /// Название компании, для которой подготовлен документ.
    /// </summary>
    public string CompanyName
    {
      get;
      private set;
    }

    /// <summary>
    /// Тип модуля, для которого выполняется проверка документа.
    /// </summary>
    public ModuleType ModuleType { get { return ModuleType.Fsgs; } }

    /// <summary>
    /// Можно ли импортировать данный документфайл.
    /// </summary>
    public bool CanImport
    {
      get;
      private set;
    }

    /// <summary>
    /// Описание результата проверки.
    /// </summary>
    public string ImportDescription
    {
      get;
      private set;
    }

    /// <summary>
    /// Имя файла документа.
    /// </summary>
    public string DocumentName
    {
      get;
      private set;
    }

    /// <summary>
    /// Получает действие импорта.
    /// </summary>
    public IDocumentImportActivity ImportActivity
    {
      get;
      private set;
    }

    /// <summary>
    /// Есть ли у документа форма в текущем наборе.
    /// </summary>
    public bool IsDocumentHasTheForm
    {
      get;
      private set;
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Задает информацию для проверки.
    /// </summary>
    /// <param name="filePath">Путь к файлу.</param>
    public void SetImporInfo(string filePath)
    {
      _filePath = filePath;
    }

    /// <summary>
    /// Задает функцию, которая предлагает пользователю выбрать компанию из списка и возвращает выбранную.
    /// </summary>
    /// <param name="chooseCompanyFunc">Функция выбора компании.</param>
    public void SetChooseCompanyFunc(Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc)
    {
      _chooseCompanyFunc = chooseCompanyFunc;
    }

    /// <summary>
    /// Запускает проверку документа на возможность подсистемы ФСГС соответствовать данному документу для выполнения последующего импорта.
    /// </summary>
    /// <param name="progress"></param>
    protected override void InnerRun(IProgressReport progress)
    {
      // The result properties are reset on every run so values from a previous check do not carry
      // over.
      progress.ReportProgress(string.Format(Text.Import_Analyze, _filePath));

      ImportDescription = string.Empty;
      CanImport = false;
      DocumentName = _filePath;
      CompanyName = string.Empty;
      ImportActivity = null;

      try
      {
        var fileName = System.IO.Path.GetFileName(_filePath);

        // On an invalid name this returns null and also sets ImportDescription, which the next
        // line overwrites.
        ReportNameParser fileIdentifier = GetValidReportNameParcer(fileName);

        if (fileIdentifier.IsNull())
        {
          ImportDescription = Text.IncorrectFileName;
          
          progress.ReportProgress(ImportDescription);

          return;
        }

        IConnection company = null;

        // проверка того, что подсистема сможет взять файл в работу
        using (_uowService.GetScope())
        {
          var reposiory = _dalFacade.Repositories.ConnectionRepository;
          // Only available connections for the file's OKPO, excluding archive companies, are
          // queried.
          var param = new FsgsConnectionQueryParam { IsAvailable = true, Okpo = fileIdentifier.Okpo, ForArchiveCompany = false};

          var companyConnections = reposiory.Query(param).ToList();

          // По одному и тому ОКПО может быть несколько подключений к ФСГС: обычных и к архивным компаниям.
          // Если обычное одно, то его и выберем.
          if (companyConnections.Count() > 1)
          {
            // With several matches the user picks one. A missing choose function or a cancelled
            // choice means the import is refused.
            var selectedCompany = _chooseCompanyFunc?.Invoke(companyConnections.Select(c => c.Company).ToArray());

            if (selectedCompany != null)
            {
              // Single throws if no connection, or more than one, carries the chosen identifier.
              // The outer catch turns that into ImportDescription.
              companyConnections = new List<IConnection> { companyConnections.Single(c => c.Company.Identifier == selectedCompany.Identifier) };
            }
            else
            {
              CanImport = false;
              // This message is shown by the progress report at the end of the method, because the
              // return leaves the try block.
              ImportDescription = "Найдено более одного подходящего подключения ФСГС для документа. Импорт не может быть выполнен.";
              return;
            }
          }

          company = companyConnections.FirstOrDefault();
        }

        // Reached when the query returned no connections for this OKPO.
        if (company.IsNull())
        {
          ImportDescription = Text.ErrFileNotCompany;

          progress.ReportProgress(ImportDescription);

          return;
        }

        if (!fileIdentifier.HasGuid)
        {
          //Если в имени файла нет GUID - добавляем его в имя файла.
          fileName = AddGuidToFileName(fileName, company);
          // The name is parsed again so Period and Year come from the name that now contains the
          // GUID.
          fileIdentifier = GetValidReportNameParcer(fileName);
        }

        CompanyName = company.Company.TitleWithComment;

        // проверяем, поддерживается ли для данного документа импорт
        var metaFormSummary = GetMetaFormSummary();
        var metaForm = metaFormSummary != null ? _metaFormRepository.GetBySummary(metaFormSummary) : null;

        if (metaForm == null)
        {
          IsDocumentHasTheForm = false;
          ImportDescription = Text.ErrMetaFormNotFound;
          return;
        }

        DocumentName = metaForm.Name;
        IsDocumentHasTheForm = true;

        // The activity receives both the original path and the possibly GUID-extended file name.
        ImportActivity = new FileDocImportActivity(company, _filePath, DocumentName, fileName, fileIdentifier.Period, fileIdentifier.Year, metaForm,
          _uowService, _dalFacade, _reportingStatistic, _windowsIdentifyService, _fileService, _userHistoryService, _getViewActivityFunc, _getCheckActivityFunc,
          _getRemoveActivityFunc, _getSendActivityFunc);

        CanImport = true;
      }
      catch (Exception ex)
      {
        _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
        // Any failure leaves CanImport false and shows the exception message as the reason.
        ImportDescription = ex.Message;
      }

      if (!String.IsNullOrEmpty(ImportDescription))
      {
        progress.ReportProgress(ImportDescription);
      }      
    }

    /// <summary>
    /// Проверяет валидность файла и возвращает информацию о нем.
    /// </summary>
    /// <param name="fileName">Имя файла.</param>
    /// <returns>Парсер информации об имени файла.</returns>
    private ReportNameParser GetValidReportNameParcer(string fileName)
    {
      ReportNameParser reportFileIdentifier = new ReportNameParser();
      reportFileIdentifier.Parse(fileName);

      if (!reportFileIdentifier.IsValid)
      {
        ImportDescription = Text.ErrFileName;
        return null;
      }

      return reportFileIdentifier;
    }

    /// <summary>
    /// Делает анализ метаформы.
    /// </summary>
    /// <returns>Суммарная информация о метаформе.</returns>
    private IMetaFormSummary GetMetaFormSummary()
    {
      var xmlSerializer = new XmlSerializer(typeof(StatisticalReportXML));
      IStatisticalReport statReport;

      using (var stream = _fileService.OpenFile(_filePath, false))
      using (StreamReader streamReader = new StreamReader(stream))
      using (var xmlReader = XmlReader.Create(streamReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
      {
        statReport = new StatReportImplementation((StatisticalReportXML)xmlSerializer.Deserialize(xmlReader));
      }

      // получаем описание формы

      IMetaFormSummary metaFormSummary;

      if (!statReport.Version.IsNullEmpty())
      {
        // в новом формате есть версия. поиск по коду формы и дате текущего.
        metaFormSummary = _metaFormRepository.GetMetaFormByCodeAndVersion(statReport.Code, statReport.Version.ParceDate());
      }
      else
      {
        // в старом формате версии нет. поиск по коду формы.
        metaFormSummary = _metaFormRepository.GetMetaFormSummaryByCode(statReport.Code);
      }

      return metaFormSummary;
    }

    private string AddGuidToFileName(string fileInfo, IConnection connection)
    {
      var updaterFactory = new NameUpdatersFactory();

      var factoryParams = new[]
      {
          new UpdatersFactoryParamInfo(UpdatersParamName.Connection, connection)
        };

      var updateName = updaterFactory.GetNameUpdater(factoryParams);
      // The GUID is added to the name taken from _filePath. The fileInfo argument is not used.
      // With no updater, the name is returned unchanged.
      return updateName == null ? Path.GetFileName(_filePath) : updateName(Path.GetFileName(_filePath));
    }

    /// <summary>
    /// Задает функцию, которая проверяет файл датой и создатся ли новый документ.
    /// </summary>
    /// <param name="showConfirmFunc">Метод проверки файла датой и создаст ли новый документ.</param>
    public void SetShowConfirm(Func<string, bool> showConfirmFunc)
    {
      _showConfirmFunc = showConfirmFunc;
    }

    #endregion Methods
  }
}
