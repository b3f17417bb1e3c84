/*
 * Imports a file as an inventory document in two passes over the same file. The first pass feeds
 * the file to an auto-creation builder, which generates the inventory XML. The second pass, inside
 * a new unit-of-work scope, builds a document entity whose content is that generated XML. It then
 * attaches the original file as an inventory attachment and adds a CMS signature of the file, made
 * with the company CEO certificate, as a second attachment. The result is validated, saved and
 * committed, and only then exposed through ImportedDocument.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.NameCreators;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
  public class OnGuchsfaktFileImporter : IFileImporter
  {
    private IAutoCreationBuilderFactory _autoCreationFactory;
    private IAttachmentsService _attachmentsService;
    private ITaxDalFacade _dalFacade;
    private ITaxUoWService _uowService;
    private ISearchParamEngineService _searchService;
    private IDocumentInfoFactory _docInfoFactory;
    private ITransportLayerFacade _transportFacade;
    private const string _xmlExtension = ".xml";
    private string _sgnExtension;

    public OnGuchsfaktFileImporter(
      IAttachmentsService attachmentsService,
      ITaxDalFacade dalFacade,
      ITaxUoWService uowService,
      ISearchParamEngineService searchService,
      IDocumentInfoFactory docInfoFactory,
      IAutoCreationBuilderFactory autoCreationFactory,
      ITransportLayerFacade transportFacade)
    {
      this._autoCreationFactory = autoCreationFactory;
      this._attachmentsService = attachmentsService;
      this._dalFacade = dalFacade;
      this._uowService = uowService;
      this._searchService = searchService;
      this._docInfoFactory = docInfoFactory;
      this._transportFacade = transportFacade;
      // The signature file extension is read once here and kept. It is later compared with
      // attachment extensions to confirm that a signature attachment is present.
      this._sgnExtension = transportFacade.GetSigantureFileExtension();
    }

    public string Kpp { get; set; }

    public string Inn { get; set; }

    public bool ChangeProcurationAccordingRoute { get; set; }

    public IDocument ImportedDocument { get; private set; }

    public void Import(
      string filePath,
      byte[] representativeContent,
      DocumentContentType contentType,
      ITaxRoute targetRoute,
      IConnection targetConnection)
    {
      string fileName = Path.GetFileName(filePath);
      OnGuchsfaktFileName.TryParse(fileName);
      // The same name is used as the builder's form name and, with ".xml" added, as the entity
      // file name. The route tax code is passed as both relay and target code. The name includes
      // the current time and a new upper-case GUID, so each call produces a different name.
      string formName = new TaxNameCreator().CreateFormName(new ParamsCatalog<FormNameCreateParams>().AddParameter(FormNameCreateParams.IsIndividual, targetConnection.IsIndividual).AddParameter(FormNameCreateParams.Inn, targetConnection.Company.InnString).AddParameter(FormNameCreateParams.Kpp, targetRoute.KppString).AddParameter(FormNameCreateParams.RelayTaxCode, targetRoute.TaxCode).AddParameter(FormNameCreateParams.TargetTaxCode, targetRoute.TaxCode).AddParameter(FormNameCreateParams.Date, DateTime.Now).AddParameter(FormNameCreateParams.Guid, Guid.NewGuid().ToString("D").ToUpper()).AddParameter(FormNameCreateParams.Prefix, "ON").AddParameter(FormNameCreateParams.SubPrefix, "DOCNPNO"));
      AutoGenerationResult result;
      // This first stream is used up by the builder and closed. The attachment copy below
      // therefore opens its own stream and reads the file from the beginning.
      using (FileStream stream = File.OpenRead(filePath))
      {
        string edo_id = string.Empty;
        result = this._autoCreationFactory.GetBuilderByKndAndVersion("1184002", edo_id, fileName, formName, targetConnection, targetRoute).Initialize().FillFromDocument(stream, fileName).GetResult();
      }
      // A halted builder stops the import before any unit-of-work scope is opened, so nothing is
      // written.
      if (result.Status == AutoGenerationStatus.Halted)
        throw new Exception("Невозможно автоматически создать опись докумнтов");
      using (FileStream stream = File.OpenRead(filePath))
      {
        // RequiresNew gives the save its own transaction. Any exception thrown before Commit
        // leaves the scope uncommitted when it is disposed.
        using (IUnitOfWorkScope scope = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
        {
          // Disposing the result at the end of this block releases its DataStream after that
          // stream has been copied into the entity content.
          using (result)
          {
            string knd = "1184002";
            decimal version = 5.01M;
            IDocument entity = this._dalFacade.Repositories.DocumentRepository.CreateNew().Knd(knd).Version(version).ForRoute(targetRoute).Done();
            result.DataStream.StreamCopyTo(entity.Content);
            string xmlFileName = "{0}.xml".SetParams(formName);
            entity.Name = entity.OriginalName = xmlFileName;
            entity.ContentType = DocumentContentType.DeclarationXml;
            entity.Order693ContentType = ContentType.Xml;
            entity.TaxDepartmentCode = int.Parse(targetRoute.TaxCode);
            // When the connection has no one-window tax code, the relay code is 0. A code that is
            // not numeric makes int.Parse throw, and the scope is then left uncommitted.
            entity.RelayTaxDepartmentCode = !string.IsNullOrEmpty(targetConnection.OneWindowTaxCode) ? int.Parse(targetConnection.OneWindowTaxCode) : 0;
            // The name factory receives the entity after its content type and tax codes are set,
            // so it can use them.
            string name = this._docInfoFactory.GetName(entity);
            entity.CreateTax().Name(name).Build().Knd = knd;
            IAttachment inventoryAttachment = entity.AddAttachments(fileName, AttachmentType.Inventory);
            stream.StreamCopyTo(inventoryAttachment.Content, 4096, null, null);
            inventoryAttachment.ContentType = ContentType.Xml;
            // The document KND is read from the imported file and stored in two places: on the
            // attachment and in its common data. If the search returns something other than a
            // string, the as-cast stores null in both.
            object docKndValue = this._searchService.GetParamValue(stream, TaxParamNames.DocKnd);
            string docKnd = docKndValue as string;
            inventoryAttachment.Knd = docKnd;
            inventoryAttachment.CommonAttachData.Add(AttachmentParam.KNDCode, docKnd);
            inventoryAttachment.CommonAttachData.Add(AttachmentParam.InventoryDocumentCode, InventoryDocumentCodes.Code_OtherKnd);
            // This adds the second attachment, the signature, which the count check below expects.
            this.AddSignatureToInventory(entity, filePath, targetConnection, inventoryAttachment);
            this._attachmentsService.SyncAttachments(entity);
            // The content was just written by a copy, so it is rewound before the parameter search
            // reads it.
            entity.Content.Position = 0L;
            // An inventory number must be present in the generated content, otherwise the import
            // is rejected.
            if (this._searchService.GetParamValue(entity.Content, TaxParamNames.InventoryNumber) == null)
              throw new Exception("Импортируемая опись не является журналом!");
            if (entity.Attachments == null || !entity.Attachments.Any<IAttachment>())
              throw new Exception("Нельзя импортировать опись, вложения у описи отсутствуют!");
            // Exactly two attachments are required: one ending in ".xml" and one ending in the
            // signature extension. The comparison is case-sensitive, so an input file named
            // "a.XML" fails this check.
            if (entity.Attachments.Count<IAttachment>() != 2 || !entity.Attachments.Any<IAttachment>(e => Path.GetExtension(e.OriginalName) == _xmlExtension) || !entity.Attachments.Any<IAttachment>(e => Path.GetExtension(e.OriginalName) == this._sgnExtension))
              throw new Exception("Нельзя импортировать опись, состав вложений описи не соответствует требованиям!");
            this._dalFacade.Repositories.DocumentRepository.Save(entity);
            scope.Commit();
            // This is set only after a successful commit. If any step throws, the previously
            // imported document stays in place.
            this.ImportedDocument = entity;
          }
        }
      }
    }

    /// <summary>
    /// Signs the whole file at pathToXml with the CEO certificate of the connection's company.
    /// EndCertOnly embeds only the signer's certificate, without its chain. The signature is stored
    /// as a DocSignature attachment on the inventory.
    /// </summary>
    private void AddSignatureToInventory(
      IDocument inventory,
      string pathToXml,
      IConnection targetConnection,
      IAttachment docXml)
    {
      using (MemoryStream signature = new MemoryStream())
      {
        using (FileStream data = new FileStream(pathToXml, FileMode.Open, FileAccess.Read))
          CMS.Sign(targetConnection.Company.CeoCertificate, data, signature, true, X509IncludeOption.EndCertOnly, null);
        // One GUID is used both in the signature file name and as the attachment Identifier, which
        // ties the two together.
        Guid newGuid = Guid.NewGuid();
        string inventoryAttach = this._transportFacade.CreateSignFileNameForInventoryAttach(Path.GetFileNameWithoutExtension(pathToXml), newGuid);
        IAttachment entity = inventory.AddAttachments(inventoryAttach, AttachmentType.DocSignature);
        // The signer has just written into the memory stream, so it is rewound before its data is
        // copied into the attachment.
        signature.Position = 0L;
        entity.Identifier = newGuid;
        entity.Content.WriteData(signature);
        entity.ContentType = ContentType.Sgn;
      }
    }
  }
}
