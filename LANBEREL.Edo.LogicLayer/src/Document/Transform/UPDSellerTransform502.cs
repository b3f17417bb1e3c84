/*
 * Fills the body of a version 5.02 document of the `Файл` type before it is sent: seller data from
 * the connection, buyer data from the associated contracting party, operator data from settings,
 * and file id and program version. `TransformBody` runs each step only when its flag is present in
 * the update mode. The order matters: the connection step builds a new `Документ`, and the
 * contracting-party step then adds the buyer into its `СвСчФакт`. Both that step and the operator
 * step reuse one lazily created `СвУчДокОбор`. A catalog is given only through the five-argument
 * constructor; without it ОКПО is written as an empty string.
 */
using Edo.Repository.Xml.Format.ON_SCHFDOPPR_1_995_01_05_02_01;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Repository;
using System;
using System.IO;
using System.Linq;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    public class UPDSellerTransform502 : AbstractBodyTransform<Файл>
    {
        private IEdoSettingsService _settings;
        private IVariableResources _varResources;
        private IParamsCatalog<object> _formParamsCatalog;

        public UPDSellerTransform502(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources)
            : base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
        }

        public UPDSellerTransform502(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources, IParamsCatalog<object> formParamsCatalog)
            : base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
            _formParamsCatalog = formParamsCatalog;
        }

        protected override Файл TransformBody(Файл documentBody, IDocument document)
        {
            // File id is the document name without extension, e.g. "ON_A.xml" becomes "ON_A".
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);

            // Must precede the contracting-party step, because it replaces the whole `Документ`
            // and would discard a buyer block written earlier.
            if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate))
                this.UpdateConectionInfo(documentBody, document);

            if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate))
                this.UpdateContractingPartyInfo(documentBody, document);

            if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate))
                this.UpdateSpecopInfo(documentBody, document);

            // Produces the tax system and product version joined by one space.
            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
                documentBody.ВерсПрог = "{0} {1}".SetParams(_varResources.XTaxSystem.ToString(), _varResources.ProductVersion.ToString());

            // Requires `Документ` to be non-null here, either from the parsed body or from the
            // connection step; a missing or empty signer list gets one blank signer element.
            if (documentBody.Документ.Подписант == null || documentBody.Документ.Подписант.Any() == false)
                documentBody.Документ.Подписант = new ФайлДокументПодписант[] { new ФайлДокументПодписант() };

            return documentBody;
        }

        /// <summary>
        /// Overwrites any existing operator sender block with the identifier, name and INN from
        /// settings, keeping other `СвУчДокОбор` fields.
        /// </summary>
        private void UpdateSpecopInfo(Файл documentBody, IDocument document)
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
        /// Sets recipient id and buyer block from the associated contracting party, leaving the
        /// seller block and other `СвСчФакт` data intact.
        /// </summary>
        private void UpdateContractingPartyInfo(Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;

            var juridicalAddress = document.AssociateContractingParty.JuridicalAddress;
            // Stays null when there is no juridical address or its type is neither Russian nor
            // Foreign; the `Адрес` element is still created, with a null item.
            object address = null;
            if (juridicalAddress != null)
            {
                switch (juridicalAddress.AddressType)
                {
                    case AddressType.Russian:
                        address = new АдрРФТип()
                        {
                            Город = juridicalAddress.City,
                            Дом = juridicalAddress.Home,
                            Индекс = juridicalAddress.Index,
                            Кварт = juridicalAddress.Apartment,
                            КодРегион = juridicalAddress.Region,
                            Корпус = juridicalAddress.Housing,
                            НаселПункт = juridicalAddress.InhabitedLocality,
                            Район = juridicalAddress.Area,
                            Улица = juridicalAddress.Street
                        };
                        break;
                    case AddressType.Foreign:
                        address = new АдрИнфТип()
                        {
                            КодСтр = juridicalAddress.Country,
                            АдрТекст = juridicalAddress.ForeignAddress
                        };
                        break;
                }
            }

            var entity = document.AssociateContractingParty.LegalInfo;
            object idInfo = null;
            // Defaults to the legal-entity choice, which matches the Legal case; `ItemElementName`
            // must agree with the runtime type of `Item` so the serializer emits the right element
            // name.
            ItemChoiceType idInfoItemChoice = ItemChoiceType.СвЮЛУч;
            // `LegalInfo` is used without a null check; any law type other than Individual or
            // Legal leaves the id item null with the legal-entity choice.
            switch (entity.PartyLawType)
            {
                case LawType.Individual:
                    idInfo = new СвИПТип()
                    {
                        ИННФЛ = entity.Inn,
                        ФИО = new ФИОТип()
                        {
                            Имя = entity.FirstName,
                            Отчество = entity.MiddleName,
                            Фамилия = entity.LastName
                        }
                    };
                    idInfoItemChoice = ItemChoiceType.СвИП;
                    break;
                case LawType.Legal:
                    idInfo = new УчастникТипИдСвСвЮЛУч()
                    {
                        НаимОрг = entity.OrganizationName,
                        КПП = entity.Kpp,
                        ИННЮЛ = entity.Inn
                    };
                    break;
            }
            // Keeps an existing `СвСчФакт`, such as the one built by the connection step, and only
            // replaces its buyer.
            documentBody.Документ.СвСчФакт = documentBody.Документ.СвСчФакт ?? new ФайлДокументСвСчФакт();
            documentBody.Документ.СвСчФакт.СвПокуп = new УчастникТип()
            {
                Адрес = new АдресТип()
                {
                    Item = address
                },
                ИдСв = new УчастникТипИдСв()
                {
                    Item = idInfo,
                    ItemElementName = idInfoItemChoice
                }
            };
        }

        /// <summary>
        /// Builds the seller block from the document's connection and sets the sender id.
        /// </summary>
        private void UpdateConectionInfo(Файл documentBody, IDocument document)
        {
            var juridicalAddress = document.Connection.Address;
            object address = null;
            // The connection address is always mapped to the Russian address type, never a foreign
            // one.
            if (juridicalAddress != null)
            {
                address = new АдрРФТип()
                {
                    Город = juridicalAddress.City,
                    Дом = juridicalAddress.House,
                    Индекс = juridicalAddress.Postcode,
                    Кварт = juridicalAddress.Office,
                    КодРегион = juridicalAddress.RegionCode,
                    Корпус = juridicalAddress.Housing,
                    НаселПункт = juridicalAddress.Locality,
                    Район = juridicalAddress.Region,
                    Улица = juridicalAddress.Street
                };
            }
            object idInfo = null;
            ItemChoiceType idInfoItemChoice = ItemChoiceType.СвЮЛУч;
            // Organization maps to legal-entity data with KPP; both individual-entrepreneur types
            // map to name and personal INN with the СвИП choice.
            switch (document.Connection.Company.TaxpayerType)
            {
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.Organization:
                    idInfo = new УчастникТипИдСвСвЮЛУч()
                    {
                        НаимОрг = document.Connection.Company.CompanyFullName,
                        КПП = document.Connection.GetKppWithCheck(),
                        ИННЮЛ = document.Connection.Company.InnString
                    };
                    break;
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithoutWorkers:
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithWorkers:
                    idInfo = new СвИПТип()
                    {
                        ФИО = new ФИОТип()
                        {
                            Имя = document.Connection.Company.FirstName,
                            Фамилия = document.Connection.Company.LastName,
                            Отчество = document.Connection.Company.MiddleName
                        },
                        ИННФЛ = document.Connection.Company.InnString
                    };
                    idInfoItemChoice = ItemChoiceType.СвИП;
                    break;
            }
            // A brand-new `Документ` replaces the parsed one, so signers and all other invoice
            // data present before are dropped. ОКПО comes from the catalog's OKPO parameter
            // converted to string, or empty when no catalog was given.
            documentBody.Документ = new ФайлДокумент()
            {
                СвСчФакт = new ФайлДокументСвСчФакт()
                {
                    СвПрод = new УчастникТип()
                    {
                        Адрес = new АдресТип()
                        {
                            Item = address
                        },
                        ИдСв = new УчастникТипИдСв()
                        {
                            Item = idInfo,
                            ItemElementName = idInfoItemChoice
                        },
                        Контакт = new КонтактТип()
                        {
                            Тлф = document.Connection.Company.PhoneNumber,
                        },
                        ОКПО = _formParamsCatalog != null ?
                        _formParamsCatalog.GetParameter(FormParams.OrgCodes.OKPO)
                        .With(p => p.ToString()) : string.Empty
                    }
                }
            };
            // Created here when absent, so the later contracting-party and operator steps add to
            // the same object.
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
        }

        protected override decimal? GetVersion(Файл documentBody)
        {
            // Fixed format version of this body type.
            return 5.02m;
        }
    }
}
