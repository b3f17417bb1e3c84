/*
 * Fills the seller side of a DP_TOVTORGPR document body (reported as version 5.02) from the
 * current document, its connection, its contracting party and the EDO settings. The base class
 * supplies the serializer and an UpdateDocBodyMode flag set. TransformBody checks each flag and
 * calls the matching private updater, so only the selected sections are rewritten. The connection
 * updater replaces the whole Документ element, so it runs before the contracting-party updater,
 * which then adds the buyer into that new element. СвУчДокОбор is shared: each updater reuses an
 * existing instance and sets only its own fields.
 */
namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    using System;
    using System.IO;
    using System.Linq;
    using global::Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_02_01;
    using DP_TOVTORGPR_1_992_01_05_02_01 = global::Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_02_01;
    using Enums;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Edo.DAL.Entities;
    using LANBEREL.Edo.DAL.Enums;
    using LANBEREL.Edo.LogicLayer.Services;
    using LANBEREL.Repository;
    using System.Xml;
    using System.Xml.Linq;
    using LANBEREL.Edo.LogicLayer.Utility;
    using LANBEREL.FormInfrastructure.FormParams;
    using LANBEREL.Utility.Collections;
    using LANBEREL.Edo.Repository.Services;

    public class InvoiceSellerTransform : AbstractBodyTransform<DP_TOVTORGPR_1_992_01_05_02_01.Файл>
    {
        private IEdoSettingsService _settings;
        private IVariableResources _varResources;
        /// <summary>
        /// May be null. It is only read in UpdateConectionInfo, where null gives an empty ОКПО
        /// instead of a catalog lookup.
        /// </summary>
        private IParamsCatalog<object> _formParamsCatalog;

        public InvoiceSellerTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources, IParamsCatalog<object> formParamsCatalog)
            :base(serializer, updateMode)
		{
            _settings = settings;
            _varResources = varResources;
            _formParamsCatalog = formParamsCatalog;
        }

        /// <summary>
        /// Same as the full constructor except that no parameters catalog is stored.
        /// </summary>
        public InvoiceSellerTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources)
            : base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
        }

        /// <summary>
        /// Applies the enabled updates in a fixed order and then makes sure there is at least one
        /// signer entry. If the contracting-party step ran before ConectionInfoUpdate, its buyer
        /// would be thrown away when the new Документ is built. The method returns the same
        /// instance it was given, changed in place.
        /// </summary>
        protected override DP_TOVTORGPR_1_992_01_05_02_01.Файл TransformBody(DP_TOVTORGPR_1_992_01_05_02_01.Файл documentBody, IDocument document)
        {
            #region Обновление отдельных свойств документа

            // The file identifier is the document name without its extension. For example,
            // "abc.xml" becomes "abc"; Path.GetFileNameWithoutExtension strips only the last
            // extension, so "a.b.xml" becomes "a.b".
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);

            if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate))
                UpdateConectionInfo(documentBody, document);

            if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate))
                UpdateContractingPartyInfo(documentBody, document);

            if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate))
                UpdateSpecopInfo(documentBody, document);

            // ВерсПрог is built from the "{0} {1}" template: the tax-system value and the product
            // version, separated by one space.
            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
                documentBody.ВерсПрог = "{0} {1}".SetParams(_varResources.XTaxSystem.ToString(), _varResources.ProductVersion.ToString());

            #endregion

            // This runs after the updaters because a connection update leaves Подписант null on
            // the new Документ; a null or empty signer array is replaced with one default signer.
            // Документ must be non-null here, so if no connection update ran, the incoming body
            // must already contain it.
            if (documentBody.Документ.Подписант == null || !documentBody.Документ.Подписант.Any())
            {
                documentBody.Документ.Подписант = new ФайлДокументПодписант[] { new ФайлДокументПодписант() };
            }

            return documentBody;
        }

        /// <summary>
        /// Rewinds the stream to position 0 before loading it into an XDocument and again
        /// afterwards, so the caller can read the same stream once more. XmlReader.Create with
        /// default settings does not close its input, so disposing the reader leaves the stream
        /// open.
        /// </summary>
        private XDocument GetXml(Stream docStream)
        {
            docStream.Position = 0;
            using (XmlReader reader = XmlReader.Create(docStream))
            {
                var xdoc = XDocument.Load(reader);
                docStream.Position = 0;
                return xdoc;
            }
        }

        /// <summary>
        /// Replaces any previous СвОЭДОтпр with the operator identifier, name and INN from
        /// settings, while keeping the other fields of СвУчДокОбор.
        /// </summary>
        private void UpdateSpecopInfo(DP_TOVTORGPR_1_992_01_05_02_01.Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.СвОЭДОтпр = new ФайлСвУчДокОборСвОЭДОтпр()
            {
                ИдЭДО = _settings.SpecopIdentifier,
                НаимОрг = _settings.SpecopName,
                ИННЮЛ = _settings.SpecopInn
            };
        }


        /// <summary>
        /// Writes the recipient identifier and rebuilds the buyer (Покупатель) from the associated
        /// contracting party: address, first phone number, identity and bank details. Parent
        /// elements on the path to СодФХЖ1 are kept if they exist, and only missing ones are
        /// created, so this works whether or not a connection update ran first.
        /// AssociateContractingParty and its LegalInfo are dereferenced without checks and must be
        /// non-null.
        /// </summary>
        private void UpdateContractingPartyInfo(DP_TOVTORGPR_1_992_01_05_02_01.Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;

            IAddress address = document.AssociateContractingParty.JuridicalAddress;
            object адрТипITem = null;

            // A missing juridical address leaves the address item null. An AddressType other than
            // Russian or Foreign does the same.
            if (address != null)
            {
                switch (address.AddressType)
                {
                    case AddressType.Russian:
                        адрТипITem = new DP_TOVTORGPR_1_992_01_05_02_01.АдрРФТип
                        {
                            Город = address.City,
                            Дом = address.Home,
                            Индекс = address.Index,
                            Кварт = address.Apartment == null ? null : address.Apartment.ToString(),
                            КодРегион = address.Region,
                            Корпус = address.Housing == null ? null : address.Housing.ToString(),
                            НаселПункт = address.InhabitedLocality,
                            Район = address.Area,
                            Улица = address.Street
                        };
                        break;

                    case AddressType.Foreign:
                        адрТипITem = new DP_TOVTORGPR_1_992_01_05_02_01.АдрИнфТип
                        {
                            КодСтр = address.Country,
                            АдрТекст = address.ForeignAddress
                        };
                        break;
                }
            }

            ILegalInfo legalInfo = document.AssociateContractingParty.LegalInfo;
            object СвИПTypeItem = null;

            // Individuals map to СвИПТип with INN and full name, and legal entities map to the
            // organisation variant with name, KPP and INN. Any other law type leaves the identity
            // item null.
            switch (legalInfo.PartyLawType)
            {
                case LawType.Individual:
                    СвИПTypeItem = new DP_TOVTORGPR_1_992_01_05_02_01.СвИПТип
                    {
                        ИННФЛ = legalInfo.Inn,
                        ФИО = new DP_TOVTORGPR_1_992_01_05_02_01.ФИОТип
                        {
                            Имя = legalInfo.FirstName,
                            Отчество = legalInfo.MiddleName,
                            Фамилия = legalInfo.LastName
                        }
                    };
                    break;

                case LawType.Legal:
                    СвИПTypeItem = new DP_TOVTORGPR_1_992_01_05_02_01.УчастникТипИдСвСвОрг
                    {
                        Item = new DP_TOVTORGPR_1_992_01_05_02_01.УчастникТипИдСвСвОргСвЮЛ
                        {
                            НаимОрг = legalInfo.OrganizationName,
                            КПП = legalInfo.Kpp,
                            ИННЮЛ = legalInfo.Inn
                        }
                    };
                    break;
            }

            // Only the first phone number is used. With none, Тлф becomes an empty string below.
            IPhoneNumberWithNote phoneNumbers = document.AssociateContractingParty.PhoneNumbers.FirstOrDefault();
            IRequisites requisites = document.AssociateContractingParty.LegalInfo.Requisites;

            if(documentBody.Документ.СвДокПТПрКроме == null)
				    documentBody.Документ.СвДокПТПрКроме = new ФайлДокументСвДокПТПрКроме();
            if (documentBody.Документ.СвДокПТПрКроме.СвДокПТПр == null)
				    documentBody.Документ.СвДокПТПрКроме.СвДокПТПр = new ФайлДокументСвДокПТПрКромеСвДокПТПр();
            if (documentBody.Документ.СвДокПТПрКроме.СвДокПТПр.СодФХЖ1 == null)
				    documentBody.Документ.СвДокПТПрКроме.СвДокПТПр.СодФХЖ1 = new ФайлДокументСвДокПТПрКромеСвДокПТПрСодФХЖ1();

            // The buyer is replaced as a whole, so earlier buyer data, including bank details, is
            // dropped; БанкРекв comes back only if requisites exist.
            documentBody.Документ.СвДокПТПрКроме.СвДокПТПр.СодФХЖ1.Покупатель = new УчастникТип
				    {
					    Адрес = new АдресТип
						    {
							    Item = адрТипITem
						    },
					    Контакт = new DP_TOVTORGPR_1_992_01_05_02_01.КонтактТип
						    {
							    Тлф = (phoneNumbers == null ? "" : phoneNumbers.PhoneNumber)
						    },
					    ИдСв = new УчастникТипИдСв
						    {
							    Item = СвИПTypeItem
						    }
				    };

            // Bank details are attached only when requisites exist, and each missing field is
            // written as an empty string. For example, a null BIK gives БИК = "".
            if (requisites != null)
            {
                documentBody.Документ.СвДокПТПрКроме.СвДокПТПр.СодФХЖ1.Покупатель.БанкРекв = new УчастникТипБанкРекв
                    {
                        НомерСчета = requisites.Account != null ? requisites.Account : "",
                        СвБанк = new УчастникТипБанкРеквСвБанк
                        {
                            НаимБанк = requisites.BankName != null ? requisites.BankName : "",
                            БИК = requisites.BIK != null ? requisites.BIK : "",
                            КорСчет = requisites.KorrAccount != null ? requisites.KorrAccount : ""
                        }
                    };
            }
        }

        /// <summary>
        /// Builds a new Документ that holds only the seller (Продавец), taken from the connection's
        /// company, and sets the sender identifier. Because Документ is replaced, everything it
        /// held before is discarded, including signers and any buyer.
        /// </summary>
        private void UpdateConectionInfo(DP_TOVTORGPR_1_992_01_05_02_01.Файл documentBody, IDocument document)
        {
            var address = document.Connection.Address;
            object адрТипITem = null;

            // The connection address is always mapped to the Russian address type. Without an
            // address, the item stays null.
            if (address != null)
            {
                адрТипITem = new DP_TOVTORGPR_1_992_01_05_02_01.АдрРФТип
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

            object participantTypeИдСвItem = null;
            // Both individual taxpayer types produce СвИПТип with full name and INN. Organization
            // produces the organisation variant, whose KPP comes from GetKppWithCheck. Any other
            // value leaves the identity item null.
            switch (document.Connection.Company.TaxpayerType)
            {
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithoutWorkers:
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithWorkers:
                    participantTypeИдСвItem = new DP_TOVTORGPR_1_992_01_05_02_01.СвИПТип
                    {
                        ФИО = new DP_TOVTORGPR_1_992_01_05_02_01.ФИОТип
                        {
                            Имя = (document.Connection.Company.FirstName),
                            Фамилия = (document.Connection.Company.LastName),
                            Отчество = (document.Connection.Company.MiddleName)
                        },
                        ИННФЛ = (document.Connection.Company.InnString)
                    };
                    break;

                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.Organization:
                    participantTypeИдСвItem = new DP_TOVTORGPR_1_992_01_05_02_01.УчастникТипИдСвСвОрг
                    {
                        Item = new DP_TOVTORGPR_1_992_01_05_02_01.УчастникТипИдСвСвОргСвЮЛ
                        {
                            НаимОрг = (document.Connection.Company.CompanyFullName),
                            КПП = (document.Connection.GetKppWithCheck()),
                            ИННЮЛ = (document.Connection.Company.InnString)
                        }
                    };
                    break;

                default:
                    break;
            }

            // ОКПО is read from the form parameters catalog when one was supplied; otherwise it is
            // set to String.Empty.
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
                                    Item = адрТипITem
                                },
                                ИдСв = new УчастникТипИдСв
                                {
                                    Item = participantTypeИдСвItem
                                },
                                Контакт = new DP_TOVTORGPR_1_992_01_05_02_01.КонтактТип
                                {
                                    Тлф = document.Connection.Company.PhoneNumber
                                },
                                ОКПО = _formParamsCatalog == null ? String.Empty : _formParamsCatalog.GetParameter(FormParams.OrgCodes.OKPO).With(p => p.ToString())
                            }
                        }
                    }
                }
            };

            // Only the first bank requisites entry is used. With none, no БанкРекв is written;
            // null fields become empty strings, as for the buyer.
            LANBEREL.Infrastructure.DAL.Entities.IBankRequisites requisitis = document.Connection.Company.BankRequisites.FirstOrDefault();

            if (requisitis != null)
            {
                documentBody.Документ.СвДокПТПрКроме.СвДокПТПр.СодФХЖ1.Продавец.БанкРекв = new DP_TOVTORGPR_1_992_01_05_02_01.УчастникТипБанкРекв
                {
                    НомерСчета = requisitis.Account != null ? requisitis.Account : "",
                    СвБанк = new УчастникТипБанкРеквСвБанк
                    {
                        НаимБанк = requisitis.BankName != null ? requisitis.BankName : "",
                        БИК = requisitis.BIK != null ? requisitis.BIK : "",
                        КорСчет = requisitis.KorrAccount != null ? requisitis.KorrAccount : ""
                    }
                };
            }

            // Reuses an existing СвУчДокОбор so that ИдПол or СвОЭДОтпр set by the other steps
            // survive. Only ИдОтпр is written here.
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
        }

        /// <summary>
        /// The version is fixed at 5.02 whatever the body contains.
        /// </summary>
        protected override decimal? GetVersion(DP_TOVTORGPR_1_992_01_05_02_01.Файл documentBody)
        {
            return 5.02m;
        }
    }
}
