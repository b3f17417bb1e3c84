/*
 * Fills a 5.01-format invoice body (Файл) with data taken from an IDocument, returning the same
 * instance it was given. TransformBody checks the update mode held by the base class and runs the
 * chosen steps in a fixed order: file identifier, seller, buyer and consignee, operator, program
 * version. The seller step replaces documentBody.Документ with a new object. The buyer step then
 * writes into that object, so the two steps depend on this order. Operator details come from the
 * injected settings service, and the program version string comes from the variable resources.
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
using Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_01_01;
using LANBEREL.Edo.LogicLayer.Utility;
using System.Linq.Expressions;
using System.Linq;
using AddressType = LANBEREL.Edo.DAL.Enums.AddressType;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    /// <summary>
    /// Трансформер документов типа СЧЕТ-ФАКТУРА
    /// </summary>
    public class ComercialInvoicesTransform : AbstractBodyTransform<Файл>
    {
        /// <summary>
        /// Сервис для работы с настройками приложения ЭДО
        /// </summary>
        private IEdoSettingsService _settings;
        /// <summary>
        /// Read only by TransformBody, which takes XTaxSystem and ProductVersion from it to build
        /// ВерсПрог.
        /// </summary>
        private IVariableResources _varResources;
        /// <summary>
        /// Констрктор трансформера документов
        /// </summary>
        /// <param name="serializer">Сервис сериализации документов</param>
        /// <param name="updateMode">Стратегия обновления документов</param>
        /// <param name="settings">Сервис для работы с настройками приложения ЭДО</param>
        public ComercialInvoicesTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, 
            IEdoSettingsService settings, IVariableResources varResources)
            : base(serializer, updateMode)
        {
            // The update mode goes to the base class and is read back here as _updateMode; the two
            // services are kept for later TransformBody calls.
            _settings = settings;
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
            // The file identifier is the document name without its extension, e.g. "invoice.xml"
            // gives "invoice"; any folder part of the name is also dropped.
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);

            // This step must run before the buyer step because it replaces the whole Документ
            // object; run afterwards, it would discard the buyer and consignee just written.
            if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate))
                UpdateConectionInfo(documentBody, document);

            // The buyer step reads documentBody.Документ without a null check, so when the seller
            // step is off, the incoming body must already carry a Документ.
            if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate))
                UpdateContractingPartyInfo(documentBody, document);

            // Runs last among the СвУчДокОбор writers; it replaces only СвОЭДОтпр, so the ИдОтпр
            // and ИдПок values set by the other steps remain.
            if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate))
                UpdateSpecopInfo(documentBody, document);

            // The two resource values fill the "{0} {1}" template, so they are separated by one
            // space.
            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
                documentBody.ВерсПрог = "{0} {1}".SetParams(
                    _varResources.XTaxSystem.ToString(),
                    _varResources.ProductVersion.ToString());

            // The body passed in is changed in place and returned as the same reference.
            return documentBody;
        }

        #region Заполнение реквизитов

        //Технологический оператор
        private void UpdateSpecopInfo(Файл documentBody, IDocument document)
        {
            // The container is created only when it is missing, so identifiers already written to
            // it are kept; the operator block itself is always replaced by a new one built from
            // the settings.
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
            // AssociateContractingParty is dereferenced here and again below, so every document
            // reaching this step needs one.
            documentBody.СвУчДокОбор.ИдПок = document.AssociateContractingParty.AbonentIdentifier;

            var juridicalAddress = document.AssociateContractingParty.JuridicalAddress;
            // Stays null when the party has no juridical address or its type is neither Russian
            // nor Foreign; the address wrappers below then carry a null Item.
            object receiverAddress = null;
            if (juridicalAddress != null)
            {
                switch (juridicalAddress.AddressType)
                {
                    // Home, apartment and housing are converted with ToString; a missing one stays
                    // null.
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
                    // A foreign address carries only the country code and one free-text line, with
                    // no street-level fields.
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
            // LegalInfo is used without a null check; its PartyLawType drives both switches below,
            // and any value other than Individual or Legal leaves both results null.
            var contruactingPartyLegalInfo = document.AssociateContractingParty.LegalInfo;
            // Holds a ФИОТип for a person or a plain string for an organisation, because the
            // consignee name choice accepts either.
            object Recivername = null;
            //Присвоение значений полю "НаимГОП"
            switch (contruactingPartyLegalInfo.PartyLawType)
            {
                case LawType.Individual: Recivername = new ФИОТип { Имя = contruactingPartyLegalInfo.FirstName, Фамилия = contruactingPartyLegalInfo.LastName, Отчество = contruactingPartyLegalInfo.MiddleName }; break;
                case LawType.Legal: Recivername = contruactingPartyLegalInfo.OrganizationName; break;
            }

            // Each law type gets its own buyer block: a person gets name and ИННФЛ, an
            // organisation gets name, КПП and ИННЮЛ. The person's name is built again here, so the
            // consignee and the buyer hold separate ФИОТип instances.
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

            // An existing СвСчФакт is kept, for example the one holding the seller that
            // UpdateConectionInfo just created; a new one is made only when it is absent.
            documentBody.Документ.СвСчФакт = documentBody.Документ.СвСчФакт ?? new ФайлДокументСвСчФакт();
            // The consignee and the buyer each get their own АдресТип wrapper, but both wrappers
            // point to the same receiverAddress object, so a change to one address changes the
            // other.
            documentBody.Документ.СвСчФакт.ГрузПолуч = new СвГрузОтпрПолТип()
            {
                Адрес = new АдресТип { Item = receiverAddress },
                НаимГОП = new СвГрузОтпрПолТипНаимГОП
                {
                    Item = Recivername,
                }
            };

            // The buyer block is replaced as a whole, so buyer data already in the body does not
            // survive this step.
            documentBody.Документ.СвСчФакт.СвПокуп = new СвПродПокТип()
            {
                Адрес = new АдресТип { Item = receiverAddress },
                ИдСв = new СвПродПокТипИдСв { Item = ReciverInfo },
            };
        }

        //Продавец
        private void UpdateConectionInfo(Файл documentBody, IDocument document)
        {
            // Connection.Address is dereferenced below without a check, so a connection without an
            // address cannot pass this step.
            var senderAddress = document.Connection.Address;

            // The seller address is always built as a Russian address. Office maps to Кварт,
            // RegionCode maps to КодРегион, and Region maps to Район.
            object senderAddressType = new АдрРФТип()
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

            #region Заполнение информации о продавце
            // Stays null for any taxpayer type not listed below, which leaves the seller ИдСв
            // choice empty.
            object sellerInfo = null;
            switch (document.Connection.Company.TaxpayerType)
            {
                case TaxpayerTypeEnum.Organization:
                    {
                        // The KPP comes from ConnectionHelper.GetKppWithCheck on the whole
                        // connection rather than from a field of the company.
                        sellerInfo = new СвПродПокТипИдСвСвЮЛ()
                        {
                            НаимОрг = document.Connection.Company.CompanyFullName,
                            КПП = ConnectionHelper.GetKppWithCheck(document.Connection),
                            ИННЮЛ = document.Connection.Company.InnString
                        };
                        break;
                    }
                // Both individual taxpayer kinds produce the same person block, with name parts
                // and ИННФЛ.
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

            // A new Документ replaces the old one, so everything previously held under it is
            // dropped, including any buyer or consignee data. The shipper choice is set to the
            // ОнЖе enum value instead of a separate shipper block.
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
            // The container is reused if present so that an existing ИдПок or СвОЭДОтпр is kept;
            // only the sender identifier is overwritten.
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
        } 
        #endregion

        /// <summary>
        /// Вернуть версию структуры документа, соответствующую данному тразформеру
        /// </summary>
        protected override decimal? GetVersion(Файл documentBody)
        {
            // The version is the constant 5.01 whatever the body holds; the documentBody argument
            // is not read.
            return 5.01m;
        }

    }
}
