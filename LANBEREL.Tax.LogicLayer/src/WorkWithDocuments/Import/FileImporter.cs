using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Misc;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Converting;
using LANBEREL.Utility.Services;
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
  /// <summary>
  /// Base of the importers of a declaration file: prepares the names, creates the document for the
  /// route, copies the file into it, adds the tax data and saves it in its own transaction.
  /// </summary>
  public abstract class FileImporter : IFileImporter
  {
    protected readonly ITaxDalFacade _dalFacade;
    protected readonly ITaxUoWService _uowService;
    protected readonly ISearchParamEngineService _searchService;
    protected readonly IDocumentInfoFactory _docInfoFactory;
    protected readonly IWindowsIdentifyService _windowsIdentifyService;
    protected IConnection _connection;
    protected DocumentContentType _contentType;
    protected Representative _representative;

    protected FileImporter(
      ITaxDalFacade dalFacade,
      ITaxUoWService uowService,
      ISearchParamEngineService searchService,
      IDocumentInfoFactory formFacade,
      IWindowsIdentifyService windowsIdentifyService)
    {
      this._dalFacade = dalFacade;
      this._uowService = uowService;
      this._searchService = searchService;
      this._docInfoFactory = formFacade;
      this._windowsIdentifyService = windowsIdentifyService;
    }

    public IDocument ImportedDocument { get; private set; }

    public bool ChangeProcurationAccordingRoute { get; set; }

    public string Inn { get; set; }

    public string Kpp { get; set; }

    protected string FilePath { get; private set; }

    protected string OriginalFileName { get; private set; }

    protected string OriginalFileId { get; set; }

    protected string AssignedFileName { get; set; }

    protected string AssignedFileId { get; set; }

    /// <summary>
    /// The file identifier inside the content is rewritten to AssignedFileId.
    /// </summary>
    protected bool ChangeFileId { get; set; }

    /// <summary>
    /// Code of the tax department the file is sent through.
    /// </summary>
    protected int TargetTaxCode { get; private set; }

    /// <summary>
    /// Code of the tax department the file is meant for.
    /// </summary>
    protected int FinalTaxCode { get; private set; }

    /// <summary>
    /// The file name carries a counter that must stay unique among the documents.
    /// </summary>
    protected bool IsCounter { get; set; }

    protected int CounterValue { get; set; }

    protected uint CounterMinValue { get; set; }

    protected uint CounterMaxValue { get; set; }

    protected uint CounterLength { get; set; }

    protected string CounterPrefix { get; set; }

    protected string CounterSuffix { get; set; }

    public void Import(
      string filePath,
      byte[] representativeContent,
      DocumentContentType contentType,
      ITaxRoute targetRoute,
      IConnection targetConnection)
    {
      this._connection = targetConnection;
      this._contentType = contentType;
      this._representative = Representative.GetRepresentative(representativeContent);
      this.Prepare(filePath, targetRoute);
      if (this.IsCounter)
        this.AssignFreeCounter();
      using (IUnitOfWorkScope scope = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
      {
        string knd;
        decimal version;
        using (FileStream stream = File.OpenRead(filePath))
        {
          knd = this._searchService.GetParamValue(stream, TaxParamNames.KND) as string;
          stream.Position = 0L;
          version = Convert.ToString(this._searchService.GetParamValue(stream, TaxParamNames.FormVersion), CultureInfo.InvariantCulture).ToDecimal();
        }
        this.ImportedDocument = this._dalFacade.Repositories.DocumentRepository.CreateNew()
          .CreationDate(DateTime.Now)
          .Knd(knd)
          .Version(version)
          .WithDocumentContentType(this._contentType)
          .ForRoute(targetRoute)
          .Done();
        this.ImportedDocument.ClearContent();
        this.CopyFileToDocument();
        this.ImportedDocument.Content.Position = 0L;
        this.ImportedDocument.Name = this.AssignedFileName;
        this.ImportedDocument.OriginalName = this.OriginalFileName;
        this.ImportedDocument.TaxDepartmentCode = this.FinalTaxCode;
        this.ImportedDocument.RelayTaxDepartmentCode = this.FinalTaxCode != this.TargetTaxCode ? this.TargetTaxCode : 0;
        this.ImportedDocument.UserLogin = this._windowsIdentifyService.GetCurrentUserLogin();
        this.ImportedDocument.Viewed = true;
        this.AddTax();
        this.OnDocumentCreated();
        this._dalFacade.Repositories.DocumentRepository.Save(this.ImportedDocument);
        scope.Commit();
      }
    }

    /// <summary>
    /// Reads the names and the tax departments; derived importers then set the assigned name and
    /// the content type.
    /// </summary>
    protected virtual void Prepare(string filePath, ITaxRoute targetRoute)
    {
      this.FilePath = filePath;
      this.OriginalFileName = Path.GetFileName(filePath);
      this.OriginalFileId = Path.GetFileNameWithoutExtension(filePath);
      this.AssignedFileName = this.OriginalFileName;
      this.AssignedFileId = this.OriginalFileId;
      this.ChangeFileId = false;
      this.FinalTaxCode = int.Parse(targetRoute.TaxCode);
      this.TargetTaxCode = !string.IsNullOrEmpty(this._connection.OneWindowTaxCode) ? int.Parse(this._connection.OneWindowTaxCode) : this.FinalTaxCode;
    }

    /// <summary>
    /// Writes the file into the content of ImportedDocument.
    /// </summary>
    protected abstract void CopyFileToDocument();

    protected virtual void OnDocumentCreated()
    {
    }

    /// <summary>
    /// Adds the tax of the document: name, reporting year, period and correction number from the
    /// content.
    /// </summary>
    protected virtual void AddTax()
    {
      int? year = this.GetDeclarationYear();
      string period = this.GetDeclarationPeriod();
      int correctionNumber;
      bool hasCorrection = int.TryParse(this._searchService.GetParamValue(this.ImportedDocument.Content, TaxParamNames.CorrectionNumber) as string, out correctionNumber);
      this.ImportedDocument.Content.Position = 0L;
      var builder = this.ImportedDocument.CreateTax().Order693PeriodCode(period).Name(this._docInfoFactory.GetName(this.ImportedDocument));
      if (year.HasValue)
        builder.Year(year.Value);
      if (hasCorrection)
        builder.CorrectionNumber(correctionNumber);
      builder.Build();
    }

    protected virtual int? GetDeclarationYear()
    {
      int year;
      string value = this._searchService.GetParamValue(this.ImportedDocument.Content, TaxParamNames.Year) as string;
      this.ImportedDocument.Content.Position = 0L;
      return int.TryParse(value, out year) ? year : (int?) null;
    }

    protected virtual string GetDeclarationPeriod()
    {
      string value = this._searchService.GetParamValue(this.ImportedDocument.Content, TaxParamNames.Period) as string;
      this.ImportedDocument.Content.Position = 0L;
      return value;
    }

    /// <summary>
    /// KPP of the sender for the file name: the filer's own without a representative, none for an
    /// individual representative, else the representative's.
    /// </summary>
    protected string GetKppForFileName()
    {
      if (this._representative == null)
        return this.Kpp;
      return this._representative.IsIndividual ? string.Empty : this._representative.Kpp;
    }

    /// <summary>
    /// Moves the counter on, within its bounds, until no stored document has the assigned file
    /// identifier.
    /// </summary>
    private void AssignFreeCounter()
    {
      var repository = this._dalFacade.Repositories.DocumentRepository;
      uint steps = 0;
      while (repository.GetExistingDocumentsIdentifiers(new[] { Path.GetFileNameWithoutExtension(this.AssignedFileName) }).Any())
      {
        if (++steps > this.CounterMaxValue - this.CounterMinValue)
          throw new Exception("Нет свободного значения счётчика для имени файла");
        this.CounterValue = (uint) this.CounterValue >= this.CounterMaxValue ? (int) this.CounterMinValue : this.CounterValue + 1;
        this.AssignedFileName = this.CounterPrefix + this.CounterValue.ToString(CultureInfo.InvariantCulture).PadLeft((int) this.CounterLength, '0') + this.CounterSuffix;
      }
      this.AssignedFileId = Path.GetFileNameWithoutExtension(this.AssignedFileName);
    }
  }
}
