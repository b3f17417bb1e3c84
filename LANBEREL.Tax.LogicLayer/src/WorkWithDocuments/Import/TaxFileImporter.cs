/*
 * Base class for tax-file importers. It holds the file name transforms factory that subclasses use
 * to rename files. After a document is created, it marks XML-based content types as XML in the
 * document's Order693ContentType.
 */
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Services;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
  public abstract class TaxFileImporter : FileImporter
  {
    protected readonly IFileNameTransformsFactory _fileNameTransforms;

    public TaxFileImporter(
      ITaxDalFacade dalFacade,
      ITaxUoWService uowService,
      ISearchParamEngineService searchService,
      IDocumentInfoFactory formFacade,
      IFileNameTransformsFactory fileNameTransforms,
      IWindowsIdentifyService windowsIdentifyService)
      : base(dalFacade, uowService, searchService, formFacade, windowsIdentifyService)
    {
      this._fileNameTransforms = fileNameTransforms;
    }

    protected override void OnDocumentCreated()
    {
      // The content type is the one the subclass Prepare assigned. Only these three types count as
      // XML; every other type is marked Unknown.
      bool isXmlDeclaration = this._contentType == DocumentContentType.DeclarationXml || this._contentType == DocumentContentType.Declaration2Ndfl || this._contentType == DocumentContentType.StatementXml;
      this.ImportedDocument.Order693ContentType = isXmlDeclaration ? ContentType.Xml : ContentType.Unknown;
    }

    /// <summary>
    /// An empty KPP is replaced by seven asterisks, so INN "1234567890", KPP "" and datetime "T"
    /// give "1234567890*********T". A null KPP does not equal "", so it takes the ToString branch.
    /// </summary>
    protected string CreateFileID(string inn, string kpp, string datetime) => inn + "**" + (kpp == "" ? "*******" : kpp.ToString()) + datetime;
  }
}
