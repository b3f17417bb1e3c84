/*
 * Fills and updates a job-flow XML body of type Файл. TransformBody applies each update step whose
 * flag is set in the update mode, makes sure a signer exists, then copies identifiers and
 * signatures from the seller's document when one was supplied. The connection step rebuilds
 * Документ from scratch, so it runs before any step that writes into Документ. Seller data comes
 * from the seller document's XML stream through GetXml, which leaves that stream rewound for later
 * readers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Edo.Repository.Xml.Format.DP_REZRUZAK_1_990_02_05_02_01;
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
	/// The settings, resources and seller document passed to the constructor are used only while
	/// TransformBody runs.
	/// </summary>
	public class JobFlowTransform : AbstractBodyTransform<Файл>
	{
		private IEdoSettingsService _settings;
		private IVariableResources _varResources;
		/// <summary>
		/// May be null; in that case FillInfoFromSellerDoc leaves the body untouched.
		/// </summary>
		private IDocument _sellerDocument;

		public JobFlowTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, 
			IEdoSettingsService settings, IVariableResources varResources, IDocument sellerDocument) : base(serializer, updateMode)
		{
			_settings = settings;
			_varResources = varResources;
			_sellerDocument = sellerDocument;

		}

		/// <summary>
		/// Each flag is checked on its own, so any combination of steps can run. The order matters
		/// because UpdateConectionInfo replaces Документ with a fresh object and discards anything
		/// written to it earlier.
		/// </summary>
		protected override Файл TransformBody(Файл documentBody, IDocument document)
		{
			if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
			{
				// Drops the directory and the last extension, e.g. "out/A.xml" gives "A".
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
				// ВерсПрог holds only the XTaxSystem value, put into a single-placeholder
				// template.
				documentBody.ВерсПрог = "{0}".SetParams(_varResources.XTaxSystem.ToString());
			}

			// Runs whatever the flags are: an existing non-empty signer list is kept, otherwise
			// one empty Подписант is added. Документ must be non-null here, which holds whenever
			// ConectionInfoUpdate ran.
			if (documentBody.Документ.Подписант == null || !documentBody.Документ.Подписант.Any())
			{
				documentBody.Документ.Подписант = new[] { new ФайлДокументПодписант() };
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

				// The Element calls below are chained without null checks, so the seller XML must
				// contain Файл/Документ/СвДокПРУ with ИдентДок and НаимДок children. Missing
				// attributes fall back to empty strings instead.
				var sellerDocStream = _sellerDocument.Content;

				sellerDocStream.Position = 0;

				var sellerDocXml = GetXml(sellerDocStream);
				var sellerXmlRoot = sellerDocXml.Element("Файл");
				var sellerXmlDoc = sellerXmlRoot.Element("Документ");
				var sellerXmlFileIdent = sellerXmlRoot.Element("ИдФайл");
				var sellerXmlSvDoc = sellerXmlDoc.Element("СвДокПРУ");
				var sellerXmlIdForDoc = sellerXmlSvDoc.Element("ИдентДок");
				var sellerXmlNameForDoc = sellerXmlSvDoc.Element("НаимДок");
				
				var attrDateExecDoc = sellerXmlDoc.Attribute("ДатаИнфИсп");
				var attrTimeExecDoc = sellerXmlDoc.Attribute("ВремИнфИсп");
				var attrIdentNumDoc = sellerXmlIdForDoc.Attribute("НомДокПРУ");
				var attrIdentDateDoc = sellerXmlIdForDoc.Attribute("ДатаДокПРУ");
				var attrNameDocOprDoc = sellerXmlNameForDoc.Attribute("НаимДокОпр");

				if (documentBody.Документ.ИдДокПРУИсп == null)
				{
					documentBody.Документ.ИдДокПРУИсп = new ФайлДокументИдДокПРУИсп();
				}
				
				documentBody.Документ.ИдДокПРУИсп.ДатаФайлИнфИсп = attrDateExecDoc.IsNotNull() ? attrDateExecDoc.Value : string.Empty;
				documentBody.Документ.ИдДокПРУИсп.ВремФайлИнфИсп = attrTimeExecDoc.IsNotNull() ? attrTimeExecDoc.Value : string.Empty;
				// Used only when the seller XML has no ИдФайл element: the original name up to the
				// first dot, e.g. "A.B.xml" gives "A".
				var sellerFileName = _sellerDocument.OriginalName.Split('.')[0];
				documentBody.Документ.ИдДокПРУИсп.ИдФайлИнфИсп = sellerXmlFileIdent.IsNotNull() ? sellerXmlFileIdent.Value : sellerFileName;

				int i = 0;
				string signB64 = "";

				// Each signature is read from position 0 and stored as Base64 with a line break
				// every 76 characters. ЭП is sized to the signature count on first use. If an
				// array already existed, it is filled from index 0 and signatures past its length
				// are skipped.
				foreach (var docSignature in _sellerDocument.DocumentSignatures)
				{
					var signStream = docSignature.Content;
					signStream.Position = 0;

					signB64 = Convert.ToBase64String(signStream.ReadAllBytes(), Base64FormattingOptions.InsertLineBreaks);
					if (documentBody.Документ.ИдДокПРУИсп.ЭП == null)
					{
						documentBody.Документ.ИдДокПРУИсп.ЭП = new string[_sellerDocument.DocumentSignatures.Count()];
					}
					if (i < documentBody.Документ.ИдДокПРУИсп.ЭП.Length)
					{
						documentBody.Документ.ИдДокПРУИсп.ЭП[i] = signB64;
						i++;
					}
				}

				// Created if absent, then filled from the seller's НаимДок and ИдентДок
				// attributes.
				if (documentBody.Документ.СодФХЖ3 == null)
				{
					documentBody.Документ.СодФХЖ3 = new ФайлДокументСодФХЖ3();
				}
				
				documentBody.Документ.СодФХЖ3.НаимДокОпрИсп = attrNameDocOprDoc.IsNotNull() ? attrNameDocOprDoc.Value : string.Empty;
				documentBody.Документ.СодФХЖ3.НомДокПРУИсп = attrIdentNumDoc.IsNotNull() ? attrIdentNumDoc.Value : string.Empty;
				documentBody.Документ.СодФХЖ3.ДатаДокПРУИсп = attrIdentDateDoc.IsNotNull() ? attrIdentDateDoc.Value : string.Empty;

				#endregion
			}
		}

		[SuppressMessage ("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification="The xml are disposed on load")]
		private XDocument GetXml(Stream docStream)
		{
			// Rewinds before and after loading, so the caller and later readers start at the
			// beginning. With default settings the XmlReader leaves the stream open, and the
			// XDocument is held fully in memory after the reader is disposed.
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
			// Keeps an existing СвУчДокОбор, but always replaces СвОЭДОтпр with the values from
			// the settings service.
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
			// AssociateContractingParty and its LegalInfo must be non-null for this step.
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
			// Needs Документ to be non-null here; an existing СодФХЖ3 is kept.
			documentBody.Документ.СодФХЖ3 = documentBody.Документ.СодФХЖ3 ?? new ФайлДокументСодФХЖ3();
		}

		private void UpdateConectionInfo(Файл documentBody, IDocument document)
		{
			// Signer and СодФХЖ3 content from the incoming body is lost here; TransformBody later
			// adds back a default Подписант.
			documentBody.Документ = new ФайлДокумент
			{
				СодФХЖ3 = new ФайлДокументСодФХЖ3()
			};

			documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
			// The sender id comes from the document's connection, while ИдПол comes from the
			// contracting party.
			documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
		}

		protected override decimal? GetVersion(Файл documentBody)
		{
			// The same constant is returned for every body; documentBody is not read.
			return  5.02m;
		}
	}
}
