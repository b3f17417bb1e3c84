/*
 * Builds the buyer-side body of a goods transfer document from the current document, the settings
 * and an optional seller document that the buyer is answering. TransformBody runs each update step
 * whose flag is set in the update mode, in a fixed order. The connection step replaces the whole
 * Документ element, and later steps only add to it. After the flagged steps it always makes sure
 * there is a signer entry and always calls FillInfoFromSellerDoc. That call parses the seller
 * document's XML and copies into the body the seller's file id, info date and time, signatures,
 * document name, number and date.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Edo.Repository.Xml.Format.DP_TOVTORGPOK_1_992_02_05_02_01;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
	public class InvoiceCustomerTransform : AbstractBodyTransform<Файл>
	{
		#region поля
		private readonly IEdoSettingsService _settings;
		private readonly IVariableResources _varResources;
		private readonly IDocument _sellerDocument;
		#endregion

		#region конструкторы
		public InvoiceCustomerTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources,
																										IDocument sellerDocument)
			: base(serializer, updateMode)
		{
			_settings = settings;
			_varResources = varResources;
			_sellerDocument = sellerDocument;
		}
		#endregion

		#region  методы базовых классов
		protected override Файл TransformBody(Файл documentBody, IDocument document)
		{
      // Each flag is tested on its own, so one call can run several steps. Without
      // ConectionInfoUpdate, Документ must already be non-null, because the signer check below
      // reads it.
      if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
			{
				//Индетификатор

        documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);

			}

			if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate))
			{
				//Информация об организаци (для ТОРГ-12 др. док.) или ИП. 
				UpdateConectionInfo(documentBody, document);
			}

			if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate))
			{
				//Информация  выбранного контрагента
				UpdateContractingPartyInfo(documentBody, document);
			}

			if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate))
			{
				//Информация об операторе спецоператора.  
				UpdateSpecopInfo(documentBody, document);
			}

			if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
			{
				// Версия программы.
				documentBody.ВерсПрог = "{0} {1}".SetParams(_varResources.XTaxSystem.ToString(), _varResources.ProductVersion.ToString());
			}

			// Existing signers are kept. An empty signer entry is added only when the list is null
			// or empty, for example after the connection step has rebuilt Документ.
			if (documentBody.Документ.Подписант == null || !documentBody.Документ.Подписант.Any())
			{
				documentBody.Документ.Подписант = new[] { new ФайлДокументПодписант() };
			}

			// Runs whatever the update mode is, and does nothing when no seller document was
			// given.
			FillInfoFromSellerDoc(documentBody);

			return documentBody;
		}

		private void FillInfoFromSellerDoc(Файл documentBody)
		{
			if (_sellerDocument != null)
			{
				var sellerStream = _sellerDocument.Content;
				// Rewinds the seller content because it may already have been read. GetXml also
				// rewinds it after loading.
				sellerStream.Position = 0;

				var sellerXml = GetXml(sellerStream);
				XElement sellerXmlFileElement = sellerXml.Element("Файл");
        XElement sellerDocflow = sellerXmlFileElement.Element("Документ");

        XElement desIdentificParchment = sellerXmlFileElement.Element("ИдФайл");
        // The seller's document name, number and date are read from
        // Документ/СвДокПТПрКроме/СвДокПТПр, in its ИдентДок and НаимДок children.
        XElement identificInfoParchment = sellerDocflow.Element("СвДокПТПрКроме").Element("СвДокПТПр");
        XElement identificConvParchment = identificInfoParchment.Element("ИдентДок");
        XElement nameTypePosition = identificInfoParchment.Element("НаимДок");
        XAttribute dateInfParAttribut = sellerDocflow.Attribute("ДатаИнфПр");
        XAttribute timeInfParAttribut = sellerDocflow.Attribute("ВремИнфПр");
        XAttribute nameTypePosAttribut = nameTypePosition.Attribute("НаимДокОпр");
        XAttribute namberDocParchment = identificConvParchment.Attribute("НомДокПТ");
				XAttribute dateDocParchment = identificConvParchment.Attribute("ДатаДокПТ");

        if (documentBody.Документ.ИдДокПТПр == null)
        {
          documentBody.Документ.ИдДокПТПр = new ФайлДокументИдДокПТПр();
        }   
        // A missing attribute gives an empty string instead of leaving the field unset.
        documentBody.Документ.ИдДокПТПр.ДатаФайлИнфПр = dateInfParAttribut.IsNotNull() ? dateInfParAttribut.Value : string.Empty;
        documentBody.Документ.ИдДокПТПр.ВремФайлИнфПр = timeInfParAttribut.IsNotNull() ? timeInfParAttribut.Value : string.Empty;
				
        // Used only when the seller XML has no ИдФайл element. It takes the text before the first
        // dot, so "a.b.xml" gives "a".
        string fileNameSeller = _sellerDocument.OriginalName.Split('.')[0];
				documentBody.Документ.ИдДокПТПр.ИдФайлИнфПр = desIdentificParchment.IsNotNull() ? desIdentificParchment.Value : fileNameSeller;
				
				// Next free slot in the ЭП array; it goes up only when a signature is stored.
				int numSignature = 0;
        foreach (var signatura in _sellerDocument.DocumentSignatures)
				{
					var stream = signatura.Content;
					stream.Position = 0;
					// Each signature's raw bytes are stored as Base64 with a line break every 76
					// characters.
					var docEp = Convert.ToBase64String(stream.ReadAllBytes(), Base64FormattingOptions.InsertLineBreaks);
					if (documentBody.Документ.ИдДокПТПр.ЭП == null)
					{
						// Allocated once, sized to the seller's signature count. An ЭП array that
						// already exists is reused and filled from index 0.
						documentBody.Документ.ИдДокПТПр.ЭП = new string[_sellerDocument.DocumentSignatures.Count()];
					}
					// Stops writes past the end of a reused array that is shorter than the
					// seller's signature list; the extra signatures are not stored.
					if (numSignature < documentBody.Документ.ИдДокПТПр.ЭП.Length)
					{
						documentBody.Документ.ИдДокПТПр.ЭП[numSignature] = docEp; //Подпись документа
						numSignature++;
					}
				}
				
        if (documentBody.Документ.СодФХЖ4 == null)
        {
          documentBody.Документ.СодФХЖ4 = new ФайлДокументСодФХЖ4();
        }
        documentBody.Документ.СодФХЖ4.НаимДокОпрПр = nameTypePosAttribut.IsNotNull() ? nameTypePosAttribut.Value : string.Empty; //Наименование типового документа
        documentBody.Документ.СодФХЖ4.НомДокПТПр = namberDocParchment.IsNotNull() ? namberDocParchment.Value : string.Empty; //Номер товарного документа продавца
        documentBody.Документ.СодФХЖ4.ДатаДокПТПр = dateDocParchment.IsNotNull() ? dateDocParchment.Value : string.Empty; //Дата товарного документа продавца
      }
		}

		/// <summary>
		/// Rewinds before and after loading, so the caller finds the stream at position 0 again.
		/// </summary>
		private XDocument GetXml(Stream docStream)
		{
			docStream.Position = 0;
			using (XmlReader xmlReader = XmlReader.Create(docStream))
			{
				var result = XDocument.Load(xmlReader);
				docStream.Position = 0;
				return result;
			}
		}

		/// <summary>
		/// Overwrites only the operator block СвОЭДОтпр with the configured identifier, name and
		/// INN. Other СвУчДокОбор fields are kept.
		/// </summary>
		private void UpdateSpecopInfo(Файл documentBody, IDocument document)
		{
			documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
			documentBody.СвУчДокОбор.СвОЭДОтпр = new ФайлСвУчДокОборСвОЭДОтпр
			{
				ИдЭДО = _settings.SpecopIdentifier,
				НаимОрг = _settings.SpecopName,
				ИННЮЛ = _settings.SpecopInn
			};
		}

		private void UpdateContractingPartyInfo(Файл documentBody, IDocument document)
		{
			documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
			// The recipient id comes from the associated contracting party.
			documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;
			var legalInfo = document.AssociateContractingParty.LegalInfo;
			switch (legalInfo.PartyLawType)
			{
				case LawType.Individual:
					var fioTip = new ФИОТип();
					fioTip.Имя = legalInfo.FirstName;
					fioTip.Фамилия = legalInfo.LastName;
					fioTip.Отчество = legalInfo.MiddleName;
					break;
				case LawType.Legal:
					var name = legalInfo.OrganizationName;
					break;
			}
			// Only makes sure СодФХЖ4 exists; its content is left as it is.
			documentBody.Документ.СодФХЖ4 = documentBody.Документ.СодФХЖ4 ?? new ФайлДокументСодФХЖ4();
		}

		private void UpdateConectionInfo(Файл documentBody, IDocument document)
		{
			// Throws away any earlier Документ content, signers included, and leaves an empty
			// СодФХЖ4.
			documentBody.Документ = new ФайлДокумент
			{
				СодФХЖ4 = new ФайлДокументСодФХЖ4()
			};
			documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
			documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
		}

		protected override decimal? GetVersion(Файл documentBody)
		{
			// Returns 5.02 whatever the body holds.
			return 5.02m;
		}
		#endregion

	}
}
