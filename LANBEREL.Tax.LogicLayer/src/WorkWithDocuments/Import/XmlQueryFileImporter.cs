/*
 * Imports XML query files. Prepare rewrites the file name for any representative and stamps it
 * with the current time. It chooses between query data and query header content, then analyzes the
 * XML to read the service code, file ID and period. CopyFileToDocument transforms the content,
 * which may replace the file ID, and renames the document after that ID.
 */
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Streams;
using System;
using System.IO;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
  public sealed class XmlQueryFileImporter : FileImporter
  {
    /// <summary>
    /// These fields are filled by Prepare and Analize before CopyFileToDocument runs.
    /// </summary>
    private XmlQueryFileName fileName;
    private DateTime startDate;
    private DateTime endDate;
    private int serviceCode;
    private ICreateQuery5Analyzer analyzerCreator;
    private readonly IFileNameTransformsFactory _fileNameTransforms;

    public XmlQueryFileImporter(
      ITaxDalFacade dalFacade,
      ITaxUoWService uowService,
      ISearchParamEngineService searchService,
      IDocumentInfoFactory formFacade,
      IFileNameTransformsFactory fileNameTransforms,
      IWindowsIdentifyService windowsIdentifyService)
      : base(dalFacade, uowService, searchService, formFacade, windowsIdentifyService)
    {
      this.IsCounter = false;
      this.analyzerCreator = new CreateQuery5Analyzer();
      this._fileNameTransforms = fileNameTransforms;
    }

    protected override void Prepare(string filePath, ITaxRoute targetRoute)
    {
      base.Prepare(filePath, targetRoute);
      try
      {
        this.fileName = this._fileNameTransforms.GetTransformXmlQueryName(this.OriginalFileName, this._connection, targetRoute);
        // Stamping the current time makes the assigned name differ from the original, which is why
        // the file ID is marked for change.
        this.fileName.Date = DateTime.Now;
        this.ChangeFileId = true;
      }
      catch (FormatException ex)
      {
        // A FormatException from parsing the name is rethrown as a plain Exception with the same
        // message.
        throw new Exception(ex.Message, ex);
      }
      this.AssignedFileName = this.fileName.ToString();
      // Query data is chosen when the name has no relay tax code (0) or starts with "IU_ZAPR_".
      // Any other name is a query header.
      this._contentType = this.fileName.RelayTaxCode == 0U || this.OriginalFileName.StartsWith("IU_ZAPR_") ? DocumentContentType.QueryData : DocumentContentType.QueryHeader;
      using (MemoryStream queryXml = new MemoryStream(File.ReadAllBytes(filePath)))
      {
        try
        {
          this.Analize(queryXml);
          // This replaces the file ID that Analize just set with the assigned name minus ".xml".
          // For example, "X.xml" becomes "X". Replace removes every ".xml" in the name, not only
          // the last one.
          this.AssignedFileId = this.AssignedFileName.Replace(".xml", "");
        }
        catch (Exception ex)
        {
          // Any failure here, including a missing value in the analyzer result, is reported with
          // the resource message. Only the original message text is carried into the new
          // exception.
          throw new Exception(string.Format(Resources.Tax.Text.XmlQueryFileCreateView_ErrCantAnalizeQuery, ex.Message));
        }
      }
    }

    protected override void OnDocumentCreated()
    {
      // When the final tax code differs from the target and the file name has no target code, the
      // relay code becomes the tax department code and the relay code is cleared to 0.
      if (this.FinalTaxCode != this.TargetTaxCode && this.fileName.TargetTaxCode == 0U)
      {
        this.ImportedDocument.TaxDepartmentCode = this.ImportedDocument.RelayTaxDepartmentCode;
        this.ImportedDocument.RelayTaxDepartmentCode = 0;
      }
      this.ImportedDocument.Order693ContentType = ContentType.Xml;
    }

    protected override void CopyFileToDocument()
    {
      using (FileStream stream = File.OpenRead(this.FilePath))
      {
        using (BufferedStream tempStream = new BufferedStream(StreamLocator.GetTempStream((int) stream.Length)))
        {
          string assignedFileId = this.AssignedFileId;
          FileTransforms.TransformXmlQueryFile(stream, tempStream, ref assignedFileId, this.ChangeFileId, this._representative);
          this.AssignedFileId = assignedFileId;
          // The name is rebuilt from the ID that the transform returned, so the name and the ID
          // stay in step.
          if (this.ChangeFileId)
            this.AssignedFileName = this.AssignedFileId + ".xml";
          tempStream.Position = 0L;
          tempStream.StreamCopyTo(this.ImportedDocument.Content);
        }
      }
    }

    /// <summary>
    /// The analyzer creator yields null for XML it does not recognize as a query, and that is
    /// reported as an error. Reading .Value on any missing service code or date throws.
    /// </summary>
    private void Analize(MemoryStream queryXml)
    {
      IQuery5Analyzer query5Analyzer = this.analyzerCreator.Create(queryXml);
      if (query5Analyzer != null)
      {
        query5Analyzer.Analyze();
        this.serviceCode = query5Analyzer.ServiceCode.Value;
        this.OriginalFileId = query5Analyzer.FileID;
        this.AssignedFileId = query5Analyzer.FileID;
        this.startDate = query5Analyzer.StartDate.Value;
        this.endDate = query5Analyzer.EndDate.Value;
      }
      else
        throw new Exception("Файл не распознан как запрос XML");
    }
  }
}
