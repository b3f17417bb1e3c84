/*
 * Fills a 5.02-format invoice body (Файл) from an IDocument in place, driven by the update mode
 * stored in the base class. TransformBody runs its enabled steps in a fixed order: file
 * identifier, seller, buyer and consignee, operator, program version. The seller step rebuilds
 * documentBody.Документ from scratch, and the buyer step later adds to that new object, so the
 * order must be kept. Operator details come from the settings service; the program version string
 * comes from the variable resources.
 */
using System;
using System.IO;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.StringExtensions;
using Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_02_01;
using LANBEREL.Edo.LogicLayer.Utility;
using System.Linq.Expressions;
using System.Linq;
using LANBEREL.Repository.DAL.Entities;
using AddressType = LANBEREL.Edo.DAL.Enums.AddressType;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    /// <summary>
    /// Трансформер документов типа СЧЕТ-ФАКТУРА
    /// </summary>
    public class ComercialInvoicesTransform502 : AbstractBodyTransform<Файл>
    {
        /// <summary>
        /// Сервис для работы с настройками приложения ЭДО
        /// </summary>
        private IEdoSettingsService _settings;
        /// <summary>
        /// Used only when the DocumentInfoUpdate mode is on, to supply XTaxSystem and
        /// ProductVersion for ВерсПрог.
        /// </summary>
        private IVariableResources _varResources;
        /// <summary>
        /// Констрктор трансформера документов
        /// </summary>
        /// <param name="serializer">Сервис сериализации документов</param>
        /// <param name="updateMode">Стратегия обновления документов</param>
        /// <param name="settings">Сервис для работы с настройками приложения ЭДО</param>
        public ComercialInvoicesTransform502(ISerializationService serializer, UpdateDocBodyMode updateMode, 
            IEdoSettingsService settings, IVariableResources varResources)
            : base(serializer, updateMode)
        {
            _settings = settings;
            // updateMode is handed to the base constructor and read back as _updateMode in
            // TransformBody.
            _varResources = varResources;
        }

        /// <summary>
        /// Трансформирует Тело документа
        /// </summary>
        /// <param name="documentBody">Тело документа</param>
        /// <param name="document">Документ</param>
        /// <returns></returns>
        protected override Файл TransformBody(Файл documentBody, IDocument document)
        {
            // The identifier is the document name without folder or extension, e.g. "invoice.xml"
            // becomes "invoice".
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);

            // Must come before the buyer step: it assigns a brand-new Документ, which would wipe
            // out buyer and consignee data written earlier.
            if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate))
                UpdateConectionInfo(documentBody, document);

            // Without the seller step, documentBody.Документ must already be non-null, because the
            // buyer step dereferences it directly.
            if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate))
                UpdateContractingPartyInfo(documentBody, document);

            // Only the СвОЭДОтпр block is replaced, so the ИдОтпр and ИдПок identifiers written by
            // earlier steps are kept.
            if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate))
                UpdateSpecopInfo(documentBody, document);

            // The resource values are placed into the "{0} {1}" template, giving the tax system
            // and the product version separated by a space.
            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
                documentBody.ВерсПрог = "{0} {1}".SetParams(
                    _varResources.XTaxSystem.ToString(),
                    _varResources.ProductVersion.ToString());

            // The same instance that came in is returned after being modified.
            return documentBody;
        }

        #region Заполнение реквизитов

        //Технологический оператор
        private void UpdateSpecopInfo(Файл documentBody, IDocument document)
        {
            // Reuses the existing container so that sender and buyer identifiers survive; the
            // operator block is rebuilt from the settings each time.
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.СвОЭДОтпр = new ФайлСвУчДокОборСвОЭДОтпр()
            {
                ИдЭДО = _settings.SpecopIdentifier,
                НаимОрг = _settings.SpecopName,
                ИННЮЛ = _settings.SpecopInn
            };
        }

        // Получатель
        private void UpdateContractingPartyInfo(Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            // The buyer identifier is the contracting party's abonent identifier; the party itself
            // must be present.
            documentBody.СвУчДокОбор.ИдПок = document.AssociateContractingParty.AbonentIdentifier;

            var juridicalAddress = document.AssociateContractingParty.JuridicalAddress;
            // Left null when there is no juridical address or its type matches neither case; both
            // address wrappers then hold a null Item.
            object receiverAddress = null;
            if (juridicalAddress != null)
            {
                switch (juridicalAddress.AddressType)
                {
                    // Apartment, house and housing go through ToString; a missing one stays null.
                    case AddressType.Russian:
                        receiverAddress = new АдрРФТип()
                        {
                            Город = juridicalAddress.City,
                            Дом = juridicalAddress.Home?.ToString(),
                            Индекс = juridicalAddress.Index,
                            Кварт = juridicalAddress.Apartment?.ToString(),
                            КодРегион = juridicalAddress.Region,
                            Корпус = juridicalAddress.Housing?.ToString(),
                            НаселПункт = juridicalAddress.InhabitedLocality,
                            Район = juridicalAddress.Area,
                            Улица = juridicalAddress.Street
                        };
                        break;
                    // The foreign form keeps only the country code and a single free-text address.
                    case AddressType.Foreign:
                        receiverAddress = new АдрИноТип()
                        {
                            КодСтр = juridicalAddress.Country,
                            АдрТекст = juridicalAddress.ForeignAddress
                        };
                        break;
                }
            }

            #region Заполнение информации о получателе
            // PartyLawType from LegalInfo selects the shape of both the consignee name and the
            // buyer block; unmatched values leave both null.
            var contruactingPartyLegalInfo = document.AssociateContractingParty.LegalInfo;
            // A person is named with a ФИОТип and an organisation with a plain string, because the
            // consignee name choice takes either type.
            object Recivername = null;
            //Присвоение значений полю "НаимГОП"
            switch (contruactingPartyLegalInfo.PartyLawType)
            {
                case LawType.Individual: Recivername = new ФИОТип { Имя = contruactingPartyLegalInfo.FirstName, Фамилия = contruactingPartyLegalInfo.LastName, Отчество = contruactingPartyLegalInfo.MiddleName }; break;
                case LawType.Legal: Recivername = contruactingPartyLegalInfo.OrganizationName; break;
            }

            // A person gets name and ИННФЛ; an organisation gets name, КПП and ИННЮЛ. The name is
            // built a second time, so it does not share an instance with the consignee.
            object ReciverInfo = null;
            switch (contruactingPartyLegalInfo.PartyLawType)//Заполнение тега "ИдСв"
            {
                case LawType.Individual:
                    ReciverInfo = new СвПродПокТипИдСвСвФЛ()
                    {
                        ФИОИП = new ФИОТип() { Имя = contruactingPartyLegalInfo.FirstName, Фамилия = contruactingPartyLegalInfo.LastName, Отчество = contruactingPartyLegalInfo.MiddleName },
                        ИННФЛ = contruactingPartyLegalInfo.Inn,
                    };
                    break;
                case LawType.Legal:
                    ReciverInfo = new СвПродПокТипИдСвСвЮЛ()
                    {
                        НаимОрг = contruactingPartyLegalInfo.OrganizationName,
                        КПП = contruactingPartyLegalInfo.Kpp,
                        ИННЮЛ = contruactingPartyLegalInfo.Inn
                    };
                    break;
            }

            #endregion

            // An existing СвСчФакт is kept, for example the one holding the seller from the
            // earlier step; one is created only when missing.
            documentBody.Документ.СвСчФакт = documentBody.Документ.СвСчФакт ?? new ФайлДокументСвСчФакт();
            // The consignee and the buyer get separate АдресТип wrappers around one shared
            // receiverAddress instance.
            documentBody.Документ.СвСчФакт.ГрузПолуч = new СвГрузОтпрПолТип()
            {
                Адрес = new АдресТип { Item = receiverAddress },
                НаимГОП = new СвГрузОтпрПолТипНаимГОП
                {
                    Item = Recivername,
                }
            };

            // Replaces any buyer block that was already present.
            documentBody.Документ.СвСчФакт.СвПокуп = new СвПродПокТип()
            {
                Адрес = new АдресТип { Item = receiverAddress },
                ИдСв = new СвПродПокТипИдСв { Item = ReciverInfo },
            };
        }

        //Продавец
        private void UpdateConectionInfo(Файл documentBody, IDocument document)
        {
            var senderAddress = document.Connection.Address;

            // Null when the connection has no address, so the seller АдресТип below then wraps a
            // null Item instead of failing.
            object senderAddressType = null;
            if (senderAddress != null)
            {
                // Only the Russian address form is produced for the seller. Office fills Кварт,
                // RegionCode fills КодРегион, and Region fills Район.
                senderAddressType = new АдрРФТип()
                {
                    Город = senderAddress.City,
                    Дом = senderAddress.House,
                    Индекс = senderAddress.Postcode,
                    Кварт = senderAddress.Office,
                    КодРегион = senderAddress.RegionCode,
                    Корпус = senderAddress.Housing,
                    НаселПункт = senderAddress.Locality,
                    Район = senderAddress.Region,
                    Улица = senderAddress.Street
                };
            }

            #region Заполнение информации о продавце
            // Any taxpayer type not matched below leaves this null and the seller ИдСв choice
            // empty.
            object sellerInfo = null;
            switch (document.Connection.Company.TaxpayerType)
            {
                case TaxpayerTypeEnum.Organization:
                    {
                        // The KPP is taken from ConnectionHelper.GetKppWithCheck applied to the
                        // connection, not read straight from the company.
                        sellerInfo = new СвПродПокТипИдСвСвЮЛ()
                        {
                            НаимОрг = document.Connection.Company.CompanyFullName,
                            КПП = ConnectionHelper.GetKppWithCheck(document.Connection),
                            ИННЮЛ = document.Connection.Company.InnString
                        };
                        break;
                    }
                // With or without workers, an individual produces the same person block with name
                // parts and ИННФЛ.
                case TaxpayerTypeEnum.IndividualWithoutWorkers:
                case TaxpayerTypeEnum.IndividualWithWorkers:
                    {
                        sellerInfo = new СвПродПокТипИдСвСвФЛ
                        {
                            ФИОИП = new ФИОТип
                            {
                                Имя = document.Connection.Company.FirstName,
                                Фамилия = document.Connection.Company.LastName,
                                Отчество = document.Connection.Company.MiddleName
                            },
                            ИННФЛ = document.Connection.Company.InnString
                        };
                        break;
                    }
            }
            #endregion

            // Builds a new Документ, discarding all of its earlier contents, including buyer and
            // consignee. The shipper choice is set to the ОнЖе enum value instead of a detailed
            // shipper block.
            documentBody.Документ = new ФайлДокумент
            {
                СвСчФакт = new ФайлДокументСвСчФакт
                {
                    СвПрод = new СвПродПокТип()
                    {
                        Адрес = new АдресТип { Item = senderAddressType },
                        ИдСв = new СвПродПокТипИдСв { Item = sellerInfo }
                    },
                    ГрузОт = new ФайлДокументСвСчФактГрузОт() { Item = ФайлДокументСвСчФактГрузОтОнЖе.Item }
                }
            };
            // The container is kept if it already exists, so ИдПок and СвОЭДОтпр remain; only
            // ИдОтпр is set here.
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
        } 
        #endregion

        /// <summary>
        /// Вернуть версию структуры документа, соответствующую данному тразформеру
        /// </summary>
        protected override decimal? GetVersion(Файл documentBody)
        {
            // Always reports version 5.02 and ignores the body argument.
            return 5.02m;
        }

    }
}
