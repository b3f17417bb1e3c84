/*
 * Rewrites a deserialized universal transfer document body before it goes from the subscriber to
 * the special operator. TransformBody checks each UpdateDocBodyMode flag held by the base class
 * and, for each one present, overwrites one part of the body. Seller data comes from
 * document.Connection, buyer data from document.AssociateContractingParty, and the operator's own
 * block from IEdoSettingsService. The steps run in a fixed order, and the buyer step relies on
 * Документ existing, which in this class only the seller step creates. After the flagged steps,
 * one empty signer is added when none exists, and GetVersion reports 5.01 for any body.
 */
#region Using

using System;
using System.Linq;
using Edo.Repository.Xml.Format.DP_PRIRASXPRIN_1_994_01_05_01_02;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using AddressType = LANBEREL.Edo.DAL.Enums.AddressType;
using Файл = Edo.Repository.Xml.Format.DP_PRIRASXPRIN_1_994_01_05_01_02.Файл;
using ФИОТип = Edo.Repository.Xml.Format.DP_PRIRASXPRIN_1_994_01_05_01_02.ФИОТип;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

#endregion

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    /// <summary>
    /// Этот класс обеспечивает трансофрмацию тела документа Универсального передаточного документа (версия 5.01) от абонента к спецоператору
    /// </summary>
    public class UPD1175014_501BodyTransform : AbstractBodyTransform<Файл>
    {
        private readonly IEdoSettingsService _settings;
        private readonly IVariableResources _varResources;
        /// <summary>
        /// Stays null when the four-argument constructor is used, and UpdateConectionInfo then
        /// writes an empty ОКПО instead of asking the catalog.
        /// </summary>
        private readonly IParamsCatalog<object> _formParamsCatalog;
        #region Конструкторы

        /// <summary>
        /// Takes the parameter catalog that supplies the seller's ОКПО code.
        /// </summary>
        public UPD1175014_501BodyTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources, IParamsCatalog<object> formParamsCatalog)
            : base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
            _formParamsCatalog = formParamsCatalog;
        }

        public UPD1175014_501BodyTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources)
            : base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
        }
        

        #endregion

        protected override Файл TransformBody(Файл documentBody, IDocument document)
        {
            // Если нужно обновить идиентификатор
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
            {
                // Path.GetFileNameWithoutExtension drops any directory and the last extension, so
                // a document named ON_A.xml gets ИдФайл ON_A.
                documentBody.ИдФайл = System.IO.Path.GetFileNameWithoutExtension(document.Name);
            }

            // Если нужно обновляем информацию о получателе
            if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate))
            {
                // Runs before the buyer step because it is the step that creates Документ when the
                // body has none.
                UpdateConectionInfo(documentBody, document);
            }

            // Если нужно обновить информацию об абоненте
            if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate))
            {
                // Requires Документ to exist already, since this step only creates СодФХЖ1 inside
                // it.
                UpdateContractingPartyInfo(documentBody, document);
            }

            // Если нужно обновить информацию о специаоптаоре
            if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate))
            {
                UpdateSpecopInfo(documentBody, document);
            }

            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
            {
                // Fills the two placeholders with the tax system name and the product version,
                // separated by a single space.
                documentBody.ВерсПрог = "{0} {1}".SetParams(_varResources.XTaxSystem, _varResources.ProductVersion);
            }

            // Дополняем файл другими значениями, если это необходимо:
            if (documentBody.Документ.Подписант == null ||
                !documentBody.Документ.Подписант.Any())
            {
                documentBody.Документ.Подписант = new[]
                    {
                        new ФайлДокументПодписант(),
                    };
            }

            return documentBody;
        }

        /// <summary>
        /// Replaces the operator block on every call, so values from the incoming body are
        /// discarded. СвУчДокОбор itself is kept when present.
        /// </summary>
        private void UpdateSpecopInfo(Файл documentBody, IDocument document)
        {
           documentBody.СвУчДокОбор =  documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.СвОЭДОтпрСФ = new ФайлСвУчДокОборСвОЭДОтпрСФ { ИдЭДОСФ = _settings.SpecopIdentifier, НаимОрг = _settings.SpecopName,ИННЮЛ = _settings.SpecopInn};
        }

        /// <summary>
        /// Fills the buyer side from AssociateContractingParty: the recipient id, address,
        /// identity, first phone and bank details.
        /// </summary>
        private void UpdateContractingPartyInfo(Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;

            // Holds whichever address variant applies, since АдресТип.Item takes either type. It
            // stays null when no juridical address is set or its type is neither Russian nor
            // Foreign.
            object jurAddress = null;
            // если адрес выставителя заполнен
            if (document.AssociateContractingParty.JuridicalAddress != null)
            {
                switch (document.AssociateContractingParty.JuridicalAddress.AddressType)
                {
                    case AddressType.Russian:
                        // Apartment and Housing are converted with ToString and left null when
                        // absent, so a missing part is omitted rather than written as text.
                        jurAddress = new АдрРФТип
                        {
                            Город = document.AssociateContractingParty.JuridicalAddress.City, // 5 - город
                            Дом = document.AssociateContractingParty.JuridicalAddress.Home, // 3 - простое
                            Индекс = document.AssociateContractingParty.JuridicalAddress.Index,
                            Кварт = document.AssociateContractingParty.JuridicalAddress.Apartment != null ? document.AssociateContractingParty.JuridicalAddress.Apartment.ToString() : null, // обязательный
                            КодРегион = document.AssociateContractingParty.JuridicalAddress.Region,
                            Корпус = document.AssociateContractingParty.JuridicalAddress.Housing != null ? document.AssociateContractingParty.JuridicalAddress.Housing.ToString() : null,// 2 - обязательный
                            НаселПункт = document.AssociateContractingParty.JuridicalAddress.InhabitedLocality, // 6 - обязательный
                            Район = document.AssociateContractingParty.JuridicalAddress.Area, // 4 - обязательный
                            Улица = document.AssociateContractingParty.JuridicalAddress.Street, // 1 - обязательный
                        };
                        break;
                    case AddressType.Foreign:
                        // A foreign address carries only the country code and a free-form text
                        // line.
                        jurAddress = new АдрИнфТип
                        {
                            КодСтр = document.AssociateContractingParty.JuridicalAddress.Country,
                            АдрТекст = document.AssociateContractingParty.JuridicalAddress.ForeignAddress,
                        };
                        break;
                }
            }
            var legalinfo = document.AssociateContractingParty.LegalInfo;
            // Individual maps to the entrepreneur block with personal INN and full name, and
            // UnIndividual maps to the organisation block with name, KPP and company INN. Any
            // other law type leaves person null and ИдСв.Item empty.
            object person = null;
            switch (legalinfo.PartyLawType)
            {
                case LawType.Individual:
                    person = new СвИПТип
                    {
                        ИННФЛ = legalinfo.Inn, // 5
                        ФИО = new ФИОТип
                        {
                            Имя = legalinfo.FirstName, // 2
                            Отчество = legalinfo.MiddleName, // 3
                            Фамилия = legalinfo.LastName, // 1
                        }
                    };
                    break;
                case LawType.UnIndividual:
                    person = new УчастникТипИдСвСвОрг
                        {
                            Item = new УчастникТипИдСвСвОргСвОргУч
                            {
                                НаимОрг = legalinfo.OrganizationName, // 1
                                КПП = legalinfo.Kpp, // 6
                                ИННЮЛ = legalinfo.Inn, // 7
                            }

                        };
                    break;
            }

            // Only the first phone number is used. With none, Тлф becomes an empty string rather
            // than null.
            var contact = document.AssociateContractingParty.PhoneNumbers.FirstOrDefault(); // 4 - обязательный

            var reqsBank = document.AssociateContractingParty.LegalInfo.Requisites; // Банковские реквизиты 


            documentBody.Документ.СодФХЖ1 = documentBody.Документ.СодФХЖ1 ?? new ФайлДокументСодФХЖ1();
            // Replaces any existing buyer, so buyer fields not set here are cleared. For example,
            // БанкРекв is gone when the party has no requisites.
            documentBody.Документ.СодФХЖ1.Покупатель = new УчастникТип
            {
                Адрес = new АдресТип { Item = jurAddress },
                Контакт = new КонтактТип { Тлф = contact == null ? "" : contact.PhoneNumber }, // 4 - обязательный
                ИдСв = new УчастникТипИдСв { Item = person },
            };

            if (reqsBank != null)
            {
                // Each null bank field is written as an empty string. An account with a BIK but no
                // correspondent account gets КорСчет "".
                documentBody.Документ.СодФХЖ1.Покупатель.БанкРекв = new УчастникТипБанкРекв
                    {
                        НомерСчета = reqsBank.Account != null ? reqsBank.Account : "",
                        СвБанк = new УчастникТипБанкРеквСвБанк
                        {
                            НаимБанк = reqsBank.BankName != null ? reqsBank.BankName : "",
                            БИК = reqsBank.BIK != null ? reqsBank.BIK : "",
                            КорСчет = reqsBank.KorrAccount != null ? reqsBank.KorrAccount : "",
                        }
                    };
            }


        }

        /// <summary>
        /// Fills the seller side from document.Connection and sets the sender id. Unlike the buyer
        /// step, it has no foreign-address branch, so any connection address is written as a
        /// Russian one.
        /// </summary>
        private void UpdateConectionInfo(Файл documentBody, IDocument document)
        {

            // 2 Адрес: АдрРФТип
            var juradress = document.Connection.Address;
            object jurAddress = null;
            // если адрес выставителя заполнен
            if (juradress != null)
            {
                jurAddress = new АдрРФТип
                {
                    Город = juradress.City, // 5 - город
                    Дом = juradress.House, // 3 - простое
                    Индекс = juradress.Postcode,
                    Кварт = juradress.Office, // обязательный
                    КодРегион = juradress.RegionCode,
                    Корпус = juradress.Housing,// 2 - обязательный
                    НаселПункт = juradress.Locality, // 6 - обязательный
                    Район = juradress.Region, // 4 - обязательный
                    Улица = juradress.Street, // 1 - обязательный
                };
            }

            #region Билдим ИдСв: организация или ИП
            // Организация или Индивидуальный предприниматель
            object person = null;
            // Organization maps to the organisation block, whose KPP comes through
            // ConnectionHelper.GetKppWithCheck. Both individual taxpayer types map to the
            // entrepreneur block, and any other type leaves person null.
            switch (document.Connection.Company.TaxpayerType)
            {
                // Юрлицо
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.Organization:
                    person = new УчастникТипИдСвСвОрг
                    {
                        Item = new УчастникТипИдСвСвОргСвОргУч
                        {
                            НаимОрг = document.Connection.Company.CompanyFullName, // 1
                            КПП = ConnectionHelper.GetKppWithCheck(document.Connection), // 6
                            ИННЮЛ = document.Connection.Company.InnString, // 7

                        }
                    };
                    break;
                // Индивидуальный предприниматель или физическое лицо
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithoutWorkers:
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithWorkers:
                    person = new СвИПТип
                    {
                        ФИО = new ФИОТип
                        {
                            Имя = document.Connection.Company.FirstName, // 2
                            Отчество = document.Connection.Company.MiddleName, // 3
                            Фамилия = document.Connection.Company.LastName, // 1
                        },
                        ИННФЛ = document.Connection.Company.InnString, // 5
                    };
                    break;
            }

            #endregion


            // Both containers are created only when missing, so other content already in Документ
            // and СодФХЖ1 survives.
            documentBody.Документ = documentBody.Документ ?? new ФайлДокумент();
            documentBody.Документ.СодФХЖ1 = documentBody.Документ.СодФХЖ1 ?? new ФайлДокументСодФХЖ1();
            // Продавец is replaced whole. ОКПО is the catalog parameter as text, or an empty
            // string when the object was built without a catalog.
            documentBody.Документ.СодФХЖ1.Продавец = new УчастникТип
                            {
                                Адрес = new АдресТип { Item = jurAddress },
                                ИдСв = new УчастникТипИдСв { Item = person },
                                Контакт = new КонтактТип { Тлф = document.Connection.Company.PhoneNumber },
                                ОКПО = _formParamsCatalog != null ? _formParamsCatalog.GetParameter(LANBEREL.FormInfrastructure.FormParams.FormParams.OrgCodes.OKPO).With(p => p.ToString()) : string.Empty
                            }; // Сведения о документе о факте хозяйственной жизни;

            #region БанкРекв (Банковские реквизиты)

            // Only the company's first bank requisite is used. Without any, the fresh Продавец has
            // no БанкРекв.
            var bankInfo = document.Connection.Company.BankRequisites.FirstOrDefault();
            if (bankInfo != null)
            {
                // Продавец is set above on every run, with СодФХЖ1 created when it was missing.
                documentBody.Документ.СодФХЖ1.Продавец.БанкРекв = new УчастникТипБанкРекв
                {
                    НомерСчета = bankInfo.Account != null ? bankInfo.Account : "",
                    СвБанк = new УчастникТипБанкРеквСвБанк
                    {
                        НаимБанк = bankInfo.BankName != null ? bankInfo.BankName : "",
                        БИК = bankInfo.BIK != null ? bankInfo.BIK : "",
                        КорСчет = bankInfo.KorrAccount != null ? bankInfo.KorrAccount : "",
                    }
                };
            }

            #endregion

            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            // The sender id is the connection's subscriber id. The recipient id ИдПол is set
            // separately by the buyer step.
            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;


        }

        protected override decimal? GetVersion(Файл documentBody)
        {
            // Returns 5.01 whatever the body holds: the integer 501 with a decimal scale of 2.
            return new decimal(501, 0, 0, false, 2);
        }
    }
}
