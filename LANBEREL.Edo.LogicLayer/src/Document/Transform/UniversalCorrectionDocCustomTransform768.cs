/*
 * Updates a Файл body of the correction format, working in its ИнфПок section. TransformBody
 * applies each update step whose flag is in the update mode and ensures a signer exists. When a
 * seller document is given, it then copies the seller's file identifiers, signatures and СвКСчФ
 * data. UpdateConectionInfo replaces ИнфПок wholesale, so it must run before the steps that write
 * into it. GetXml parses the seller stream and rewinds it for later readers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Edo.Repository.Xml.Format.ON_NKORSCHFDOPPOK_1_996_04_05_01_01;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
	/// <summary>
	/// The constructor arguments are stored only for use inside TransformBody.
	/// </summary>
	public class UniversalCorrectionDocCustomTransform768 : AbstractBodyTransform<Файл>
	{
		private IEdoSettingsService _settings;
		private IVariableResources _varResources;
		/// <summary>
		/// Optional; when null, no seller data is copied.
		/// </summary>
		private IDocument _sellerDocument;

		public UniversalCorrectionDocCustomTransform768(ISerializationService serializer, UpdateDocBodyMode updateMode, 
			IEdoSettingsService settings, IVariableResources varResources, IDocument sellerDocument) : base(serializer, updateMode)
		{
			_settings = settings;
			_varResources = varResources;
			_sellerDocument = sellerDocument;

		}

		/// <summary>
		/// Flags are tested independently, in a fixed order. A later UpdateConectionInfo would wipe
		/// anything earlier steps wrote into ИнфПок.
		/// </summary>
		protected override Файл TransformBody(Файл documentBody, IDocument document)
		{
			if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
			{
				// Drops the directory and last extension, e.g. "x/B.xml" gives "B".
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
				// Two values separated by one space: the tax system first, then the product
				// version.
				documentBody.ВерсПрог = "{0} {1}".SetParams(_varResources.XTaxSystem.ToString(), _varResources.ProductVersion.ToString());
			}

			// Runs regardless of flags. ИнфПок must already exist, which is guaranteed only when
			// ConectionInfoUpdate ran.
			if (documentBody.ИнфПок.Подписант == null || !documentBody.ИнфПок.Подписант.Any())
			{
				documentBody.ИнфПок.Подписант = new[] { new ФайлИнфПокПодписант() };
			}

			FillInfoFromSellerDoc(documentBody);
			return documentBody;
		}

		[SuppressMessage ("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification="The xml are disposed on load"), 
		SuppressMessage ("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void FillInfoFromSellerDoc(Файл documentBody)
		{
			if (_sellerDocument != null)
			{
				#region Повторная подпись

				// The seller XML must contain Файл/Документ/СвКСчФ, because these lookups are not
				// null-checked. НаимДокОпр and Функция are read as attributes of Документ itself,
				// and each missing attribute becomes an empty string.
				var sellerDocStream = _sellerDocument.Content;

				sellerDocStream.Position = 0;

				var sellerDocXml = GetXml(sellerDocStream);
				var sellerXmlRoot = sellerDocXml.Element("Файл");
				var sellerXmlDoc = sellerXmlRoot.Element("Документ");
				var sellerXmlFileIdent = sellerXmlRoot.Element("ИдФайл");
				var attrDateExecDoc = sellerXmlDoc.Attribute("ДатаИнфПр");
				var attrTimeExecDoc = sellerXmlDoc.Attribute("ВремИнфПр");
				var sellerXmlDocForKSchF = sellerXmlDoc.Element("СвКСчФ");
				var attrNameDocOprDoc = sellerXmlDoc.Attribute("НаимДокОпр");
				var attrFunctionDoc = sellerXmlDoc.Attribute("Функция");
				var attrIdentNumDoc = sellerXmlDocForKSchF.Attribute("НомерКСчФ");
				var attrIdentDateDoc = sellerXmlDocForKSchF.Attribute("ДатаКСчФ");

				if (documentBody.ИнфПок.ИдИнфПрод == null)
				{
					documentBody.ИнфПок.ИдИнфПрод = new ФайлИнфПокИдИнфПрод();
				}
				
				documentBody.ИнфПок.ИдИнфПрод.ДатаФайлИнфПр = attrDateExecDoc.IsNotNull() ? attrDateExecDoc.Value : string.Empty;
				documentBody.ИнфПок.ИдИнфПрод.ВремФайлИнфПр = attrTimeExecDoc.IsNotNull() ? attrTimeExecDoc.Value : string.Empty;
				// Used only when no ИдФайл element exists: text before the first dot of the
				// original name, e.g. "C.D.xml" gives "C".
				var sellerFileName = _sellerDocument.OriginalName.Split('.')[0];
				documentBody.ИнфПок.ИдИнфПрод.ИдФайлИнфПр = sellerXmlFileIdent.IsNotNull() ? sellerXmlFileIdent.Value : sellerFileName;

				int i = 0;
				string signB64 = "";

				// The array is sized to the signature count the first time it is needed. A
				// pre-existing ЭП array is overwritten from index 0, and any signatures beyond its
				// length are ignored. Each signature is stored as Base64 with line breaks.
				foreach (var docSignature in _sellerDocument.DocumentSignatures)
				{
					var signStream = docSignature.Content;
					signStream.Position = 0;

					signB64 = Convert.ToBase64String(signStream.ReadAllBytes(), Base64FormattingOptions.InsertLineBreaks);
					if (documentBody.ИнфПок.ИдИнфПрод.ЭП == null)
					{
						documentBody.ИнфПок.ИдИнфПрод.ЭП = new string[_sellerDocument.DocumentSignatures.Count()];
					}
					if (i < documentBody.ИнфПок.ИдИнфПрод.ЭП.Length)
					{
						documentBody.ИнфПок.ИдИнфПрод.ЭП[i] = signB64;
						i++;
					}
				}
				// Created on demand, then given the seller's document name, function, correction
				// number and date.
				if (documentBody.ИнфПок.СодФХЖ4 == null)
				{
					documentBody.ИнфПок.СодФХЖ4 = new ФайлИнфПокСодФХЖ4();
				}
				
				documentBody.ИнфПок.СодФХЖ4.НаимДокОпрПр = attrNameDocOprDoc.IsNotNull() ? attrNameDocOprDoc.Value : string.Empty;
				documentBody.ИнфПок.СодФХЖ4.ФункцияПр = attrFunctionDoc.IsNotNull() ? attrFunctionDoc.Value : string.Empty;
				documentBody.ИнфПок.СодФХЖ4.НомДокИнфПр = attrIdentNumDoc.IsNotNull() ? attrIdentNumDoc.Value : string.Empty;
				documentBody.ИнфПок.СодФХЖ4.ДатаДокИнфПр = attrIdentDateDoc.IsNotNull() ? attrIdentDateDoc.Value : string.Empty;

				#endregion
			}
		}

		[SuppressMessage ("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification="The xml are disposed on load")]
		private XDocument GetXml(Stream docStream)
		{
			// Rewinding after the load lets the seller stream be read again. The reader does not
			// close the stream with default settings.
			docStream.Position = 0;

			using (var xmlReader = XmlReader.Create(docStream))
			{
				var xmlDocument = XDocument.Load(xmlReader);
				docStream.Position = 0;
				return xmlDocument;
			}

		}

		private void UpdateSpecopInfo(Файл documentBody, IDocument document)
		{
			// СвОЭДОтпр is always rebuilt from the settings, whatever the body held.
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
			// Requires a non-null contracting party and LegalInfo. ИдПол is set from the party's
			// abonent identifier.
			documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();

			documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;

			var legalInfo = document.AssociateContractingParty.LegalInfo;

			switch (legalInfo.PartyLawType)
			{
				case LawType.Individual:
					var name = new ФИОТип
					           	{
					           		Имя = legalInfo.FirstName,
					           		Фамилия = legalInfo.LastName,
					           		Отчество = legalInfo.MiddleName
					           	};
					break;
				case LawType.Legal:
					var orgName = legalInfo.OrganizationName;
					break;
			}
			// Needs ИнфПок to be non-null; an existing СодФХЖ4 is left as is.
			documentBody.ИнфПок.СодФХЖ4 = documentBody.ИнфПок.СодФХЖ4 ?? new ФайлИнфПокСодФХЖ4();
		}

		/// <summary>
		/// Static because it uses only its arguments. Any existing ИнфПок, including signers and
		/// seller links, is replaced by one holding just an empty СодФХЖ4.
		/// </summary>
		private static void UpdateConectionInfo(Файл documentBody, IDocument document)
		{
			documentBody.ИнфПок = new ФайлИнфПок
			{
				СодФХЖ4 = new ФайлИнфПокСодФХЖ4()
			};

			documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
			// An existing СвУчДокОбор is kept; only ИдОтпр is overwritten.
			documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
		}

		protected override decimal? GetVersion(Файл documentBody)
		{
			// Constant for every body; the argument is not inspected.
			return  5.01m;
		}
	}
}
