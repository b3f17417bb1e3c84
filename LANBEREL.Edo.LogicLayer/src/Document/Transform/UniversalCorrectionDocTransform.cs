/*
 * Builds the party details of a correction document body of type Файл from the current connection
 * (СвПрод) and the associated contracting party (СвПокуп), with the sections to refresh chosen by
 * UpdateDocBodyMode flags. TransformBody runs the flag-driven steps in a fixed order.
 * UpdateConectionInfo first recreates Документ, UpdateContractingPartyInfo then adds СвПокуп to
 * it, UpdateSpecopInfo writes operator details from settings, and a signer entry is guaranteed
 * last. Address and identification blocks are Item values typed as object. Each holds whichever
 * concrete type its switch chose, or stays null when no case matches.
 */
using System;
using System.IO;
using System.Linq;

using Edo.Repository.Xml.Format.ON_KORSCHFDOPPR_1_996_01_05_02_01;

using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Extensions.StreamExtensions;
using LANBEREL.Utility.Extensions.StringExtensions;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    public class UniversalCorrectionDocTransform : AbstractBodyTransform<Файл>
    {
        private IEdoSettingsService _settings;
        private IVariableResources _varResources;

        /// <summary>
        /// Optional; set only by the second constructor and used only for ОКПО, which becomes an
        /// empty string when it is null.
        /// </summary>
        private IParamsCatalog<object> _formParamsCatalog;

        /// <summary>
        /// Leaves _formParamsCatalog null, so bodies built this way get an empty ОКПО.
        /// </summary>
        public UniversalCorrectionDocTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources)
            : base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
        }
        public UniversalCorrectionDocTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources,
            IParamsCatalog<object> formParamsCatalog)
         : base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;

            _formParamsCatalog = formParamsCatalog;

        }

        /// <summary>
        /// The body is changed in place and returned; each flag is tested on its own.
        /// </summary>
        protected override Файл TransformBody(Файл documentBody, IDocument document)
        {
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
            {
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);
            }

            // Must come before UpdateContractingPartyInfo because it replaces Документ wholesale;
            // in the reverse order the СвПокуп just written would be lost.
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
                // Joins the two resource values with one space, e.g. "X" and "1.0" give "X 1.0".
                documentBody.ВерсПрог = "{0} {1}".SetParams(_varResources.XTaxSystem.ToString(), _varResources.ProductVersion.ToString());
            }

            // Документ must be non-null here, from the incoming body or from UpdateConectionInfo;
            // a missing or empty signer list becomes one blank signer.
            if (documentBody.Документ.Подписант == null || !documentBody.Документ.Подписант.Any())
            {
                documentBody.Документ.Подписант = new[] { new ФайлДокументПодписант() };
            }

            return documentBody;
        }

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
        /// Sets ИдПол and rebuilds СвПокуп from scratch; СвКСчФ is created if absent, but Документ
        /// itself must already exist. Because СвПокуп is a new object, no bank block is kept when
        /// the party has no requisites.
        /// </summary>
        private void UpdateContractingPartyInfo(Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;

            LANBEREL.Edo.DAL.Entities.IAddress address = document.AssociateContractingParty.JuridicalAddress;
            object addressRu = null;
            // A null address, or a type other than Russian or Foreign, leaves Item null and the
            // address block empty.
            if (address != null)
            {
                switch (address.AddressType)
                {
                    // Entity and XML field names differ, e.g. Home goes to Дом, Index to Индекс,
                    // Apartment to Кварт, Region to КодРегион and Area to Район.
                    case LANBEREL.Edo.DAL.Enums.AddressType.Russian:
                        addressRu = new АдрРФТип
                        {
                            Город = address.City,
                            Дом = address.Home,
                            Индекс = address.Index,
                            Кварт = address.Apartment,
                            КодРегион = address.Region,
                            Корпус = address.Housing,
                            НаселПункт = address.InhabitedLocality,
                            Район = address.Area,
                            Улица = address.Street
                        };
                        break;
                    case LANBEREL.Edo.DAL.Enums.AddressType.Foreign:
                        addressRu = new АдрИнфТип { КодСтр = address.Country, АдрТекст = address.ForeignAddress };
                        break;
                }
            }

            object idSv = null;
            // Individual yields an СвИПТип with personal INN and name parts, Legal yields an
            // СвЮЛУч with name, KPP and INN; any other law type leaves the identification Item
            // null. LegalInfo must not be null.
            switch (document.AssociateContractingParty.LegalInfo.PartyLawType)
            {
                case LANBEREL.Edo.DAL.Enums.LawType.Individual: //СвИП
                    idSv = new СвИПТип
                        {
                            ИННФЛ = document.AssociateContractingParty.LegalInfo.Inn,
                            ФИО = new ФИОТип
                                {
                                    Имя = document.AssociateContractingParty.LegalInfo.FirstName,
                                    Отчество = document.AssociateContractingParty.LegalInfo.MiddleName,
                                    Фамилия =
                                        document.AssociateContractingParty.LegalInfo.LastName
                                }
                        };
                    break;
                case LANBEREL.Edo.DAL.Enums.LawType.Legal: //СвЮЛУч
                    idSv = new СвПродПокТипИдСвСвЮЛУч
                        {
                            НаимОрг = document.AssociateContractingParty.LegalInfo.OrganizationName,
                            КПП = document.AssociateContractingParty.LegalInfo.Kpp,
                            ИННЮЛ = document.AssociateContractingParty.LegalInfo.Inn
                        };
                    break;
            }


            documentBody.Документ.СвКСчФ = documentBody.Документ.СвКСчФ ?? new ФайлДокументСвКСчФ();
            // Only the first phone number is used; with none, Тлф is an empty string. PhoneNumbers
            // itself must not be null.
            IPhoneNumberWithNote phoneWithNote = document.AssociateContractingParty.PhoneNumbers.FirstOrDefault();
            IRequisites requisites = document.AssociateContractingParty.LegalInfo.Requisites;
            documentBody.Документ.СвКСчФ.СвПокуп = new СвПродПокТип
            {
                Адрес = new АдресТип { Item = addressRu },
                ИдСв = new СвПродПокТипИдСв { Item = idSv },
                Контакт = new КонтактТип { Тлф = phoneWithNote == null ? "" : phoneWithNote.PhoneNumber }
            };

            // Each null requisite value becomes an empty string, so once requisites exist the bank
            // block is written with all its fields.
            if (requisites != null) //Реквизиты банка
            {
                documentBody.Документ.СвКСчФ.СвПокуп.БанкРекв = new СвПродПокТипБанкРекв
                    {
                        НомерСчета = requisites.Account != null ? requisites.Account : "",
                        СвБанк = new СвПродПокТипБанкРеквСвБанк
                            {
                                НаимБанк = requisites.BankName != null ? requisites.BankName : "",
                                БИК = requisites.BIK != null ? requisites.BIK : "",
                                КорСчет = requisites.KorrAccount != null ? requisites.KorrAccount : ""
                            }
                    };

            }
        }

        /// <summary>
        /// Recreates Документ with only СвКСчФ.СвПрод filled from the connection, discarding
        /// everything it held before, then sets ИдОтпр.
        /// </summary>
        private void UpdateConectionInfo(Файл documentBody, IDocument document)
        {
            // This address entity differs from the contracting party's and is always mapped as a
            // Russian address: House goes to Дом, Postcode to Индекс, Office to Кварт, RegionCode
            // to КодРегион and Region to Район.
            LANBEREL.Infrastructure.DAL.Entities.IAddress address = document.Connection.Address;
            object addressRu = null;
            if (address != null)
            {
                addressRu = new АдрРФТип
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
            object idSv = null;

            // Both individual taxpayer kinds map to СвИПТип; Organization maps to СвЮЛУч, with KPP
            // taken from GetKppWithCheck; any other type leaves Item null.
            switch (document.Connection.Company.TaxpayerType)
            { //Идентификационные данные продавца
                case TaxpayerTypeEnum.IndividualWithoutWorkers:
                case TaxpayerTypeEnum.IndividualWithWorkers: //СвИП
                    idSv = new СвИПТип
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
                case TaxpayerTypeEnum.Organization: //СвЮЛУч
                    idSv = new СвПродПокТипИдСвСвЮЛУч
                        {
                            НаимОрг = document.Connection.Company.CompanyFullName,
                            КПП = document.Connection.GetKppWithCheck(),
                            ИННЮЛ = document.Connection.Company.InnString
                        };
                    break;
            }


            documentBody.Документ = new ФайлДокумент
                {
                    СвКСчФ = new ФайлДокументСвКСчФ
                        {
                            СвПрод = new СвПродПокТип
                                {
                                    Адрес = new АдресТип { Item = addressRu },
                                    ИдСв = new СвПродПокТипИдСв { Item = idSv },
                                    ОКПО = _formParamsCatalog != null
                                        ? _formParamsCatalog.GetParameter(FormParams.OrgCodes.OKPO).With(p => p.ToString())
                                        : String.Empty
                                }
                        }
                };

            // Only the first bank requisites entry is used; with none, БанкРекв stays unset. Null
            // fields become empty strings.
            IBankRequisites bankRequisites = document.Connection.Company.BankRequisites.FirstOrDefault();
            if (bankRequisites != null)
            { //Реквизиты банка
                documentBody.Документ.СвКСчФ.СвПрод.БанкРекв = new СвПродПокТипБанкРекв
                    {
                        НомерСчета = bankRequisites.Account != null ? bankRequisites.Account : "",
                        СвБанк = new СвПродПокТипБанкРеквСвБанк
                            {
                                НаимБанк = bankRequisites.BankName != null ? bankRequisites.BankName : "",
                                БИК = bankRequisites.BIK != null ? bankRequisites.BIK : "",
                                КорСчет = bankRequisites.KorrAccount != null ? bankRequisites.KorrAccount : ""
                            }
                    };
            }

            // An existing СвУчДокОбор from the incoming body is kept, and only ИдОтпр is
            // overwritten.
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
        }

        /// <summary>
        /// The version is fixed at 5.02 whatever the body holds.
        /// </summary>
        protected override decimal? GetVersion(Файл documentBody)
        {
            return 5.02M;
        }
    }
}
