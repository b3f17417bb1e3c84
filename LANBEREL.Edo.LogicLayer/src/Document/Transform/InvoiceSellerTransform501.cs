/*
 * Builds the seller-side body of a goods transfer document from the document's connection, its
 * contracting party and the operator settings. TransformBody runs each step whose flag is set in
 * the update mode, in a fixed order. The connection step rebuilds Документ with the seller
 * participant (Продавец). The contracting-party step then adds the buyer (Покупатель) under the
 * same СодФХЖ1 node, creating only the nodes that are missing. Because of this order, the buyer
 * written in the same call survives the seller rebuild. A catalog of form parameters, given
 * through one of the two constructors, supplies the seller's ОКПО.
 */
using System.Xml.Linq;
using Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_01_04;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using УчастникТип = Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_01_04.УчастникТип;
using AddressType = LANBEREL.Edo.DAL.Enums.AddressType;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
  /// <summary>
  /// Works on the DP_TOVTORGPR body type, written with its full name to tell it apart from other
  /// Файл types.
  /// </summary>
  public class InvoiceSellerTransform501 : AbstractBodyTransform<global::Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_01_04.Файл>
	{
		#region поля
		private readonly IEdoSettingsService _settings;
		private readonly IVariableResources _varResources;
		private readonly IParamsCatalog<object> _formParamsCatalog;
		#endregion

		#region конструкторы
		/// <summary>
		/// The form parameter catalog is used only to read the seller's ОКПО code.
		/// </summary>
		public InvoiceSellerTransform501(ISerializationService serializer, UpdateDocBodyMode updateMode,
			IEdoSettingsService settings, IVariableResources varResources, IParamsCatalog<object> formParamsCatalog)
			: base(serializer, updateMode)
		{
			_settings = settings;
			_varResources = varResources;
			_formParamsCatalog = formParamsCatalog;
		}

    /// <summary>
    /// With this constructor _formParamsCatalog stays null, and ОКПО is written as an empty string.
    /// </summary>
    public InvoiceSellerTransform501(ISerializationService serializer, UpdateDocBodyMode updateMode,
      IEdoSettingsService settings, IVariableResources varResources)
      : base(serializer, updateMode)
    {
      _settings = settings;
      _varResources = varResources;
    }
		#endregion

		#region  методы базовых классов
		protected override global::Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_01_04.Файл TransformBody(global::Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_01_04.Файл documentBody, IDocument document)
		{
			// Flags are tested on their own, and several steps can run in one call.
			if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
			{
				//Индификатор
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

			// Adds one empty signer entry only when there is none, for example after
			// UpdateConectionInfo has replaced Документ.
			if (documentBody.Документ.Подписант == null || !documentBody.Документ.Подписант.Any())
			{
				documentBody.Документ.Подписант = new[] { new ФайлДокументПодписант() };
			}

			return documentBody;
		}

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
    
		private void UpdateSpecopInfo(global::Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_01_04.Файл documentBody, IDocument document)
		{
			// Keeps the other СвУчДокОбор fields and replaces only the operator block with the
			// configured values.
			documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
			documentBody.СвУчДокОбор.СвОЭДОтпр = new ФайлСвУчДокОборСвОЭДОтпр
			{
				ИдЭДО = _settings.SpecopIdentifier,
				НаимОрг = _settings.SpecopName,
				ИННЮЛ = _settings.SpecopInn
			};
		}

    private void UpdateContractingPartyInfo(global::Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_01_04.Файл documentBody, IDocument document)
		{

			// Частично перенесена информация покупателя из формы визуализации 
			documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
			documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier; //Идентификат получателя
			var address = document.AssociateContractingParty.JuridicalAddress;  //Адресс
      object addressItem = null;
			// With no address, or with an address type that is neither Foreign nor Russian, the
			// buyer's Адрес element is still written, but with an empty Item.
			if (address != null)

			{
				// Foreign addresses become a country code plus free text. Russian addresses are
				// mapped field by field.
				switch (address.AddressType)
				{
					case AddressType.Foreign:
						addressItem = new АдрИнфТип
						{								
							КодСтр = address.Country,
							АдрТекст = address.ForeignAddress
            };
						break;
					case AddressType.Russian:
						addressItem = new АдрРФТип
						{
							Город = address.City,
							Дом = address.Home,
							Индекс = address.Index,
							Кварт = address.Apartment != null ? address.Apartment.ToString() : null,
							КодРегион = address.Region,
							Корпус = address.Housing != null ? address.Housing.ToString() : null,
							НаселПункт = address.InhabitedLocality,
							Район = address.Area,
							Улица = address.Street,
						};
						break;
				}

			}

			var legalInfo = document.AssociateContractingParty.LegalInfo; //Участник ( идентификация, ФИО)  
      object employComposition = null;
      // A party type other than Individual or Legal leaves employComposition null, so the buyer's
      // ИдСв.Item is written empty.
      switch (legalInfo.PartyLawType)
			{
				case LawType.Individual:
					employComposition = new СвИПТип
					{
						ИННФЛ = legalInfo.Inn,
						ФИО = new ФИОТип
						{
							Имя = legalInfo.FirstName,
							Отчество = legalInfo.MiddleName,
							Фамилия = legalInfo.LastName
						}
					};
					break;
				case LawType.Legal:
					employComposition = new УчастникТипИдСвСвОрг
					{
						Item = new УчастникТипИдСвСвОргСвЮЛ
						{
							НаимОрг = legalInfo.OrganizationName,
							КПП = legalInfo.Kpp,
							ИННЮЛ = legalInfo.Inn
						}
					};
						break;
			}

			// Only the first phone number is used. With no numbers the phone is an empty string.
			var phoneNumber = document.AssociateContractingParty.PhoneNumbers.FirstOrDefault();//Телефон.
			var requisitesCompany = document.AssociateContractingParty.LegalInfo.Requisites;//Банковские реквизиты

			//дополнение информации покупателя
			documentBody.Документ.СвДокПТПрКроме = documentBody.Документ.СвДокПТПрКроме ?? new ФайлДокументСвДокПТПрКроме();
			// These null-coalescing steps keep the nodes the connection step built, so Продавец
			// set earlier in the same call is not lost.
			documentBody.Документ.СвДокПТПрКроме.СвДокПТПр = documentBody.Документ.СвДокПТПрКроме.СвДокПТПр ?? new ФайлДокументСвДокПТПрКромеСвДокПТПр();
			documentBody.Документ.СвДокПТПрКроме.СвДокПТПр.СодФХЖ1 = documentBody.Документ.СвДокПТПрКроме.СвДокПТПр.СодФХЖ1 ?? new ФайлДокументСвДокПТПрКромеСвДокПТПрСодФХЖ1();
			// Покупатель is replaced entirely on each call, and any earlier buyer data is dropped.
			documentBody.Документ.СвДокПТПрКроме.СвДокПТПр.СодФХЖ1.Покупатель = new УчастникТип
			{
				Адрес = new АдресТип
				{
					Item = addressItem //Данные из адресса контрагента
				},
				Контакт = new КонтактТип { Тлф = phoneNumber == null ? "" : phoneNumber.PhoneNumber },//Данные из телефона контрагента
				ИдСв = new УчастникТипИдСв
				{
          Item = employComposition
				}
			};

      // The bank block is written only when the party has requisites. Each missing field becomes
      // an empty string.
      if (requisitesCompany != null)
      {
        documentBody.Документ.СвДокПТПрКроме.СвДокПТПр.СодФХЖ1.Покупатель.БанкРекв = new УчастникТипБанкРекв
        {
          НомерСчета = requisitesCompany.Account != null ? requisitesCompany.Account : "",
          СвБанк = new УчастникТипБанкРеквСвБанк
          {
            НаимБанк = requisitesCompany.BankName != null ? requisitesCompany.BankName : "",
            БИК = requisitesCompany.BIK != null ? requisitesCompany.BIK : "",
            КорСчет = requisitesCompany.KorrAccount != null ? requisitesCompany.KorrAccount : "",
          }
        };
      }
		}


		/// <summary>
		/// Обновление информации об организаци (для ТОРГ-12 др. док.) или ИП.
		/// </summary>
		private void UpdateConectionInfo(global::Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_01_04.Файл documentBody, IDocument document)
		{
			var address = document.Connection.Address; //Адресс
			object addressItem = null;
			if (address != null)
			{
				// The connection's address is always mapped as a Russian address, unlike the
				// buyer's, which can also be foreign.
				addressItem = new АдрРФТип
				{
					Город = address.City,
					Дом = address.House,
					Индекс = address.Postcode,
					Кварт = address.Office,
					КодРегион = address.RegionCode,
					Корпус = address.Housing,
					НаселПункт = address.Locality,
					Район = address.Region,
					Улица = address.Street
				};
			}

      object employeeComposition = null; //Участник(идентификация, ФИО)  
      // Both individual-entrepreneur types give a СвИПТип with full name and personal INN. An
      // organization gives the legal-entity block. Any other type leaves the participant id empty.
      switch (document.Connection.Company.TaxpayerType)
			{
				case TaxpayerTypeEnum.IndividualWithoutWorkers:
				case TaxpayerTypeEnum.IndividualWithWorkers:
					employeeComposition = new СвИПТип
					{
						ФИО = new ФИОТип
						{
							Имя = document.Connection.Company.FirstName,
							Фамилия = document.Connection.Company.LastName,
							Отчество = document.Connection.Company.MiddleName
						},
            ИННФЛ = document.Connection.Company.InnString
          };
					break;
				case TaxpayerTypeEnum.Organization:
          employeeComposition = new УчастникТипИдСвСвОрг
					{
						Item = new УчастникТипИдСвСвОргСвЮЛ
						{
							НаимОрг = document.Connection.Company.CompanyFullName,
              КПП = ConnectionHelper.GetKppWithCheck(document.Connection),
							ИННЮЛ = document.Connection.Company.InnString
            }
          };
					break;
			}
			

			// Replaces the whole Документ, dropping any buyer, signers or other content set before
			// this step.
			documentBody.Документ = new ФайлДокумент
			{
				СвДокПТПрКроме = new ФайлДокументСвДокПТПрКроме
				{
					СвДокПТПр = new ФайлДокументСвДокПТПрКромеСвДокПТПр
					{
						СодФХЖ1 = new ФайлДокументСвДокПТПрКромеСвДокПТПрСодФХЖ1
						{
							Продавец = new УчастникТип
							{
								Адрес = new АдресТип
								{
									Item = addressItem //Данные из адресса
								},
								ИдСв = new УчастникТипИдСв
								{
									Item = employeeComposition
								},
								Контакт = new КонтактТип { Тлф = document.Connection.Company.PhoneNumber },
								ОКПО = _formParamsCatalog != null
									? _formParamsCatalog.GetParameter(FormParams.OrgCodes.OKPO).With(p => p.ToString())
									: string.Empty
							}
						}
					}
				}
			};
			
			// Only the first bank requisites entry of the company is used. With none, no bank
			// block is written.
			var requisitesCompany = document.Connection.Company.BankRequisites.FirstOrDefault();

			if (requisitesCompany != null)
			{
				documentBody.Документ.СвДокПТПрКроме.СвДокПТПр.СодФХЖ1.Продавец.БанкРекв = new УчастникТипБанкРекв
				{
					НомерСчета = requisitesCompany.Account != null ? requisitesCompany.Account : "",
					СвБанк = new УчастникТипБанкРеквСвБанк
					{
						НаимБанк = requisitesCompany.BankName != null ? requisitesCompany.BankName : "",
						БИК = requisitesCompany.BIK != null ? requisitesCompany.BIK : "",
						КорСчет = requisitesCompany.KorrAccount != null ? requisitesCompany.KorrAccount : "",
					}
				};
			}

			documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
			// The sender id is the connection's abonent identifier.
			documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
		}

		/// <summary>
		/// Always 5.01, the version of this body type.
		/// </summary>
		protected override decimal? GetVersion(global::Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_01_04.Файл documentBody)
		{
			return 5.01m;
		}
		#endregion

	}
}
