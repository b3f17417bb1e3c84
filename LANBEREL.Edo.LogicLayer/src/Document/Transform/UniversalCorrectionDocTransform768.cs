/*
 * Fills in a deserialized Файл body of the correction-document format from the sending connection
 * and the receiving counterparty. TransformBody runs the steps selected by the inherited update
 * mode in a fixed order, then makes sure there is at least one signer entry. The connection step
 * rebuilds Документ from scratch with seller data (СвПрод) and the sender identifier. The
 * counterparty step then adds buyer data (СвПокуп) and the recipient identifier into that same
 * Документ. Because of this shared node, the connection step must come before the counterparty
 * step, or the buyer data would be wiped. The optional form-parameter catalog is used only to
 * supply the seller's ОКПО.
 */
using System;
using System.Linq;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    using System.IO;
    using global::Edo.Repository.Xml.Format.ON_NKORSCHFDOPPR_1_996_03_05_01_02;
    using LANBEREL.Edo.DAL.Entities;
    using LANBEREL.Edo.DAL.Enums;
    using LANBEREL.Edo.LogicLayer.Enums;
    using LANBEREL.Edo.LogicLayer.Services;
    using LANBEREL.Edo.Repository.Services;
    using LANBEREL.Repository;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using LANBEREL.Edo.LogicLayer.Utility;
    using LANBEREL.FormInfrastructure.FormParams;
    using LANBEREL.Utility.Collections;
    using AddressType = LANBEREL.Edo.DAL.Enums.AddressType;

    class UniversalCorrectionDocTransform768 : AbstractBodyTransform<Файл> {
        private IEdoSettingsService _settings;
        private IVariableResources _varResources;
        /// <summary>
        /// Null when the four-argument constructor is used; ОКПО is then written as an empty
        /// string.
        /// </summary>
        private IParamsCatalog<object> _formParamsCatalog;

        public UniversalCorrectionDocTransform768(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources) :
            base(serializer, updateMode) {
            this._settings = settings;
            this._varResources = varResources;
        }

        public UniversalCorrectionDocTransform768(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources, IParamsCatalog<object> formParamsCatalog) :
            this(serializer, updateMode, settings, varResources) {

            // Chains to the four-argument constructor, so settings and resources are assigned
            // there and only the catalog is set here.
            this._formParamsCatalog = formParamsCatalog;
           
        }

        protected override Файл TransformBody(Файл documentBody,
            IDocument document) {
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate)) {
                // Removes only the last extension of the document name, e.g. "a.b.xml" gives
                // "a.b".
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);
            }
            if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate)) {
                // Must precede the counterparty step: it replaces Документ, while the counterparty
                // step writes СвПокуп into it.
                UpdateConectionInfo(documentBody, document);
            }
            if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate)) {
                UpdateContractingPartyInfo(documentBody, document);
            }
            if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate)) {
                UpdateSpecopInfo(documentBody, document);
            }
            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate)) {
                // Here ВерсПрог joins the tax-system text and the product version with a single
                // space.
                documentBody.ВерсПрог = "{0} {1}".SetParams(_varResources.XTaxSystem, _varResources.ProductVersion);
            }
          
            // Also restores a signer after the connection step has dropped the old Документ with
            // its signers.
            if (documentBody.Документ.Подписант == null || !documentBody.Документ.Подписант.Any()) {
                documentBody.Документ.Подписант = new[] { new ФайлДокументПодписант() };

            }

            return documentBody;
        }

        private void UpdateSpecopInfo(Файл documentBody, IDocument document) {

            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();

            // СвОЭДОтпр is replaced as a whole on each call, so only the three settings values
            // remain in it.
            documentBody.СвУчДокОбор.СвОЭДОтпр = new ФайлСвУчДокОборСвОЭДОтпр {
                ИдЭДО = _settings.SpecopIdentifier,
                НаимОрг = _settings.SpecopName,
                ИННЮЛ = _settings.SpecopInn
            };
        }

        private void UpdateContractingPartyInfo(Файл documentBody, IDocument document) {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;

            var address = document.AssociateContractingParty.JuridicalAddress;
            object Item = null;
            
            // The if guards the whole switch. A null address, or a type other than Russian or
            // Foreign, leaves Item null, so Адрес is written empty.
            if (address != null)
            switch (address.AddressType)
            {
                case AddressType.Russian:
                    Item = new АдрРФТип
                    {
                        Город = address.City,
                        Дом = address.Home,
                        Индекс = address.Index,
                        Кварт = address.Apartment,
                        КодРегион = address.Region,
                        Корпус = address.Housing,
                        НаселПункт = address.InhabitedLocality,
                        Район = address.Area,
                        Улица = address.Street,
                    };
                    break;
                case AddressType.Foreign:
                    Item = new АдрИнфТип
                    {
                        КодСтр = address.Country,
                        АдрТекст = address.ForeignAddress
                    };
                    break;
            }

            // LegalInfo is dereferenced without a check, so the counterparty must have it. A
            // PartyLawType other than Individual or Legal leaves Item1 null.
            var legalInfo = document.AssociateContractingParty.LegalInfo;

            object Item1 = null;
            switch (legalInfo.PartyLawType) {
                    case LawType.Individual:
                        Item1 = new СвИПТип {
                            ИННФЛ = legalInfo.Inn,
                            ФИО = new ФИОТип {
                                Имя = legalInfo.FirstName,
                                Отчество = legalInfo.MiddleName,
                                Фамилия = legalInfo.LastName,
                            }
                        };
                        break;
                    case LawType.Legal:
                        Item1 = new СвПродПокТипИдСвСвЮЛУч {
                            НаимОрг = legalInfo.OrganizationName,
                            КПП = legalInfo.Kpp,
                            ИННЮЛ = legalInfo.Inn,
                        };
                        break;
                }


           // Only the first phone number is used; with none, Тлф is an empty string.
           var phoneNumber = document.AssociateContractingParty.PhoneNumbers.FirstOrDefault();

            var requisites = document.AssociateContractingParty.LegalInfo.Requisites;


            // СвКСчФ is kept if present, but СвПокуп is replaced as a whole, so buyer details from
            // the incoming body are not merged.
            documentBody.Документ.СвКСчФ = documentBody.Документ.СвКСчФ ?? new ФайлДокументСвКСчФ();

            documentBody.Документ.СвКСчФ.СвПокуп = new СвПродПокТип
            {
                Адрес = new АдресТип
                {
                    Item = Item
                },
                ИдСв = new СвПродПокТипИдСв
                {
                    Item = Item1
                },
                Контакт = new КонтактТип
                {
                    Тлф = phoneNumber == null ? "" : phoneNumber.PhoneNumber,
                }

            };
            // The if covers only this assignment. Without requisites the new СвПокуп has no
            // БанкРекв; otherwise each null requisite field becomes an empty string.
            if (requisites != null)

                documentBody.Документ.СвКСчФ.СвПокуп.БанкРекв = new СвПродПокТипБанкРекв
                {
                    НомерСчета = requisites.Account != null ? requisites.Account : "",
                    СвБанк = new СвПродПокТипБанкРеквСвБанк
                    {
                        НаимБанк = requisites.BankName != null ? requisites.BankName : "",
                        БИК = requisites.BIK != null ?requisites.BIK : "",
                        КорСчет = requisites.KorrAccount != null ?requisites.KorrAccount : ""
                    }
                };

    

        }

        private void UpdateConectionInfo(Файл documentBody, IDocument document) {

            // The connection address is always mapped to the Russian address type. Note the field
            // pairs: Postcode to Индекс, Office to Кварт, RegionCode to КодРегион, Region to
            // Район.
            var address = document.Connection.Address;
            object Item = null;

            if (address != null) {
              Item = new АдрРФТип
                {
                    Город = address.City,
                    Дом = address.House,
                    Индекс = address.Postcode,
                    Кварт = address.Office,
                    КодРегион = address.RegionCode,
                    Корпус = address.Housing,
                    НаселПункт = address.Locality,
                    Район = address.Region,
                    Улица = address.Street,
                };
            }



            object Item1 = null;
            // Both individual taxpayer types map to the individual form, and an organization gets
            // its KPP through ConnectionHelper.GetKppWithCheck. Any other taxpayer type leaves
            // Item1 null.
            switch (document.Connection.Company.TaxpayerType) {
                case TaxpayerTypeEnum.IndividualWithoutWorkers:
                case TaxpayerTypeEnum.IndividualWithWorkers:
                    Item1 = new СвИПТип {
                        ФИО = new ФИОТип {
                            Имя = document.Connection.Company.FirstName,
                            Фамилия = document.Connection.Company.LastName,
                            Отчество = document.Connection.Company.MiddleName
                        },
                        ИННФЛ = document.Connection.Company.InnString
                    };
                    break;

                case TaxpayerTypeEnum.Organization:
                    Item1 = new СвПродПокТипИдСвСвЮЛУч {
                        НаимОрг = document.Connection.Company.CompanyFullName,
                        КПП = ConnectionHelper.GetKppWithCheck(document.Connection),
                        ИННЮЛ = document.Connection.Company.InnString
                    };
                    break;
            }

            // The new Документ holds only СвКСчФ.СвПрод; everything else in the old one is
            // dropped. ОКПО is the catalog's OKPO parameter turned into a string through With, or
            // empty when there is no catalog.
            documentBody.Документ = new ФайлДокумент
            {
                СвКСчФ = new ФайлДокументСвКСчФ
                {
                    СвПрод = new СвПродПокТип()
                {
                    Адрес = new АдресТип
                    {
                        Item = Item
                    },
                    ИдСв = new СвПродПокТипИдСв
                    {
                        Item = Item1
                    },
                    ОКПО = _formParamsCatalog == null ? string.Empty : _formParamsCatalog.GetParameter(FormParams.OrgCodes.OKPO).With(p => p.ToString())
                }
                }
            };


            // Only the company's first bank requisite is used; with none, СвПрод gets no БанкРекв,
            // and null fields become empty strings.
            var bankRequisite = document.Connection.Company.BankRequisites.FirstOrDefault();
            if (bankRequisite != null) {

                documentBody.Документ.СвКСчФ.СвПрод.БанкРекв = new СвПродПокТипБанкРекв
                {
                    НомерСчета = bankRequisite.Account != null ? bankRequisite.Account : "",
                    СвБанк = new СвПродПокТипБанкРеквСвБанк
                    {
                        НаимБанк = bankRequisite.BankName != null ? bankRequisite.BankName : "",
                        БИК = bankRequisite.BIK != null ? bankRequisite.BIK : "",
                        КорСчет = bankRequisite.KorrAccount != null ? bankRequisite.KorrAccount : ""
                    }
                };
            }
            // СвУчДокОбор is kept if present, so values set in it by other steps survive; only
            // ИдОтпр is written here.
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();

            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
        }

        /// <summary>
        /// Returns 5.01 for every body; the argument is not read.
        /// </summary>
        protected override decimal? GetVersion(Файл documentBody) {
            return new decimal(5.01);
        }
    }
}
