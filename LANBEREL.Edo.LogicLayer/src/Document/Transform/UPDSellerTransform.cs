/*
 * Fills in the seller's half of a universal transfer document (the ON_SCHFDOPPR body) before it is
 * saved. TransformBody applies each update step whose flag is set in the inherited _updateMode,
 * then makes sure the document has at least one signer. The connection step rebuilds Документ from
 * the sending company's details, and the contracting-party step then adds the buyer to it. For
 * this reason the connection step must run first. A form parameter catalog, supplied only through
 * the second constructor, provides the OKPO code.
 */
namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
	using System;
	using System.Linq;
	using LANBEREL.Utility.Extensions.EnumExtensions;
	using Edo.DAL.Enums;
	using LANBEREL.Edo.LogicLayer.Enums;
	using System.IO;
	using global::Edo.Repository.Xml.Format.ON_SCHFDOPPR_1_995_01_05_01_05;
	using LANBEREL.Utility.Extensions;
	using Repository.Services;
	using Edo.DAL.Entities;
	using LANBEREL.Utility.Collections;
	using LANBEREL.FormInfrastructure.FormParams;
	using LANBEREL.Repository;
	using Services;
	using ON_SCHFDOPPR_1_995_01_05_01_05 = global::Edo.Repository.Xml.Format.ON_SCHFDOPPR_1_995_01_05_01_05;

	public class UPDSellerTransform : AbstractBodyTransform<ON_SCHFDOPPR_1_995_01_05_01_05.Файл>
	{
		IEdoSettingsService _settings;

		IVariableResources _varResources;

		/// <summary>
		/// Stays null when the shorter constructor is used; in that case the seller's ОКПО is
		/// written as an empty string.
		/// </summary>
		IParamsCatalog<object> _formParamsCatalog;

		public UPDSellerTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources)
			: base(serializer, updateMode)
		{
			_settings = settings;
			_varResources = varResources;
		}

		public UPDSellerTransform(
			ISerializationService serializer,
			UpdateDocBodyMode updateMode,
			IEdoSettingsService settings,
			IVariableResources varResources,
			IParamsCatalog<object> formParamsCatalog)
			: base(serializer, updateMode)
		{
			_settings = settings;
			_varResources = varResources;
			_formParamsCatalog = formParamsCatalog;
		}

		/// <summary>
		/// Connection info is applied before contracting-party info because UpdateConectionInfo
		/// replaces the whole Документ. In the reverse order, the buyer block set by
		/// UpdateContractingPartyInfo would be discarded.
		/// </summary>
		protected override ON_SCHFDOPPR_1_995_01_05_01_05.Файл TransformBody(ON_SCHFDOPPR_1_995_01_05_01_05.Файл documentBody, IDocument document)
		{
			if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
			{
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
				documentBody.ВерсПрог = "{0} {1}".SetParams(_varResources.XTaxSystem.ToString(), _varResources.ProductVersion.ToString());
			}
			// An empty or missing signer list is replaced by one blank signer. Документ must
			// already exist at this point, either from the input body or from UpdateConectionInfo.
			if (documentBody.Документ.Подписант == null || !documentBody.Документ.Подписант.Any())
			{
				documentBody.Документ.Подписант = new[]
				{
					new ФайлДокументПодписант()
				};
			}
			return documentBody;
		}

		/// <summary>
		/// Replaces the sender-operator block with values from settings on every call and keeps the
		/// other СвУчДокОбор fields.
		/// </summary>
		private void UpdateSpecopInfo(Файл documentBody, IDocument document)
		{
			documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ON_SCHFDOPPR_1_995_01_05_01_05.ФайлСвУчДокОбор();
			documentBody.СвУчДокОбор.СвОЭДОтпр = new ФайлСвУчДокОборСвОЭДОтпр()
			{
				ИдЭДО = _settings.SpecopIdentifier,
				НаимОрг = _settings.SpecopName,
				ИННЮЛ = _settings.SpecopInn
			};
		}

		/// <summary>
		/// Sets the recipient identifier and writes the buyer (СвПокуп) from the contracting
		/// party's juridical address and legal details. Only СвПокуп is replaced; any other invoice
		/// data in СвСчФакт is kept.
		/// </summary>
		private void UpdateContractingPartyInfo(Файл documentBody, IDocument document)
		{
			documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ON_SCHFDOPPR_1_995_01_05_01_05.ФайлСвУчДокОбор();
			documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;
			var contragentAddress = document.AssociateContractingParty.JuridicalAddress;

			// When the address is missing, or its type is neither Russian nor Foreign, the address
			// item stays null.
			object contragentAddressItem = null;
			if (contragentAddress != null)
			{
				switch (contragentAddress.AddressType)
				{
					case AddressType.Russian:
						contragentAddressItem = new ON_SCHFDOPPR_1_995_01_05_01_05.АдрРФТип()
						{
							Город = contragentAddress.City,
							Дом = contragentAddress.Home,
							Индекс = contragentAddress.Index,
							Кварт = contragentAddress.Apartment,
							КодРегион = contragentAddress.Region,
							Корпус = contragentAddress.Housing,
							НаселПункт = contragentAddress.InhabitedLocality,
							Район = contragentAddress.Area,
							Улица = contragentAddress.Street
						};
						break;
					case AddressType.Foreign:
						contragentAddressItem = new ON_SCHFDOPPR_1_995_01_05_01_05.АдрИнфТип()
						{
							КодСтр = contragentAddress.Country,
							АдрТекст = contragentAddress.ForeignAddress
						};
						break;
				}
			}

			var contragentLegalInfo = document.AssociateContractingParty.LegalInfo;

			// The element name starts as НаимОрг and only the individual case changes it to СвИП.
			// A legal entity therefore keeps НаимОрг, and any other law type leaves a null item
			// paired with НаимОрг.
			object contragentIdSvItem = null;
			ItemChoiceType contragentIdSvItemElementName = ItemChoiceType.НаимОрг;
			switch (contragentLegalInfo.PartyLawType)
			{
				case LawType.Individual:
					contragentIdSvItem = new ON_SCHFDOPPR_1_995_01_05_01_05.СвИПТип()
					{
						ИННФЛ = contragentLegalInfo.Inn,
						ФИО = new ON_SCHFDOPPR_1_995_01_05_01_05.ФИОТип()
						{
							Имя = contragentLegalInfo.FirstName,
							Отчество = contragentLegalInfo.MiddleName,
							Фамилия = contragentLegalInfo.LastName
						}
					};
					contragentIdSvItemElementName = ItemChoiceType.СвИП;
					break;
				case LawType.Legal:
					contragentIdSvItem = new ON_SCHFDOPPR_1_995_01_05_01_05.УчастникТипИдСвСвЮЛУч()
					{
						НаимОрг = contragentLegalInfo.OrganizationName,
						КПП = contragentLegalInfo.Kpp,
						ИННЮЛ = contragentLegalInfo.Inn
					};
					break;
			}

			documentBody.Документ.СвСчФакт = documentBody.Документ.СвСчФакт ?? new ON_SCHFDOPPR_1_995_01_05_01_05.ФайлДокументСвСчФакт();
			documentBody.Документ.СвСчФакт.СвПокуп = new УчастникТип()
			{
				Адрес = new ON_SCHFDOPPR_1_995_01_05_01_05.АдресТип()
				{
					Item = contragentAddressItem
				},
				ИдСв = new УчастникТипИдСв()
				{
					Item = contragentIdSvItem,
					ItemElementName = contragentIdSvItemElementName
				}
			};
		}

		/// <summary>
		/// Builds a fresh Документ whose only content is the seller (СвПрод), taken from the
		/// connection's company. Anything previously in Документ is dropped, including signers and
		/// buyer data. The connection's abonent identifier is recorded as the sender.
		/// </summary>
		private void UpdateConectionInfo(Файл documentBody, IDocument document)
		{
			var conectionAddress = document.Connection.Address;
			// The connection address is always written as a Russian address; when it is missing,
			// the address item stays null.
			object addressItem = null;
			if (conectionAddress != null)
			{
				addressItem = new ON_SCHFDOPPR_1_995_01_05_01_05.АдрРФТип()
				{
					Город = conectionAddress.City,
					Дом = conectionAddress.House,
					Индекс = conectionAddress.Postcode,
					Кварт = conectionAddress.Office,
					КодРегион = conectionAddress.RegionCode,
					Корпус = conectionAddress.Housing,
					НаселПункт = conectionAddress.Locality,
					Район = conectionAddress.Region,
					Улица = conectionAddress.Street
				};
			}

			// Both individual-entrepreneur taxpayer types map to СвИП with a full name and
			// personal INN. An organization maps to a legal-entity block with its full name, KPP
			// and INN. Any other type leaves the item null with the default НаимОрг name.
			object contragentIdSvItem = null;
			ItemChoiceType contragentIdSvItemElementName = ItemChoiceType.НаимОрг;
			switch (document.Connection.Company.TaxpayerType)
			{
				case LANBEREL.Repository.Enums.TaxpayerTypeEnum.Organization:
					contragentIdSvItem = new ON_SCHFDOPPR_1_995_01_05_01_05.УчастникТипИдСвСвЮЛУч()
					{
						НаимОрг = document.Connection.Company.CompanyFullName,
						КПП = Utility.ConnectionHelper.GetKppWithCheck(document.Connection),
						ИННЮЛ = document.Connection.Company.InnString
					};
					break;
				case LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithoutWorkers:
				case LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithWorkers:
					contragentIdSvItem = new ON_SCHFDOPPR_1_995_01_05_01_05.СвИПТип()
					{
						ФИО = new ON_SCHFDOPPR_1_995_01_05_01_05.ФИОТип()
						{
							Имя = document.Connection.Company.FirstName,
							Фамилия = document.Connection.Company.LastName,
							Отчество = document.Connection.Company.MiddleName
						},
						ИННФЛ = document.Connection.Company.InnString
					};
					contragentIdSvItemElementName = ItemChoiceType.СвИП;
					break;
			}

			// The phone number comes from the company. ОКПО is read from the form parameter
			// catalog and converted to a string when a catalog was given, and is empty otherwise.
			documentBody.Документ = new ФайлДокумент()
			{
				СвСчФакт = new ON_SCHFDOPPR_1_995_01_05_01_05.ФайлДокументСвСчФакт()
				{
					СвПрод = new УчастникТип()
					{
						Адрес = new ON_SCHFDOPPR_1_995_01_05_01_05.АдресТип()
						{
							Item = addressItem
						},
						ИдСв = new УчастникТипИдСв()
						{
							Item = contragentIdSvItem,
							ItemElementName = contragentIdSvItemElementName
						},
						Контакт = new ON_SCHFDOPPR_1_995_01_05_01_05.КонтактТип()
						{
							Тлф = document.Connection.Company.PhoneNumber
						},
						ОКПО = _formParamsCatalog != null ? _formParamsCatalog.GetParameter(FormParams.OrgCodes.OKPO).With(p => p.ToString()) : string.Empty
					}
				}
			};

			// An existing СвУчДокОбор is reused so that identifiers set by other steps are kept;
			// only the sender identifier is overwritten.
			documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ON_SCHFDOPPR_1_995_01_05_01_05.ФайлСвУчДокОбор();
			documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
		}

		/// <summary>
		/// The format version is fixed at 5.01 whatever the body contains.
		/// </summary>
		protected override decimal? GetVersion(Файл documentBody)
		{
			return new decimal(5.01);
		}
	}
}
