/*
 * Prepares the buyer's response to a seller's universal transfer document. TransformBody applies
 * the UpdateDocBodyMode steps set in the base class and makes sure ИнфПок has a signer. Then,
 * whatever the flags, it copies identifying data from the seller document given to the
 * constructor. That last step reads the seller's XML through GetXml, takes its file id, date,
 * time, document name, function and invoice number and date, and stores each seller signature as
 * Base64 text. Because it runs last, it overrides those fields. When the seller document is null,
 * nothing is read.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using Edo.Repository.Xml.Format.ON_NSCHFDOPPOK_1_997_02_05_01_01;

using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;

using Файл = Edo.Repository.Xml.Format.ON_NSCHFDOPPOK_1_997_02_05_01_01.Файл;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    public class UPDCustomerTransform1115131 : AbstractBodyTransform<Файл>
    {
        private readonly IEdoSettingsService _settings;
        private readonly IVariableResources _varResources;
        private readonly IDocument _sellerDocument;
        public UPDCustomerTransform1115131(ISerializationService serializer, UpdateDocBodyMode updateMode,
                                         IEdoSettingsService settings, IVariableResources varResources, IDocument sellerDocument)
            : base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
            _sellerDocument = sellerDocument;
        }

        protected override Файл TransformBody(Файл documentBody, IDocument document)
        {
            // Если нужно обновить идиентификатор
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
            {
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);
            }
            //Если нужно обновляем информацию о получателе
            if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate))
            {
                // Runs first and recreates ИнфПок, which the later steps and the signer check need
                // to be non-null.
                UpdateConectionInfo(documentBody, document);
            }

            //Если нужно обновить информацию об абоненте
            if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate))
            {
                UpdateContractingPartyInfo(documentBody, document);
            }

            //Если нужно обновить информацию о специаоптаоре
            if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate))
            {
                UpdateSpecopInfo(documentBody, document);
            }

            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
            {
                documentBody.ВерсПрог = "{0} {1}".SetParams(_varResources.XTaxSystem,
                                        _varResources.ProductVersion);
            }

            //Дополняем файл другими значениями, если это необходимо:
            if (documentBody.ИнфПок.Подписант == null ||
                !documentBody.ИнфПок.Подписант.Any())
            {
                // A missing or empty signer list gets one blank signer. A filled list is kept.
                documentBody.ИнфПок.Подписант = new[]
                    {
                        new ФайлИнфПокПодписант()
                    };
            }

            // Called on every transform, independent of the update flags.
            FillInfoFromSellerDoc(documentBody);

            return documentBody;
        }

        private void FillInfoFromSellerDoc(Файл documentBody)
        {
            if (_sellerDocument != null)
            {
                Stream sellerDocStream = _sellerDocument.Content;
                // Rewinds the content before parsing. GetXml rewinds it again before and after
                // loading, so later readers start from the beginning.
                sellerDocStream.Position = 0;
                XDocument xDoc = GetXml(sellerDocStream);
                // The root Файл, its Документ and Документ's СвСчФакт are dereferenced without
                // checks, so they must exist. Missing attributes only produce empty strings.
                XElement FileInfo = xDoc.Element("Файл");
                XElement Document = FileInfo.Element("Документ");
                XElement idFile = FileInfo.Element("ИдФайл");
                XAttribute dateInfReple = Document.Attribute("ДатаИнфПр");
                XAttribute timeInfReple = Document.Attribute("ВремИнфПр");
                XElement SvSchFakt = Document.Element("СвСчФакт");
                XAttribute documetDefining = Document.Attribute("НаимДокОпр");
                XAttribute function = Document.Attribute("Функция");
                XAttribute numberAccountFacturte = SvSchFakt.Attribute("НомерСчФ");
                XAttribute dateAccountFacturte = SvSchFakt.Attribute("ДатаСчФ");
                if (documentBody.ИнфПок.ИдИнфПрод == null)
                {
                    documentBody.ИнфПок.ИдИнфПрод = new ФайлИнфПокИдИнфПрод();
                }
                documentBody.ИнфПок.ИдИнфПрод.ДатаФайлИнфПр = dateInfReple.IsNotNull() ? dateInfReple.Value : string.Empty;
                documentBody.ИнфПок.ИдИнфПрод.ВремФайлИнфПр = timeInfReple.IsNotNull() ? timeInfReple.Value : string.Empty;
                // This is the fallback id when the seller XML has no ИдФайл element: the original
                // name up to its first dot. For example, ON_A.v2.xml gives ON_A.
                var originName = _sellerDocument.OriginalName.Split('.')[0];
                documentBody.ИнфПок.ИдИнфПрод.ИдФайлИнфПр = idFile.IsNotNull() ? idFile.Value : originName;
                var orderPosition = 0;
                var signString = "";
                // Signatures are stored in enumeration order. The array is sized to the signature
                // count only when ЭП was null. If an existing ЭП is shorter, the index check drops
                // the extra signatures; if it is longer, its leftover entries stay.
                foreach (var signature in _sellerDocument.DocumentSignatures)
                {
                    Stream signStream = signature.Content;
                    signStream.Position = 0;
                    // InsertLineBreaks splits the Base64 text into lines of 76 characters.
                    signString = Convert.ToBase64String(signStream.ReadAllBytes(), Base64FormattingOptions.InsertLineBreaks);
                    if (documentBody.ИнфПок.ИдИнфПрод.ЭП == null)
                    {
                        documentBody.ИнфПок.ИдИнфПрод.ЭП = new string[_sellerDocument.DocumentSignatures.Count()];
                    }
                    if (orderPosition < documentBody.ИнфПок.ИдИнфПрод.ЭП.Length)
                    {
                        documentBody.ИнфПок.ИдИнфПрод.ЭП[orderPosition] = signString;
                    }
                    ++orderPosition;
                }
                // An existing СодФХЖ4 is kept. Its four fields are overwritten with the seller
                // values or empty strings.
                if (documentBody.ИнфПок.СодФХЖ4 == null)
                {
                    documentBody.ИнфПок.СодФХЖ4 = new ФайлИнфПокСодФХЖ4();
                }
                documentBody.ИнфПок.СодФХЖ4.НаимДокОпрПр = documetDefining.IsNotNull() ? documetDefining.Value : string.Empty;
                documentBody.ИнфПок.СодФХЖ4.Функция = function.IsNotNull() ? function.Value : string.Empty;
                documentBody.ИнфПок.СодФХЖ4.НомСчФИнфПр = numberAccountFacturte.IsNotNull() ? numberAccountFacturte.Value : string.Empty;
                documentBody.ИнфПок.СодФХЖ4.ДатаСчФИнфПр = dateAccountFacturte.IsNotNull() ? dateAccountFacturte.Value : string.Empty;
            }
        }

        private XDocument GetXml(Stream docStream)
        {
            docStream.Position = 0;
            // XmlReader.Create leaves the stream open by default, so disposing the reader does not
            // close the seller content.
            using (XmlReader xmlReader = XmlReader.Create(docStream))
            {
                XDocument result = XDocument.Load(xmlReader);
                docStream.Position = 0;
                return result;
            }
        }

        private void UpdateSpecopInfo(Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            // Replaces the operator block with values from settings on each call.
            documentBody.СвУчДокОбор.СвОЭДОтпр = new ФайлСвУчДокОборСвОЭДОтпр()
            {
                ИдЭДО = _settings.SpecopIdentifier,
                НаимОрг = _settings.SpecopName,
                ИННЮЛ = _settings.SpecopInn
            };
        }

        private void UpdateContractingPartyInfo(Файл documentBody, IDocument document)
        {
            // Sets only the recipient id and makes sure СодФХЖ4 exists. ИнфПок must already be
            // present.
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;
            documentBody.ИнфПок.СодФХЖ4 = documentBody.ИнфПок.СодФХЖ4 ?? new ФайлИнфПокСодФХЖ4();
        }

        private void UpdateConectionInfo(Файл documentBody, IDocument document)
        {
            // Discards the whole existing ИнфПок, including its signers and seller references, and
            // starts from an empty one with an empty СодФХЖ4. Later steps in TransformBody fill it
            // again.
            documentBody.ИнфПок = new ФайлИнфПок()
                {
                    СодФХЖ4 = new ФайлИнфПокСодФХЖ4()
                };

            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
            
        }

        protected override decimal? GetVersion(Файл documentBody)
        {
            // Scale 2 turns the integer 501 into 5.01.
            return new decimal(501, 0, 0, false, 2);
        }
    }
}
