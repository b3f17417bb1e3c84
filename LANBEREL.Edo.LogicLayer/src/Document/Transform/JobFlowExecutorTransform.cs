/*
 * Fills a typed body whose format version is reported as 5.02 (root type Файл) from the
 * application's document record. TransformBody reads the update-mode flags and runs up to five
 * steps in a fixed order. The steps set the file identifier, the executor (Исполнитель) and sender
 * data from the connection, the customer (Заказчик) and recipient data from the counterparty, the
 * operator block from settings, and the program version string. The executor step rebuilds
 * Документ from scratch, so it has to run before the customer step, which writes into whatever
 * Документ holds. A final guard leaves at least one signer entry in every returned body.
 */
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Format;
using Edo.Repository.Xml.Format.DP_REZRUISP_1_990_01_05_02_01;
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
    /// Transform bound to the Файл root type. The base class receives the serializer and the
    /// update-mode flags, and this class supplies the body edits and the fixed version number.
    /// </summary>
    public class JobFlowExecutorTransform : AbstractBodyTransform<Файл>
    {
        #region Конструкторы

        /// <summary>
        /// Full constructor. The parameter catalog passed here is the only source of the executor's
        /// ОКПО code.
        /// </summary>
        public JobFlowExecutorTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, 
                                                 IEdoSettingsService settings, IVariableResources varResources, IParamsCatalog<object> formParamsCatalog)
            : base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
            _formParamsCatalog = formParamsCatalog;
        }

        /// <summary>
        /// Constructor without a parameter catalog. _formParamsCatalog stays null, so
        /// UpdateConectionInfo writes an empty string into ОКПО instead of querying a catalog.
        /// </summary>
        public JobFlowExecutorTransform(ISerializationService serializer, UpdateDocBodyMode updateMode,
                                                 IEdoSettingsService settings, IVariableResources varResources)
            : base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
        }

        #endregion

      

        #region Protected methods

        /// <summary>
        /// Applies the steps selected by _updateMode to documentBody in place and returns that same
        /// instance. A step whose flag is absent leaves its part of the body as it came in.
        /// </summary>
        protected override Файл TransformBody(Файл documentBody, IDocument document)
        {
            // The identifier is the document's file name with the directory and extension
            // stripped. For example, a Name of "out/ON_X.xml" gives "ON_X".
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);

            // Must run before the counterparty step. UpdateConectionInfo assigns a brand-new
            // Документ, which would wipe out a Заказчик written earlier.
            if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate))
                UpdateConectionInfo(documentBody, document);

            // Writes Заказчик into the existing Документ. When both flags are on, the Исполнитель
            // set just above is kept.
            if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate))
                UpdateContractingPartyInfo(documentBody, document);

            if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate))
                UpdateSpecopInfo(documentBody, document);

            // The version text is the XTaxSystem value and ProductVersion placed into the "{0}
            // {1}" pattern, separated by one space.
            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
                documentBody.ВерсПрог = "{0} {1}".SetParams(_varResources.XTaxSystem.ToString(), _varResources.ProductVersion.ToString());

            // Checked after all updates because a replaced Документ carries whatever signer list
            // its new instance has. When that list is null or empty, a single blank signer is
            // added, so the body always holds at least one. Документ itself must be non-null here.
            if (documentBody.Документ.Подписант == null || !documentBody.Документ.Подписант.Any())
                documentBody.Документ.Подписант = new[] {new ФайлДокументПодписант()};
            
            return documentBody;
        }

        /// <summary>
        /// Rewinds the stream, parses it into an XDocument, then rewinds it again so the caller can
        /// read it once more from the start. The stream therefore has to support seeking. Disposing
        /// a reader built with default XmlReader settings does not close the stream.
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
        /// Creates the participants block if it is absent. Only its operator sub-block is
        /// overwritten, with the identifier, name and INN from _settings, and other members of
        /// СвУчДокОбор keep their values.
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
        /// Builds the customer (Заказчик) from document.AssociateContractingParty and records that
        /// party's abonent identifier as the recipient ИдПол. AssociateContractingParty, its
        /// LegalInfo and its PhoneNumbers must be non-null. JuridicalAddress and Requisites may be
        /// null.
        /// </summary>
        private void UpdateContractingPartyInfo(Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;


            #region Адрес
            LANBEREL.Edo.DAL.Entities.IAddress address = document.AssociateContractingParty.JuridicalAddress;
            // Stays null when the address is missing or its type is neither Russian nor Foreign.
            // The Адрес wrapper is still created below, just with an empty Item.
            object addressItem = null;
            if (address != null)
            {
                switch (address.AddressType)
                {
                    case AddressType.Russian:
                        // Apartment and Housing are turned into text with ?.ToString(), so a
                        // missing value stays null rather than becoming an empty string.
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
            // Individual maps to the entrepreneur block with INN and full name. Legal maps to the
            // organization block with name, KPP and INN. Any other law type leaves legalInfoItem
            // null.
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

            // Only the first phone number is used. If there are no numbers, Тлф becomes an empty
            // string.
            var контактТел = document.AssociateContractingParty.PhoneNumbers.FirstOrDefault();

            #region Реквизиты counterparty
            IRequisites requisites = document.AssociateContractingParty.LegalInfo.Requisites;
            #endregion


            // СвДокПРУ and СодФХЖ1 are created only when missing, so an Исполнитель already
            // present survives, while Заказчик is replaced outright.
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
            // Bank details are attached only when the counterparty has requisites. Each null field
            // is written as an empty string; for example, a null BIK gives БИК = "".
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
        /// Builds the executor (Исполнитель) from document.Connection and its Company, then records
        /// the connection's abonent identifier as the sender ИдОтпр. Connection, Company and
        /// BankRequisites must be non-null.
        /// </summary>
        private void UpdateConectionInfo(Файл documentBody, IDocument document)
        {
            #region Адрес
            var addr = document.Connection.Address;

            object addressItem = null;
            // The connection address is always written as a Russian address. Office fills Кварт,
            // Region fills Район and RegionCode fills КодРегион.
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
            // Both individual taxpayer kinds produce the entrepreneur block. Organization produces
            // the organization block, whose KPP comes from GetKppWithCheck. Any other type leaves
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

            // Replaces the whole Документ, discarding any signers, customer or other content the
            // body had. TransformBody adds a signer back afterwards. ОКПО comes from the catalog's
            // OKPO parameter, converted to text, when a catalog was supplied, and is an empty
            // string otherwise.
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

            

            // Only the first bank entry is used. With no entries БанкРекв is left unset, and null
            // fields of the chosen entry become empty strings.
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

            // An existing СвУчДокОбор is reused rather than replaced, so data already in that
            // block is not lost.
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
        }

        /// <summary>
        /// Reports a fixed format version of 5.02, whatever the body contains.
        /// </summary>
        protected override decimal? GetVersion(Файл documentBody)
        {
            return 5.02m;
        }

        #endregion

        #region Поля

        /// <summary>
        /// Read only by UpdateSpecopInfo.
        /// </summary>
        private IEdoSettingsService _settings;
        /// <summary>
        /// Read only when DocumentInfoUpdate is set, to build ВерсПрог.
        /// </summary>
        private IVariableResources _varResources;
        /// <summary>
        /// Null when the four-argument constructor was used. UpdateConectionInfo checks for that
        /// before asking for ОКПО.
        /// </summary>
        private IParamsCatalog<object> _formParamsCatalog;

        #endregion
    }
}
