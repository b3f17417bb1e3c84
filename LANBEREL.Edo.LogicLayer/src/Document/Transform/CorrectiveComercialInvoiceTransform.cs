/*
 * Fills selected parts of a deserialized corrective invoice body (the Файл type from the format
 * namespace aliased as EdoTypes) with data from the IDocument record and from settings.
 * TransformBody is the single entry point. It tests the updateMode given to the constructor one
 * flag at a time and runs the matching step, changing the body in place and returning that same
 * object. The connection step writes СвПрод and СвУчДокОбор.ИдОтпр, the contracting-party step
 * writes СвПокуп and ИдПок, and the specop step writes СвОЭДОтпр. Each step creates the shared
 * parent nodes only when they are null, so any combination of steps can run without one erasing
 * another's output.
 */
using System;
using System.IO;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using EdoTypes = Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_01_03;
using AddressType = LANBEREL.Edo.DAL.Enums.AddressType;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
	public class CorrectiveComercialInvoiceTransform:AbstractBodyTransform<EdoTypes.Файл>
	{
		#region .Ctors
		/// <summary>
		/// settings is used only by the specop step and varResources only for the program-version
		/// stamp; updateMode goes to the base class and is read back as the inherited _updateMode
		/// in TransformBody.
		/// </summary>
		public CorrectiveComercialInvoiceTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources):base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
        }
		#endregion

		#region Fields

	    /// <summary>
	    /// Source of ИдЭДО, НаимОрг and ИННЮЛ for СвОЭДОтпр; the values are read at each specop
	    /// update rather than copied in the constructor.
	    /// </summary>
	    private IEdoSettingsService _settings;

	    /// <summary>
	    /// Supplies ProductVersion, which is written into ВерсПрог when DocumentInfoUpdate is
	    /// requested.
	    /// </summary>
	    private IVariableResources _varResources;

		#endregion

		#region Methods

        /// <summary>
        /// Steps run in a fixed order, and each is skipped unless its flag is in _updateMode; with
        /// no flags set the body comes back unchanged. The document record is only read, never
        /// modified.
        /// </summary>
        protected override EdoTypes.Файл TransformBody(EdoTypes.Файл documentBody, IDocument document)
        {
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
            {
                // ИдФайл becomes the document name without directory or extension: a Name of
                // "out/inv_01.xml" gives "inv_01".
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);
            }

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
                // ProductVersion goes through ToString, so ВерсПрог holds whatever text that
                // value's type produces.
                documentBody.ВерсПрог = _varResources.ProductVersion.ToString();
            }

            return documentBody;
        }

        /// <summary>
        /// СвУчДокОбор is created only when missing, so ИдОтпр and ИдПок written by the other steps
        /// are kept, but СвОЭДОтпр is replaced as a whole on every call; the document argument is
        /// not read.
        /// </summary>
        private void UpdateSpecopInfo(EdoTypes.Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор
                                       ??
                                       new EdoTypes.ФайлСвУчДокОбор();

            documentBody.СвУчДокОбор.СвОЭДОтпр = new EdoTypes.ФайлСвУчДокОборСвОЭДОтпр
            {
                ИдЭДО = _settings.SpecopIdentifier,
                НаимОрг = _settings.SpecopName,
                ИННЮЛ = _settings.SpecopInn
            };
        }

        /// <summary>
        /// Builds ИдПок and the СвПокуп block from document.AssociateContractingParty; СвПокуп is
        /// replaced outright, while the enclosing СвУчДокОбор, Документ and СвКСчФ nodes are reused
        /// when present.
        /// </summary>
        private void UpdateContractingPartyInfo(EdoTypes.Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор
                                       ??
                                       new EdoTypes.ФайлСвУчДокОбор();

            documentBody.СвУчДокОбор.ИдПок = document.AssociateContractingParty.AbonentIdentifier;

            IAddress address = document.AssociateContractingParty.JuridicalAddress;

            // Stays null when the party has no juridical address or its AddressType is neither
            // Russian nor Foreign; in that case the Адрес wrapper is still written, with a null
            // Item.
            object addressModel = null;

            if (address != null)
            {
                switch (address.AddressType)
                {
                    case AddressType.Russian :
                        {
                            // Home, Apartment and Housing are not strings here, so they go through
                            // ?.ToString(): a missing value stays null instead of throwing.
                            addressModel = new EdoTypes.АдрРФТип
                            {
                                Город = address.City,
                                Дом = address.Home?.ToString(),
                                Индекс = address.Index,
                                Кварт = address.Apartment?.ToString(),
                                КодРегион = address.Region,
                                Корпус = address.Housing?.ToString(),
                                НаселПункт = address.InhabitedLocality,
                                Район = address.Area,
                                Улица = address.Street
                            };
                        }
                        break;
                    case AddressType.Foreign :
                        {
                            // A foreign address carries only a country code and free text; none of
                            // the structured fields are used.
                            addressModel = new EdoTypes.АдрИноТип
                            {
                                КодСтр = address.Country,
                                АдрТекст = address.ForeignAddress
                            };
                        }
                        break;
                }
            }

            // LegalInfo is read without a null check, unlike the address, so every contracting
            // party that reaches this step must have one.
            ILegalInfo legalInfo = document.AssociateContractingParty.LegalInfo;

            object IDSVInfo = null;

            // Any PartyLawType other than Individual or Legal leaves IDSVInfo null, and ИдСв is
            // then written with a null Item.
            switch (legalInfo.PartyLawType)
            {
                case LawType.Individual :
                    {
                        IDSVInfo = new EdoTypes.СвПродПокТипИдСвСвФЛ
                        {
                            ФИОИП = new EdoTypes.ФИОТип
                            {
                                Имя = legalInfo.FirstName,
                                Фамилия = legalInfo.LastName,
                                Отчество = legalInfo.MiddleName
                            },
                            ИННФЛ = legalInfo.Inn
                        };
                    }
                    break;
                case LawType.Legal :
                    {
                        IDSVInfo = new EdoTypes.СвПродПокТипИдСвСвЮЛ
                        {
                            НаимОрг = legalInfo.OrganizationName,
                            КПП = legalInfo.Kpp,
                            ИННЮЛ = legalInfo.Inn
                        };
                    }
                    break;
            }

            // Parent nodes are created only when absent, so СвПрод, which the connection step
            // writes into the same СвКСчФ, is kept.
            documentBody.Документ = documentBody.Документ ?? new EdoTypes.ФайлДокумент();

            documentBody.Документ.СвКСчФ = documentBody.Документ.СвКСчФ ?? new EdoTypes.ФайлДокументСвКСчФ();

            documentBody.Документ.СвКСчФ.СвПокуп = new EdoTypes.СвПродПокТип
            {
                Адрес = new EdoTypes.АдресТип
                {
                    Item = addressModel
                },
                ИдСв = new EdoTypes.СвПродПокТипИдСв
                {
                    Item = IDSVInfo
                }
            };
        }

        /// <summary>
        /// Builds СвПрод and ИдОтпр from the connection's company; only a Russian-format address is
        /// produced here, with no foreign branch.
        /// </summary>
        private void UpdateConectionInfo(EdoTypes.Файл documentBody, IDocument document)
        {
            IConnection connection = document.Connection;

            // This address is the Infrastructure entity, whose members differ from the
            // contracting-party IAddress: its values go in without conversion, Район takes Region
            // and КодРегион takes RegionCode, whereas the contracting-party mapping puts Region
            // into КодРегион.
            Infrastructure.DAL.Entities.IAddress address = document.Connection.Address;

            EdoTypes.АдрРФТип локСчФ = null;

            if (address != null)
            {
                локСчФ = new EdoTypes.АдрРФТип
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

            object документаКСчФ = null;

            // Organization maps to the СвЮЛ block, both individual taxpayer types share the СвФЛ
            // block, and any other TaxpayerType leaves the item null.
            switch (connection.Company.TaxpayerType)
            {
                case TaxpayerTypeEnum.Organization:
                    // КПП is taken from ConnectionHelper.GetKppWithCheck, given the whole
                    // connection, rather than straight from Company.
                    документаКСчФ = new EdoTypes.СвПродПокТипИдСвСвЮЛ
                    {
                        НаимОрг = connection.Company.CompanyFullName,
                        КПП = ConnectionHelper.GetKppWithCheck(connection),
                        ИННЮЛ = connection.Company.InnString
                    };
                    break;
                case TaxpayerTypeEnum.IndividualWithoutWorkers:
                case TaxpayerTypeEnum.IndividualWithWorkers:
                    документаКСчФ = new EdoTypes.СвПродПокТипИдСвСвФЛ
                    {
                        ФИОИП = new EdoTypes.ФИОТип
                        {
                            Имя = connection.Company.FirstName,
                            Фамилия = connection.Company.LastName,
                            Отчество = connection.Company.MiddleName
                        },
                        ИННФЛ = connection.Company.InnString
                    };
                    break;
            }

            documentBody.Документ = documentBody.Документ ?? new EdoTypes.ФайлДокумент();

            documentBody.Документ.СвКСчФ = documentBody.Документ.СвКСчФ ?? new EdoTypes.ФайлДокументСвКСчФ();

            documentBody.Документ.СвКСчФ.СвПрод = new EdoTypes.СвПродПокТип
            {
                Адрес = new EdoTypes.АдресТип
                {
                    Item = локСчФ
                },
                ИдСв = new EdoTypes.СвПродПокТипИдСв
                {
                    Item = документаКСчФ
                }
            };

            // This step runs first in TransformBody, so it may be the one that creates СвУчДокОбор
            // for the later steps to fill.
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор
                                       ??
                                       new EdoTypes.ФайлСвУчДокОбор();

            // ИдОтпр comes from the connection, and ИдПок from the contracting party, so each side
            // is identified by its own abonent identifier.
            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
        }

		#endregion
	}
}
