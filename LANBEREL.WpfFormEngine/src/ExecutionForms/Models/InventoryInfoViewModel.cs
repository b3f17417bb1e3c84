/*
 * View model for choosing the declaration document used in an inventory. On opening, it first
 * tries to resolve the declaration from the request file. If an XML named after SourceFileName
 * yields form, year and period parameters, the name is filled and confirmation is raised at once;
 * otherwise IsOpen switches the user to manual filtering. Changing the form or year reloads the
 * reporting periods and clears the selected period. Applying the filters queries the inventory
 * service, and choosing a document stores its name and raises confirmation. The refresh command
 * only forwards ActualizeDataRequestEvent to parent view models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;

using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.WpfFormEngine.Services;

namespace LANBEREL.WpfFormEngine.ExecutionForms.Models
{
  /// <summary>
  /// вьюмодель для инвентаризации
  /// </summary>
  public class InventoryInfoViewModel : ConfirmChangesModel
  {
    private IEnumerable<IReportingPeriod> _reportingPeriods;
    private IReportingPeriod _selectedReportingPeriod;
    private int? _reportingYear;
    private ICommand _openCommand;
    private bool _isOpen;
    private IEnumerable<IReportingInfo> _formsCollection;
    private IReportingInfo _selectedForm;
    private IInventoryService _service;
    private int? _korrNumber;
    private DelegateCommand _applyCommand;
    private DelegateCommand _clearCommand;
    private string _sourceFileName;
    private string _resultDeclarationFileName;
    private bool _isHasXml;
    private DelegateCommand _actualizeDataCommand;
    private IEnumerable<IDocumentForInventoryAdapter> _docList;
    private IDocumentForInventoryAdapter _selectedDocument;
    private ICommand _chooseDocumentCommand;
    private string _inventoryFileName;
    private bool _isInventorySend;
    private bool _isListEmptyAfterFilter;

    public InventoryInfoViewModel()
    {
      // The inventory service is resolved once at construction and backs every query in this
      // model.
      _service = ServiceProvider.Get<IInventoryService>();
      _openCommand = new DelegateCommand(OpenCommandExecute);
      _applyCommand = new DelegateCommand(ApplyCommandExecute);
      _clearCommand = new DelegateCommand(ClearCommandExecute);
      _chooseDocumentCommand = new DelegateCommand<IDocumentForInventoryAdapter>(ChooseDocumentCommandExecute);
       // The refresh command raises the base class event directly and holds no logic of its own.
       _actualizeDataCommand=new DelegateCommand(RaiseActualizeDataRequestEvent);
      // Assigning through the property runs SetupReportingPeriods; because SelectedForm is still
      // null here, ReportingPeriods becomes empty.
      ReportingYear = DateTime.Now.Year;
      // Init writes the backing field, so no PropertyChanged is raised for FormsCollection.
      Init();
    }

    /// <summary>
    /// отчетные периоды для выбранной формы
    /// </summary>
    public IEnumerable<IReportingPeriod> ReportingPeriods
    {
      get
      {
        return _reportingPeriods;
      }
      protected set
      {
        _reportingPeriods = value;
        RaisePropertyChanged(() => ReportingPeriods);
      }
    }

    /// <summary>
    /// выбранный отчетный период
    /// </summary>
    public IReportingPeriod SelectedReportingPeriod
    {
      get
      {
        return _selectedReportingPeriod;
      }
      set
      {
        _selectedReportingPeriod = value;
        RaisePropertyChanged(() => SelectedReportingPeriod);
      }
    }

    /// <summary>
    /// коллекция форм
    /// </summary>
    public IEnumerable<IReportingInfo> FormsCollection
    {
      get
      {
        return _formsCollection;
      }
      protected set
      {
        _formsCollection = value;
        RaisePropertyChanged(() => FormsCollection);
      }
    }

    /// <summary>
    /// выбранная форма
    /// </summary>
    public IReportingInfo SelectedForm
    {
      get
      {
        return _selectedForm;
      }
      set
      {
        _selectedForm = value;
        RaisePropertyChanged(() => SelectedForm);
        // Changing the form clears the selected period and reloads the period list for the new
        // form.
        SetupReportingPeriods();
      }
    }

    /// <summary>
    /// отчетный год
    /// </summary>
    public int?ReportingYear
    {
      get
      {
        return _reportingYear;
      }
      set
      {
        _reportingYear = value;
        RaisePropertyChanged(() => ReportingYear);
        // The year also filters the periods, so a change triggers the same reload as a form
        // change.
        SetupReportingPeriods();
      }
    }

    /// <summary>
    /// номер корректировки
    /// </summary>
    public int? KorrNumber
    {
      get
      {
        return _korrNumber;
      }
      set
      {
        _korrNumber = value;
        RaisePropertyChanged(() => KorrNumber);
      }
    }

    /// <summary>
    /// имя файла запроса
    /// </summary>
    public string SourceFileName
    {
      get { return _sourceFileName; }
      set
      {
        _sourceFileName = value;
        RaisePropertyChanged(() => SourceFileName);
      }
    }

    //путь к файлу ресурса
    public string InventoryFileName
    {
      get { return _inventoryFileName; }
      set
      {
        _inventoryFileName = value;
        RaisePropertyChanged(() => InventoryFileName);
      }
    }
    /// <summary>
    /// Computed by the service on every read from the current InventoryFileName; nothing is cached.
    /// </summary>
    public bool IsInventorySend { get { return _service.IsInventorySend( _inventoryFileName); } }

    /// <summary>
    /// имя файла декларации
    /// </summary>
    public string ResultDeclarationFileName
    {
      get
      {
        return _resultDeclarationFileName;
      }
      set
      {
        _resultDeclarationFileName = value;
        RaisePropertyChanged(() => ResultDeclarationFileName);
      }
    }

    /// <summary>
    /// список документов
    /// </summary>
    public IEnumerable<IDocumentForInventoryAdapter> DocumentList
    {
      get
      {
        return _docList;
      }
      private set
      {
        _docList = value;
        RaisePropertyChanged(() => DocumentList);
      }
    }

    /// <summary>
    /// выбранный документ
    /// </summary>
    public IDocumentForInventoryAdapter SelectedDocument
    {
      get
      {
        return _selectedDocument;
      }
      set
      {
        _selectedDocument = value;
        RaisePropertyChanged(() => SelectedDocument);
      }
    }
    /// <summary>
    /// Set true when no matching XML is found on open, and set false once a document is chosen, the
    /// XML resolves, or the filters are cleared.
    /// </summary>
    public virtual bool IsOpen
    {
      get
      {
        return _isOpen;
      }
      set
      {
        _isOpen = value;
        RaisePropertyChanged(() => IsOpen);
      }
    }

    /// <summary>
    /// Set only by ApplyCommand after each query, and reset by ClearCommand.
    /// </summary>
    public bool IsListEmptyAfterFilter
    {
      get
      {
        return _isListEmptyAfterFilter;
      }
      set
      {
        _isListEmptyAfterFilter = value;
        RaisePropertyChanged(() => IsListEmptyAfterFilter);
      }
    }
  
    /// <summary>
    /// комманда открытия списка документов
    /// </summary>
    public ICommand OpenCommand
    {
      get { return _openCommand; }
    }
    /// <summary>
    /// команда применения выбранных фильтров
    /// </summary>
    public ICommand ApplyCommand
    {
      get
      {
        return _applyCommand;
      }
    }
    /// <summary>
    /// команда очистки фильтров
    /// </summary>
    public ICommand ClearCommand
    {
      get
      {
        return _clearCommand;
      }
    }
    public ICommand ChooseDocumentCommand
    {
      get { return _chooseDocumentCommand; }
    }



    #region методы

    /// <summary>
    /// For example, SourceFileName "req" makes FillDeclarationName look for "req.xml". When that
    /// file is found, ResultDeclarationFileName is already filled before the branch below.
    /// </summary>
    private void OpenCommandExecute()
    {
      FillDeclarationName();
      // No XML parameters were found, so the user must pick a document manually.
      if (!_isHasXml)
      {
        IsOpen = true;
        return;
      }
      // The declaration was resolved from the XML, so the change is confirmed without opening the
      // list.
      RaiseChangesConfirmedEvent();

    }

    /// <summary>
    /// заполнить имя документа
    /// </summary>
    /// <param name="adapter">выбранный адаптер</param>
    private void ChooseDocumentCommandExecute(IDocumentForInventoryAdapter adapter)
    {
      // Resolves the document name from the adapter's Id, then closes the list and confirms the
      // choice.
      ResultDeclarationFileName = _service.GetDocumentNameById(adapter.Id);
      IsOpen = false;
      RaiseChangesConfirmedEvent();
    }

    private void ClearCommandExecute()
    {
      // SelectedForm = null and ReportingYear = null each rerun SetupReportingPeriods, which
      // leaves ReportingPeriods empty and the selected period null.
      SelectedDocument = null;
      SelectedForm = null;
      SelectedReportingPeriod = null;
      ReportingYear = null;
      KorrNumber = null;
      DocumentList = null;
      IsOpen = false;
      IsListEmptyAfterFilter = false;
    }

    /// <summary>
    /// заполнить список документов
    /// </summary>
    private void ApplyCommandExecute()
    {
      // Clearing first makes the bound list empty before the new query result is assigned.
      DocumentList = null;
      DocumentList = _service.GetDocumentsByFilter(SelectedForm != null ? SelectedForm : null, _korrNumber,
        _reportingYear, SelectedReportingPeriod != null ? SelectedReportingPeriod : null);
      // Enumerates the result once; an empty result sets the flag to true.
      IsListEmptyAfterFilter = DocumentList.Count() == 0;
    }

    /// <summary>
    /// заполнить список форм
    /// </summary>
    private void Init()
    {
      _formsCollection=_service.GetAllFormsInfo();
    }

    /// <summary>
    /// найти декларацию
    /// </summary>
    private void FillDeclarationName()
    {
      // The XML lookup runs only when a request file name is set; otherwise _isHasXml keeps its
      // previous value.
      if (!_sourceFileName.IsNullEmpty())
      {

        int? reportingYear, idForm, reportingPeriod;
        var name = _sourceFileName + ".xml";
        // When the XML exists, the out parameters carry the form id, year and period used to
        // locate the declaration.
        _isHasXml = _service.GetParamsIfXmlExists(name, out idForm, out reportingYear, out reportingPeriod);
        if (_isHasXml)
        {
          // The declaration is found automatically, so the manual list stays closed.
          IsOpen = false;
          ResultDeclarationFileName = _service.GetDocumentNameByParam(idForm, reportingYear, reportingPeriod);
        }
      }
    }

    /// <summary>
    /// заполнить список отчетных периодов
    /// </summary>
    private void SetupReportingPeriods()
    {
      // Cleared first so that a period belonging to the previous form or year is never kept.
      SelectedReportingPeriod = null;

      if (SelectedForm.IsNull())
      {
        ReportingPeriods = Enumerable.Empty<IReportingPeriod>();
        return;
      }

      // With a year, only that year's periods are loaded; without one, all periods of the form are
      // loaded.
      ReportingPeriods = ReportingYear.HasValue
        ? _service.GetReportingPeriods(SelectedForm, ReportingYear.Value)
        : _service.GetReportingPeriods(SelectedForm);

      // автоматически выбор периода если он один
      if (ReportingPeriods.Count() == 1)
      {
        // For example, a form with a single reporting period for 2023 gets that period selected
        // without any user action.
        SelectedReportingPeriod = ReportingPeriods.First();
      }
    }
    #endregion

  }
}
