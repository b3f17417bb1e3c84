/*
 * Fills in the buyer's half of a universal transfer document (the ON_SCHFDOPPOK body) before it is
 * saved. TransformBody applies only the update steps whose flags are set in the inherited
 * _updateMode, in a fixed order. It then guarantees at least one signer and, when a seller
 * document was supplied, copies the seller's identifiers, dates, invoice details and signatures
 * into ИнфПок. The seller document's XML is read through GetXml, which rewinds the shared content
 * stream before and after reading.
 */
namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
  using System;
  using System.IO;
  using System.Linq;
  using System.Xml;
  using System.Xml.Linq;
  using LANBEREL.Edo.DAL.Entities;
  using global::Edo.Repository.Xml.Format.ON_SCHFDOPPOK_1_995_02_05_01_05;
  using LANBEREL.Edo.Repository.Services;
  using LANBEREL.Edo.LogicLayer.Services;
  using LANBEREL.Repository;
  using LANBEREL.Repository.DAL.Entities;
  using LANBEREL.Repository.Enums;
  using LANBEREL.Utility.Extensions;
  using LANBEREL.Utility.Extensions.EnumExtensions;
  using Enums;
  using ON_SCHFDOPPOK_1_995_02_05_01_05 = global::Edo.Repository.Xml.Format.ON_SCHFDOPPOK_1_995_02_05_01_05;

  public class UPDCustomerTransform: AbstractBodyTransform<ON_SCHFDOPPOK_1_995_02_05_01_05.Файл>
  {
    IEdoSettingsService _settings;

    IVariableResources _varResources;

    /// <summary>
    /// Optional: when null, FillInfoFromSellerDoc leaves the body unchanged.
    /// </summary>
    private IDocument _sellerDocument;

    public UPDCustomerTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources, IDocument sellerDocument)
      : base(serializer, updateMode)
    {
      _settings = settings;
      _varResources = varResources;
      _sellerDocument = sellerDocument;
    }

    /// <summary>
    /// The order matters: UpdateConectionInfo replaces ИнфПок with a new object, so it runs before
    /// the steps that fill ИнфПок, and seller data is copied last so a connection update cannot
    /// erase it.
    /// </summary>
    protected override ON_SCHFDOPPOK_1_995_02_05_01_05.Файл TransformBody(ON_SCHFDOPPOK_1_995_02_05_01_05.Файл documentBody, IDocument document)
    {
      if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
      {
        // Example: a document named "ON_X.xml" gives the file identifier "ON_X".
        documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);
      }
      if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate))
      {
        UpdateConectionInfo(documentBody, document);
      }
      if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate))
      {
        UpdateContractingPartyInfo(documentBody, document);
      }
      if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate))
      {
        UpdateSpecopInfo(documentBody, document);
      }
      if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
      {
        // The template places the tax system value and the product version in that order,
        // separated by a space.
        documentBody.ВерсПрог = "{0} {1}".SetParams(_varResources.XTaxSystem.ToString(), _varResources.ProductVersion.ToString());
      }
      // An empty or missing signer list is replaced by one blank signer, so the body always leaves
      // this method with at least one.
      if (documentBody.ИнфПок.Подписант == null || !documentBody.ИнфПок.Подписант.Any())
      {
        documentBody.ИнфПок.Подписант = new []
        {
          new ON_SCHFDOPPOK_1_995_02_05_01_05.ФайлИнфПокПодписант()
        };
      }

      FillInfoFromSellerDoc(documentBody);

      return documentBody;
    }

    /// <summary>
    /// Every value taken from the seller XML becomes an empty string when its attribute is absent,
    /// so missing data is not written as null.
    /// </summary>
    private void FillInfoFromSellerDoc(ON_SCHFDOPPOK_1_995_02_05_01_05.Файл documentBody)
    {
      if (_sellerDocument != null)
      {
        var sellerDocStream = _sellerDocument.Content;
        // The content stream is shared with the seller document, so it is rewound before parsing;
        // GetXml rewinds it again afterwards.
        sellerDocStream.Position = 0;
        var xDocument = GetXml(sellerDocStream);
        var xFileElement = xDocument.Element("Файл");
        var xDoc = xFileElement.Element("Документ");
        var xFileId = xFileElement.Element("ИдФайл");
        var xDateAttr = xDoc.Attribute("ДатаИнфПр");
        var xTimeAttr = xDoc.Attribute("ВремИнфПр");
        var xInvoice = xDoc.Element("СвСчФакт");
        var xNameDoc = xDoc.Attribute("НаимДокОпр");
        var xFunction = xDoc.Attribute("Функция");
        var xInvoiceNumber = xInvoice.Attribute("НомерСчФ");
        var xInvoiceDate = xInvoice.Attribute("ДатаСчФ");

        if (documentBody.ИнфПок.ИдИнфПрод == null)
        {
          documentBody.ИнфПок.ИдИнфПрод = new ФайлИнфПокИдИнфПрод();
        }
        documentBody.ИнфПок.ИдИнфПрод.ДатаФайлИнфПр = xDateAttr.IsNotNull() ? xDateAttr.Value : String.Empty;
        documentBody.ИнфПок.ИдИнфПрод.ВремФайлИнфПр = xTimeAttr.IsNotNull() ? xTimeAttr.Value : String.Empty;
        // This is used only when the seller XML has no ИдФайл element under Файл; for example,
        // "act.v2.xml" gives "act".
        var fileName = _sellerDocument.OriginalName.Split('.')[0];
        documentBody.ИнфПок.ИдИнфПрод.ИдФайлИнфПр = xFileId.IsNotNull() ? xFileId.Value : fileName;

        // Signatures are copied only when ЭП was null on the first pass, and the array is sized to
        // the signature count. Example: three signatures fill indices 0 to 2. If ЭП already held
        // values, they are kept and the seller signatures are not written.
        int i = 0;
        string currentSign = "";
        bool fillSignatures = false;
        foreach (ISignature signature in _sellerDocument.DocumentSignatures)
        {
          var signatureStream = signature.Content;
          signatureStream.Position = 0;
          // Each signature's raw bytes are Base64 encoded with line breaks inserted.
          currentSign = Convert.ToBase64String(signatureStream.ReadAllBytes(), Base64FormattingOptions.InsertLineBreaks);
          if (documentBody.ИнфПок.ИдИнфПрод.ЭП == null)
          {
            documentBody.ИнфПок.ИдИнфПрод.ЭП = new string[_sellerDocument.DocumentSignatures.Count()];
            fillSignatures = true;
          }
          if (fillSignatures && i < documentBody.ИнфПок.ИдИнфПрод.ЭП.Length)
          {
            documentBody.ИнфПок.ИдИнфПрод.ЭП[i] = currentSign;
            i++;
          }
        }

        if (documentBody.ИнфПок.СодФХЖ4 == null)
        {
          documentBody.ИнфПок.СодФХЖ4 = new ON_SCHFDOPPOK_1_995_02_05_01_05.ФайлИнфПокСодФХЖ4();
        }
        documentBody.ИнфПок.СодФХЖ4.НаимДокОпрПр = xNameDoc.IsNotNull() ? xNameDoc.Value : String.Empty;
        documentBody.ИнфПок.СодФХЖ4.Функция = xFunction.IsNotNull() ? xFunction.Value : String.Empty;
        documentBody.ИнфПок.СодФХЖ4.НомСчФИнфПр = xInvoiceNumber.IsNotNull() ? xInvoiceNumber.Value : String.Empty;
        documentBody.ИнфПок.СодФХЖ4.ДатаСчФИнфПр = xInvoiceDate.IsNotNull() ? xInvoiceDate.Value : String.Empty;
      }
    }

    /// <summary>
    /// Parses the stream from its start and then rewinds it again, so later readers of the same
    /// stream also begin at position 0.
    /// </summary>
    XDocument GetXml(Stream docStream)
    {
      docStream.Position = 0;
      using (XmlReader reader = XmlReader.Create(docStream))
      {
        var xml = XDocument.Load(reader);
        docStream.Position = 0;
        return xml;
      }
    }


    /// <summary>
    /// Builds a new sender-operator block from settings each time it runs, replacing any existing
    /// one, while keeping the rest of СвУчДокОбор.
    /// </summary>
    private void UpdateSpecopInfo(ON_SCHFDOPPOK_1_995_02_05_01_05.Файл documentBody, IDocument document)
    {
      documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ON_SCHFDOPPOK_1_995_02_05_01_05.ФайлСвУчДокОбор();
      documentBody.СвУчДокОбор.СвОЭДОтпр = new ON_SCHFDOPPOK_1_995_02_05_01_05.ФайлСвУчДокОборСвОЭДОтпр()
      {
        ИдЭДО = _settings.SpecopIdentifier,
        НаимОрг = _settings.SpecopName,
        ИННЮЛ = _settings.SpecopInn
      };
    }

    /// <summary>
    /// Only the recipient identifier and an empty СодФХЖ4 are ensured here; the СодФХЖ4 fields are
    /// filled later from the seller document.
    /// </summary>
    private void UpdateContractingPartyInfo(ON_SCHFDOPPOK_1_995_02_05_01_05.Файл documentBody, IDocument document)
    {
      documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ON_SCHFDOPPOK_1_995_02_05_01_05.ФайлСвУчДокОбор();
      documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;
      documentBody.ИнфПок.СодФХЖ4 = documentBody.ИнфПок.СодФХЖ4 ?? new ON_SCHFDOPPOK_1_995_02_05_01_05.ФайлИнфПокСодФХЖ4();
    }

    /// <summary>
    /// Discards any existing ИнфПок and starts it again with an empty СодФХЖ4, then records the
    /// connection's abonent identifier as the sender.
    /// </summary>
    private void UpdateConectionInfo(ON_SCHFDOPPOK_1_995_02_05_01_05.Файл documentBody, IDocument document)
    {
      documentBody.ИнфПок = new ON_SCHFDOPPOK_1_995_02_05_01_05.ФайлИнфПок()
      {
        СодФХЖ4 = new ON_SCHFDOPPOK_1_995_02_05_01_05.ФайлИнфПокСодФХЖ4()
      };
      documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ON_SCHFDOPPOK_1_995_02_05_01_05.ФайлСвУчДокОбор();
      documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
    }

    /// <summary>
    /// Always reports 5.01, whatever the body contains.
    /// </summary>
    protected override decimal? GetVersion(ON_SCHFDOPPOK_1_995_02_05_01_05.Файл documentBody)
    {
      return new decimal(5.01);
    }

  }
}
