/*
 * Fills a corrective invoice body in place in the same way as CorrectiveComercialInvoiceTransform,
 * but works on the Файл type and its parts from the ON_KORSFAKT_1_911_01_05_02_01 namespace, each
 * brought in under its own alias. TransformBody checks the updateMode flags in a fixed order and
 * calls the connection, contracting-party and specop steps. These steps share the СвУчДокОбор,
 * Документ and СвКСчФ nodes and create them only when null. Two things set this class apart: the
 * specop INN falls back to the company's INN when the setting is empty, and GetVersion reports a
 * fixed 5.02 for every body.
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
using АдресТип=Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.АдресТип;
using АдрИноТип=Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.АдрИноТип;
using АдрРФТип=Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.АдрРФТип;
using Файл=Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.Файл;
using ФайлДокумент=Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.ФайлДокумент;
using ФайлДокументСвКСчФ=Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.ФайлДокументСвКСчФ;
using ФайлСвУчДокОбор=Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.ФайлСвУчДокОбор;
using ФайлСвУчДокОборСвОЭДОтпр=Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.ФайлСвУчДокОборСвОЭДОтпр;
using ФИОТип=Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.ФИОТип;
using СвПродПокТип=Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.СвПродПокТип;
using СвПродПокТипИдСв=Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.СвПродПокТипИдСв;
using СвПродПокТипИдСвСвФЛ=Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.СвПродПокТипИдСвСвФЛ;
using СвПродПокТипИдСвСвЮЛ=Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.СвПродПокТипИдСвСвЮЛ;
using AddressType = LANBEREL.Edo.DAL.Enums.AddressType;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
	public class CorrectiveComercialInvoiceTransform502:AbstractBodyTransform<Файл>
	{
		#region .Ctors
		/// <summary>
		/// updateMode is passed to the base class and becomes the inherited _updateMode; settings
		/// and varResources are kept for the specop and version steps.
		/// </summary>
		public CorrectiveComercialInvoiceTransform502(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources):base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
        }
		#endregion

		#region Fields

	    /// <summary>
	    /// Provides the specop identifier, name and INN; an empty INN setting is covered by the
	    /// fallback in UpdateSpecopInfo.
	    /// </summary>
	    private IEdoSettingsService _settings;

	    /// <summary>
	    /// Supplies ProductVersion for ВерсПрог.
	    /// </summary>
	    private IVariableResources _varResources;

		#endregion

		#region Methods

        /// <summary>
        /// Mutates documentBody and returns the same instance; flags are tested in a fixed order
        /// (identifier, connection, contracting party, specop, version), and absent flags skip
        /// their step.
        /// </summary>
        protected override Файл TransformBody(Файл documentBody, IDocument document)
        {
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
            {
                // ИдФайл is the document name with directory and extension removed: "a/b/file.xml"
                // becomes "file".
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
                // The version stamp is the text form of ProductVersion, written only when
                // DocumentInfoUpdate is set.
                documentBody.ВерсПрог = _varResources.ProductVersion.ToString();
            }

            return documentBody;
        }

        /// <summary>
        /// Reuses an existing СвУчДокОбор so ИдОтпр and ИдПок survive, but replaces СвОЭДОтпр
        /// entirely each time.
        /// </summary>
        private void UpdateSpecopInfo(Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор
                                       ??
                                       new ФайлСвУчДокОбор();

            // ИННЮЛ uses SpecopInn when it has text; when it is null or empty,
            // document.Connection.Company.InnString is written instead, so only then is the
            // document read here.
            documentBody.СвУчДокОбор.СвОЭДОтпр = new ФайлСвУчДокОборСвОЭДОтпр
            {
                ИдЭДО = _settings.SpecopIdentifier,
                НаимОрг = _settings.SpecopName,
                ИННЮЛ = string.IsNullOrEmpty(_settings.SpecopInn) ? document.Connection.Company.InnString : _settings.SpecopInn
            };
        }

        /// <summary>
        /// Writes ИдПок and a fresh СвПокуп from document.AssociateContractingParty, keeping any
        /// existing Документ and СвКСчФ so that СвПрод from the connection step is not lost.
        /// </summary>
        private void UpdateContractingPartyInfo(Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор
                                       ??
                                       new ФайлСвУчДокОбор();

            documentBody.СвУчДокОбор.ИдПок = document.AssociateContractingParty.AbonentIdentifier;

            IAddress address = document.AssociateContractingParty.JuridicalAddress;

            // Null when JuridicalAddress is null or its AddressType is neither Russian nor
            // Foreign; Адрес is then still created, holding a null Item.
            object addressModel = null;

            if (address != null)
            {
                switch (address.AddressType)
                {
                    case AddressType.Russian :
                        {
                            // Home, Apartment and Housing are converted with ?.ToString(), so null
                            // values pass through as null.
                            addressModel = new АдрРФТип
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
                            // For foreign addresses only КодСтр and АдрТекст are filled.
                            addressModel = new АдрИноТип
                            {
                                КодСтр = address.Country,
                                АдрТекст = address.ForeignAddress
                            };
                        }
                        break;
                }
            }

            // PartyLawType is read directly from LegalInfo, so the contracting party must carry
            // LegalInfo for this step to run.
            ILegalInfo legalInfo = document.AssociateContractingParty.LegalInfo;

            object IDSVInfo = null;

            // Individual yields the СвФЛ block with the person's name parts and ИННФЛ, Legal
            // yields the СвЮЛ block with name, КПП and ИННЮЛ, and any other value leaves IDSVInfo
            // null.
            switch (legalInfo.PartyLawType)
            {
                case LawType.Individual :
                    {
                        IDSVInfo = new СвПродПокТипИдСвСвФЛ
                        {
                            ФИОИП = new ФИОТип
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
                        IDSVInfo = new СвПродПокТипИдСвСвЮЛ
                        {
                            НаимОрг = legalInfo.OrganizationName,
                            КПП = legalInfo.Kpp,
                            ИННЮЛ = legalInfo.Inn
                        };
                    }
                    break;
            }

            // Created only when missing, so running both party steps fills one СвКСчФ with both
            // СвПрод and СвПокуп.
            documentBody.Документ = documentBody.Документ ?? new ФайлДокумент();

            documentBody.Документ.СвКСчФ = documentBody.Документ.СвКСчФ ?? new ФайлДокументСвКСчФ();

            documentBody.Документ.СвКСчФ.СвПокуп = new СвПродПокТип
            {
                Адрес = new АдресТип
                {
                    Item = addressModel
                },
                ИдСв = new СвПродПокТипИдСв
                {
                    Item = IDSVInfo
                }
            };
        }

        /// <summary>
        /// Builds СвПрод and ИдОтпр from document.Connection; the address is always mapped as a
        /// Russian address.
        /// </summary>
        private void UpdateConectionInfo(Файл documentBody, IDocument document)
        {
            IConnection connection = document.Connection;

            // Unlike the contracting-party address, this entity's fields are assigned as they are,
            // and its names map differently: Region fills Район, RegionCode fills КодРегион and
            // Office fills Кварт.
            LANBEREL.Infrastructure.DAL.Entities.IAddress address = document.Connection.Address;

            АдрРФТип локСчФ = null;

            if (address != null)
            {
                локСчФ = new АдрРФТип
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

            // Organization gives the СвЮЛ block, whose КПП comes from
            // ConnectionHelper.GetKppWithCheck; both individual types give the СвФЛ block; other
            // values leave the item null.
            switch (connection.Company.TaxpayerType)
            {
                case TaxpayerTypeEnum.Organization:
                    документаКСчФ = new СвПродПокТипИдСвСвЮЛ
                    {
                        НаимОрг = connection.Company.CompanyFullName,
                        КПП = ConnectionHelper.GetKppWithCheck(connection),
                        ИННЮЛ = connection.Company.InnString
                    };
                    break;
                case TaxpayerTypeEnum.IndividualWithoutWorkers:
                case TaxpayerTypeEnum.IndividualWithWorkers:
                    документаКСчФ = new СвПродПокТипИдСвСвФЛ
                    {
                        ФИОИП = new ФИОТип
                        {
                            Имя = connection.Company.FirstName,
                            Фамилия = connection.Company.LastName,
                            Отчество = connection.Company.MiddleName
                        },
                        ИННФЛ = connection.Company.InnString
                    };
                    break;
            }

            documentBody.Документ = documentBody.Документ ?? new ФайлДокумент();

            documentBody.Документ.СвКСчФ = documentBody.Документ.СвКСчФ ?? new ФайлДокументСвКСчФ();

            documentBody.Документ.СвКСчФ.СвПрод = new СвПродПокТип
            {
                Адрес = new АдресТип
                {
                    Item = локСчФ
                },
                ИдСв = new СвПродПокТипИдСв
                {
                    Item = документаКСчФ
                }
            };

            // As the first step in TransformBody, this may create СвУчДокОбор, which the later
            // steps then reuse.
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор
                                       ??
                                       new ФайлСвУчДокОбор();

            // ИдОтпр is the connection's abonent identifier.
            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
        }

        /// <summary>
        /// Overrides the base version hook with a constant: 5.02 is returned regardless of
        /// documentBody's content.
        /// </summary>
        protected override decimal? GetVersion(Файл documentBody)
        {
            return 5.02m;
        }

		#endregion
	}
}
