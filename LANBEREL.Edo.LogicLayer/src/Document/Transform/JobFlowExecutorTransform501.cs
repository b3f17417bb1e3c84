/*
 * Populates a Файл body whose format version is reported as 5.01, using data held on the
 * application's document record. TransformBody checks the update-mode flags and runs, in fixed
 * order, steps for the file identifier, the executor and sender, the customer and recipient, the
 * operator block and the program version. Because the executor step assigns a new Документ, it
 * must precede the customer step, which writes into the Документ it finds. The method ends by
 * making sure the body carries at least one signer.
 */
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Format;
using Edo.Repository.Xml.Format.DP_REZRUISP_1_990_01_05_01_02;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;

using LANBEREL.Utility.Extensions.EnumExtensions;
using AddressType = LANBEREL.Edo.DAL.Enums.AddressType;
namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    /// <summary>
    /// Transform for the Файл root type. The base class keeps the serializer and the update-mode
    /// flags, and this class provides the body edits and the version number.
    /// </summary>
    public class JobFlowExecutorTransform501 : AbstractBodyTransform<Файл>
    {
        #region Конструкторы

        /// <summary>
        /// Full constructor. The catalog given here is where the executor's ОКПО code is read from.
        /// </summary>
        public JobFlowExecutorTransform501(ISerializationService serializer, UpdateDocBodyMode updateMode, 
                                                 IEdoSettingsService settings, IVariableResources varResources, IParamsCatalog<object> formParamsCatalog)
            : base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
            _formParamsCatalog = formParamsCatalog;
        }

        /// <summary>
        /// Constructor without a catalog. _formParamsCatalog remains null, and the executor's ОКПО
        /// is then written as an empty string.
        /// </summary>
        public JobFlowExecutorTransform501(ISerializationService serializer, UpdateDocBodyMode updateMode,
                                                 IEdoSettingsService settings, IVariableResources varResources)
            : base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
        }

        #endregion

      

        #region Protected methods

        /// <summary>
        /// Modifies documentBody in place according to the flags in _updateMode and returns the
        /// same object. Parts whose flag is not set stay as they arrived.
        /// </summary>
        protected override Файл TransformBody(Файл documentBody, IDocument document)
        {
            // Uses the document's file name without directory or extension. For example,
            // "in/REZ_1.xml" becomes "REZ_1".
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);

            // Order matters here. UpdateConectionInfo builds a new Документ, so running it after
            // the counterparty step would drop the Заказчик that step wrote.
            if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate))
                UpdateConectionInfo(documentBody, document);

            // Adds Заказчик to the current Документ, leaving an Исполнитель set by the previous
            // step in place.
            if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate))
                UpdateContractingPartyInfo(documentBody, document);

            if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate))
                UpdateSpecopInfo(documentBody, document);

            // ВерсПрог is the XTaxSystem value followed by a space and ProductVersion, filled into
            // the "{0} {1}" pattern.
            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
                documentBody.ВерсПрог = "{0} {1}".SetParams(_varResources.XTaxSystem.ToString(), _varResources.ProductVersion.ToString());

            // Comes last so it sees Документ as the update steps left it, including a freshly
            // built one. A null or empty signer list is replaced by one blank signer. Документ has
            // to be non-null at this point.
            if (documentBody.Документ.Подписант == null || !documentBody.Документ.Подписант.Any())
                documentBody.Документ.Подписант = new[] {new ФайлДокументПодписант()};
            
            return documentBody;
        }

        /// <summary>
        /// Sets the stream position to zero, loads the XML into an XDocument and resets the
        /// position to zero again, so the caller can reread the stream. This requires a seekable
        /// stream. With default reader settings, disposing the XmlReader leaves the stream open.
        /// </summary>
        private XDocument GetXml(Stream docStream)
        {
            docStream.Position = 0;

            using (XmlReader reader = XmlReader.Create(docStream))
            {
                XDocument document = XDocument.Load(reader);
                docStream.Position = 0;

                return document;
            }
        }

        /// <summary>
        /// Ensures the participants block exists, then replaces only its operator entry with the
        /// identifier, name and INN from _settings. Other members of that block are untouched.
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


        /// <summary>
        /// Fills the customer (Заказчик) from document.AssociateContractingParty and stores that
        /// party's abonent identifier as ИдПол. The party, its LegalInfo and its PhoneNumbers
        /// collection must be non-null, while JuridicalAddress and Requisites may be null.
        /// </summary>
        private void UpdateContractingPartyInfo(Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;


            #region Адрес
            LANBEREL.Edo.DAL.Entities.IAddress address = document.AssociateContractingParty.JuridicalAddress;
            // Remains null when there is no address or its type is neither Russian nor Foreign.
            // Адрес is still created, with a null Item.
            object addressItem = null;
            if (address != null)
            {
                switch (address.AddressType)
                {
                    case AddressType.Russian:
                        // ?.ToString() on Apartment and Housing keeps a missing value null instead
                        // of producing text.
                        addressItem = new АдрРФТип
                        {
                            Город = address.City,
                            Дом = address.Home,
                            Индекс = address.Index,
                            Кварт = address.Apartment?.ToString(),
                            КодРегион = address.Region,
                            Корпус = address.Housing?.ToString(),
                            НаселПункт = address.InhabitedLocality,
                            Район = address.Area,
                            Улица = address.Street
                        };
                        break;
                    case AddressType.Foreign:
                        addressItem = new АдрИнфТип
                        {
                            КодСтр = address.Country,
                            АдрТекст = address.ForeignAddress
                        };
                        break;
                }
            }
            #endregion

            #region Сведения об участнике - Индивидуальный предприниматель или Юридическое лицо
            ILegalInfo legalInfo = document.AssociateContractingParty.LegalInfo;
            object legalInfoItem = null;
            // Individual yields the entrepreneur block with INN and name parts. Legal yields the
            // organization block with name, KPP and INN. Other law types give a null item.
            switch (legalInfo.PartyLawType)
            {
                case LawType.Individual:
                    legalInfoItem = new СвИПТип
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
                    legalInfoItem = new УчастникТипИдСвСвОрг
                    {
                        Item = new УчастникТипИдСвСвОргСвЮЛ()
                        {
                            НаимОрг = legalInfo.OrganizationName,
                            КПП = legalInfo.Kpp,
                            ИННЮЛ = legalInfo.Inn
                        }
                    };
                    break;
            }
            #endregion

            // Takes just the first phone number. An empty collection gives Тлф = "".
            var контактТел = document.AssociateContractingParty.PhoneNumbers.FirstOrDefault();

            #region Реквизиты counterparty
            IRequisites requisites = document.AssociateContractingParty.LegalInfo.Requisites;
            #endregion


            // Existing СвДокПРУ and СодФХЖ1 are reused, so an Исполнитель already there is kept.
            // Заказчик is always overwritten.
            documentBody.Документ.СвДокПРУ = documentBody.Документ.СвДокПРУ ?? new ФайлДокументСвДокПРУ();
            documentBody.Документ.СвДокПРУ.СодФХЖ1 = documentBody.Документ.СвДокПРУ.СодФХЖ1 ?? new ФайлДокументСвДокПРУСодФХЖ1();
            documentBody.Документ.СвДокПРУ.СодФХЖ1.Заказчик = new УчастникТип
            {
                Адрес = new АдресТип {Item = addressItem},
                Контакт = new КонтактТип() { Тлф = контактТел == null ? "" : контактТел.PhoneNumber },
                ИдСв = new УчастникТипИдСв
                {
                    Item = legalInfoItem
                }
            };
            // Bank details are written only when requisites exist. Null fields become empty
            // strings; for example, a null Account gives НомерСчета = "".
            if (requisites != null)
            {
                documentBody.Документ.СвДокПРУ.СодФХЖ1.Заказчик.БанкРекв = new УчастникТипБанкРекв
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
        /// Fills the executor (Исполнитель) from document.Connection and its Company and stores the
        /// connection's abonent identifier as the sender ИдОтпр. Connection, Company and
        /// BankRequisites must be non-null.
        /// </summary>
        private void UpdateConectionInfo(Файл documentBody, IDocument document)
        {
            #region Адрес
            var addr = document.Connection.Address;

            object addressItem = null;
            // Always emitted as a Russian address. Office goes to Кварт, Region to Район and
            // RegionCode to КодРегион.
            if (addr != null)
            {
                addressItem = new АдрРФТип
                {
                    Город = addr.City,
                    Дом = addr.House,
                    Индекс = addr.Postcode,
                    Кварт = addr.Office,
                    КодРегион = addr.RegionCode,
                    Корпус = addr.Housing,
                    НаселПункт = addr.Locality,
                    Район = addr.Region,
                    Улица = addr.Street
                };
            }
            #endregion

            #region Сведения об участнике - Индивидуальный предприниматель или Юридическое лицо
            object identityItem = null;
            // Both individual taxpayer types map to the entrepreneur block. Organization maps to
            // the organization block, with KPP from GetKppWithCheck. Other values leave
            // identityItem null.
            switch (document.Connection.Company.TaxpayerType)
            {
                case TaxpayerTypeEnum.IndividualWithoutWorkers:
                case TaxpayerTypeEnum.IndividualWithWorkers:
                    identityItem = new СвИПТип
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
                    identityItem = new УчастникТипИдСвСвОрг
                    {
                        Item = new УчастникТипИдСвСвОргСвЮЛ
                        {
                            НаимОрг = document.Connection.Company.CompanyFullName,
                            КПП = document.Connection.GetKppWithCheck(),
                            ИННЮЛ = document.Connection.Company.InnString
                        }
                    };
                    break;
            }
            #endregion

            // Assigns a completely new Документ, so any earlier signers, customer or other
            // document content is discarded. ОКПО is the catalog's OKPO parameter as text when a
            // catalog exists, and an empty string when it does not.
            documentBody.Документ = new ФайлДокумент
            {
                СвДокПРУ = new ФайлДокументСвДокПРУ()
                {   
                    СодФХЖ1 = new ФайлДокументСвДокПРУСодФХЖ1()
                        {
                            Исполнитель = new УчастникТип
                            {
                                Адрес = new АдресТип {Item = addressItem},
                                ИдСв = new УчастникТипИдСв {Item = identityItem},
                                Контакт = new КонтактТип {Тлф = document.Connection.Company.PhoneNumber},
                                ОКПО = _formParamsCatalog != null ? _formParamsCatalog.GetParameter(FormParams.OrgCodes.OKPO).With(_=>_.ToString()) : string.Empty
                            }
                        }
                },
                
            };

            

            // Uses only the first bank entry. Without one, БанкРекв stays unset, and null fields
            // of the entry are written as empty strings.
            var bankRequisites = document.Connection.Company.BankRequisites.FirstOrDefault();
            if (bankRequisites != null)
            {
                documentBody.Документ.СвДокПРУ.СодФХЖ1.Исполнитель.БанкРекв = new УчастникТипБанкРекв
                {
                    НомерСчета = (bankRequisites.Account) != null ? bankRequisites.Account : "",
                    СвБанк = new УчастникТипБанкРеквСвБанк
                    {
                        НаимБанк = (bankRequisites.BankName) != null ? bankRequisites.BankName : "",
                        БИК = (bankRequisites.BIK) != null ? bankRequisites.BIK : "",
                        КорСчет = (bankRequisites.KorrAccount) != null ? bankRequisites.KorrAccount : ""
                    }
                };
            }

            // Keeps an existing СвУчДокОбор instead of creating a new one, so values already
            // stored there remain.
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
        }

        /// <summary>
        /// Always reports version 5.01, independent of the body passed in.
        /// </summary>
        protected override decimal? GetVersion(Файл documentBody)
        {
            return 5.01m;
        }

        #endregion

        #region Поля

        /// <summary>
        /// Used only by UpdateSpecopInfo.
        /// </summary>
        private IEdoSettingsService _settings;
        /// <summary>
        /// Used only for the ВерсПрог text when DocumentInfoUpdate is set.
        /// </summary>
        private IVariableResources _varResources;
        /// <summary>
        /// Null after the four-argument constructor. The ОКПО assignment checks this before calling
        /// GetParameter.
        /// </summary>
        private IParamsCatalog<object> _formParamsCatalog;

        #endregion
    }
}
