using System;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;

// ReSharper disable StringLiteralTypo

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
	/// <summary>
	/// Прокси для получения параметров (ответственность - аггрегация всех методав получения значений параметров для скриптов)
	/// </summary>
	internal class ParametersJsProxy : IParametersJsProxy
	{
		/// <summary>
		/// Every lookup goes through this catalog; values come back as object and each case casts
		/// or converts them to the string the script receives.
		/// </summary>
		private readonly IParamsCatalog<object> _catalog;

		public ParametersJsProxy(IParamsCatalog<object> catalog)
		{
			_catalog = catalog;
		}

		public string GetParameter(string name)
		{
			// Checked per call rather than in the constructor, so a proxy built without a catalog
			// can be created but fails on the first parameter request with this message.
			if (_catalog == null)
			{
				throw new Exception("Каталог параметров не установлен");
			}

			// Keys are matched case-sensitively and exactly as scripts send them, so renaming or
			// correcting a key breaks every form script that uses the old spelling.
			switch (name)
			{
				case "INN":
					return (string)_catalog.GetParameter(FormParams.Shared.Inn);
				case "KPP":
					return (string)_catalog.GetParameter(FormParams.Shared.Kpp);
				case "PERIOD":
					return (string)_catalog.GetParameter(FormParams.Shared.Period);
				case "pfr_month":
					// Converted with ToString instead of cast, so a non-string stored value still
					// reaches the script; a null value becomes an empty string rather than null.
					return (_catalog.GetParameter(FormParams.PFR.Month) ?? "").ToString();
				case "pfr_year":
					return (string)_catalog.GetParameter(FormParams.PFR.Year);
				case "pfr_period":
					return (string)_catalog.GetParameter(FormParams.PFR.Period);
				case "YEAR":
					return (string)_catalog.GetParameter(FormParams.Shared.Year);
				case "COMPANY":
					return (string)_catalog.GetParameter(FormParams.Shared.OrganizationFullName);
				case "company_short":
					return (string)_catalog.GetParameter(FormParams.Shared.OrganizationShortName);
				case "IFNS":
					return (string)_catalog.GetParameter(FormParams.Tax.Ifns);
				case "HAS_PROCURATION":
					// A flag parameter: converted with ToString so a non-string value such as a
					// bool reaches the script as text, and a missing value becomes an empty
					// string.
					return (_catalog.GetParameter(FormParams.Tax.IsProxyPresented) ?? "").ToString();
				case "IFNS_NAME":
					return (string)_catalog.GetParameter(FormParams.Tax.IfnsName);
				case "RELAY_TAX_CODE":
					return (string)_catalog.GetParameter(FormParams.Tax.RelayTaxCode);
				case "FILE_NAME":
					return (string)_catalog.GetParameter(FormParams.Shared.FileName);
				case "PROG_VERS":
					return (string)_catalog.GetParameter(FormParams.Other.ProgramVersion);
				case "prog_name_and_version":
					return (string)_catalog.GetParameter(FormParams.PFR.ProgramNameAndVersion);
				case "DOCUMENT_GUID":
					// Unboxed directly to Guid, so a null or non-Guid value throws. Example: a
					// Guid comes back as "3f2504e0-4f89-11d3-9a0c-0305e82c3301", hyphenated and
					// lower-case.
					return ((Guid)_catalog.GetParameter(FormParams.Other.DocumentGuid)).ToString("D").ToLower();
				// Plain casts like this one throw InvalidCastException when the stored value is
				// not a string, and return null to the script when it is missing.
				case "signer_type": // nalog
					return (string)_catalog.GetParameter(FormParams.Tax.SignerType);
				case "signer_firstname":
					return (string)_catalog.GetParameter(FormParams.Shared.SignerFirstName);
				case "signer_secondname":
					return (string)_catalog.GetParameter(FormParams.Shared.SignerLastName);
				case "signer_middlename":
					return (string)_catalog.GetParameter(FormParams.Shared.SignerMiddleName);
				case "signer_post":
					return (string)_catalog.GetParameter(FormParams.Shared.SignerPost);
				case "okved":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.Okved);
				case "oktmo":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.Oktmo);
				case "okato":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.Okato);
				case "okopf":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.Okopf);
				case "okfs":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.Okfs);
				case "okogu":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.Okogu);
				case "okdp":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.Okdp);
				case "subordination_code":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.SubordinationCode);
				case "head_org_reg_number":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.HeadOrgRegNumber);
				case "phone":
					return (string)_catalog.GetParameter(FormParams.Shared.Phone);
				case "address_index":
					// All address keys follow this pattern: the parameter is cast to IAddress and
					// a missing address yields null instead of throwing. The district key reads
					// Region, block reads Housing and apartment reads Office.
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.Address))?.Postcode;
				case "address_region_code":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.Address))?.RegionCode;
				case "address_city":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.Address))?.City;
				case "address_locality":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.Address))?.Locality;
				case "address_district":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.Address))?.Region;
				case "address_street":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.Address))?.Street;
				case "address_house":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.Address))?.House;
				case "address_block":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.Address))?.Housing;
				case "address_apartment":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.Address))?.Office;
				case "address_index_fact":
					// Same field mapping as the legal address above, read from the separate fact
					// address parameter.
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.FactAddress))?.Postcode;
				case "address_region_code_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.FactAddress))?.RegionCode;
				case "address_city_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.FactAddress))?.City;
				case "address_locality_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.FactAddress))?.Locality;
				case "address_district_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.FactAddress))?.Region;
				case "address_street_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.FactAddress))?.Street;
				case "address_house_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.FactAddress))?.House;
				case "address_block_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.FactAddress))?.Housing;
				case "address_apartment_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.FactAddress))?.Office;
				case "abonent_address":
					return (string)_catalog.GetParameter(FormParams.Pribevio.AbonentAddress);
				case "zendatra_abonent_code":
					return (string)_catalog.GetParameter(FormParams.Tax.MedoAbonent);
				case "ogrn":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.Ogrn);
				case "ip_firstname":
					return (string)_catalog.GetParameter(FormParams.Shared.EmployerIndividualEntrepreneurFirstName);
				case "ip_secondname":
					return (string)_catalog.GetParameter(FormParams.Shared.EmployerIndividualEntrepreneurLastName);
				case "ip_middlename":
					return (string)_catalog.GetParameter(FormParams.Shared.EmployerIndividualEntrepreneurMiddleName);
				case "SNILS":
					return (string)_catalog.GetParameter(FormParams.Shared.Snils);
				case "pfr_reg_number":
					return (string)_catalog.GetParameter(FormParams.PFR.PfrRegistrationNumber);
				case "pfr_code":
					return (string)_catalog.GetParameter(FormParams.PFR.PfrCode);
				case "pribevio_reg_number":
					return (string)_catalog.GetParameter(FormParams.Pribevio.PribevioRegisterNumber);
				case "okpo_code":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.Okpo);
				case "hasAccountantCertificate":
					return (_catalog.GetParameter(FormParams.Tax.HasAccountantCertificate) ?? "").ToString();
				case "AccountantLastName":
					return (string)_catalog.GetParameter(FormParams.Tax.AccountantLastName);
				case "AccountantFirstName":
					return (string)_catalog.GetParameter(FormParams.Tax.AccountantFirstName);
				case "AccountantMiddleName":
					return (string)_catalog.GetParameter(FormParams.Tax.AccountantMiddleName);
				case "DEPARTMENT":
					return (string)_catalog.GetParameter(FormParams.Shared.Department);
				case "procuration_document_name":
					return (string)_catalog.GetParameter(FormParams.Tax.PowerOfAttorneyName);
				case "representativename":
					return (string)_catalog.GetParameter(FormParams.Representative.RepresentativeName);
				case "representer_inn":
					return (string)_catalog.GetParameter(FormParams.Representative.RepresentativeInn);
				case "representer_kpp":
					return (string)_catalog.GetParameter(FormParams.Representative.RepresentativeKpp);
				case "representer_type":
					return (string)_catalog.GetParameter(FormParams.Representative.RepresentativeType);
				case "representer_short":
					return (string)_catalog.GetParameter(FormParams.Representative.RepresentativeShortName);
				case "representer_phone":
					return (string)_catalog.GetParameter(FormParams.Representative.RepresentativePhone);
				case "representer_email":
					return (string)_catalog.GetParameter(FormParams.Representative.RepresentativeEmail);
				case "representer_pfr_reg_number":
					return (string)_catalog.GetParameter(FormParams.Representative.RepresentativePfrRegNumber);
				case "representer_snils":
					return (string)_catalog.GetParameter(FormParams.Representative.RepresentativeSnils);
				case "representer_address_index":
					// The representative's legal address, with the same field mapping as the
					// organisation's address.
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativeLegalAddress))?.Postcode;
				case "representer_address_region_code":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativeLegalAddress))?.RegionCode;
				case "representer_address_city":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativeLegalAddress))?.City;
				case "representer_address_locality":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativeLegalAddress))?.Locality;
				case "representer_address_district":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativeLegalAddress))?.Region;
				case "representer_address_street":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativeLegalAddress))?.Street;
				case "representer_address_house":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativeLegalAddress))?.House;
				case "representer_address_block":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativeLegalAddress))?.Housing;
				case "representer_address_apartment":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativeLegalAddress))?.Office;
				case "fact_rep_address_index":
					// Representative physical address; several of these keys are spelled
					// "aaddress" and scripts must use that exact spelling.
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativePhysicalAddress))?.Postcode;
				case "fact_rep_address_region_code":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativePhysicalAddress))?.RegionCode;
				case "fact_rep_aaddress_city":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativePhysicalAddress))?.City;
				case "fact_rep_aaddress_locality":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativePhysicalAddress))?.Locality;
				case "fact_rep_aaddress_district":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativePhysicalAddress))?.Region;
				case "fact_rep_aaddress_street":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativePhysicalAddress))?.Street;
				case "fact_rep_aaddress_house":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativePhysicalAddress))?.House;
				case "fact_rep_aaddress_block":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativePhysicalAddress))?.Housing;
				case "fact_rep_address_apartment":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.RepresentativePhysicalAddress))?.Office;
				case "representer_ogrn":
					return (string)_catalog.GetParameter(FormParams.Representative.RepresentativeOgrn);
				case "representer_ip_firstname":
					return (string)_catalog.GetParameter(FormParams.Representative.RepresentativeIpFirstName);
				case "representer_ip_lastname":
					return (string)_catalog.GetParameter(FormParams.Representative.RepresentativeIpLastName);
				case "representer_ip_middlename":
					return (string)_catalog.GetParameter(FormParams.Representative.RepresentativeIpMiddleName);
				case "pfr_pack_number":
					return (string)_catalog.GetParameter(FormParams.PFR.PackNumber);
				case "pfr_data_source":
					return (string)_catalog.GetParameter(FormParams.PFR.DataSource);
				case "pfr_doc_enviroment":
					return (string)_catalog.GetParameter(FormParams.PFR.DocumentEnvironment);
				case "pfr_doc_phase":
					return (string)_catalog.GetParameter(FormParams.PFR.DocumentPhase);
				case "pfr_prog_version":
					return (string)_catalog.GetParameter(FormParams.PFR.ProgramVersion);
				case "pfr_prog_name":
					return (string)_catalog.GetParameter(FormParams.PFR.ProgramName);
				case "pfrRegistrationAddressType":
					return (string)_catalog.GetParameter(FormParams.PFR.PfrRegistrationAddressType);
				case "disabilitySheetState":
					return (string)_catalog.GetParameter(FormParams.Pribevio.DisabilitySheetState);
				case "sign_infos":
					// Serialized to JSON because the value is a structure, not text; the script
					// has to parse it. A null value serializes to the string "null".
					return Newtonsoft.Json.JsonConvert.SerializeObject(_catalog.GetParameter(FormParams.Sign.SignInfos));
				case "email":
					return (string)_catalog.GetParameter(FormParams.Shared.Email);
				case "registryInfoName":
					return (string)_catalog.GetParameter(FormParams.Pribevio.TypeFormReport);
				case "PRIBEVIO_PROG_VERS":
					return (string)_catalog.GetParameter(FormParams.Pribevio.PribevioProgramVersion);
				case "PRIBEVIO_PROG_NAME":
					return (string)_catalog.GetParameter(FormParams.Pribevio.PribevioProgramName);
				case "registerNumberForToday":
					return (string)_catalog.GetParameter(FormParams.Pribevio.RegisterNumberForToday);
				case "fsrar_activity_areas":
					// Also returned as a JSON string, with "null" when the parameter is absent.
					return Newtonsoft.Json.JsonConvert.SerializeObject(_catalog.GetParameter(FormParams.Fsrar.FsrarActivityAreas));
				case "fsrar_licenses":
					return Newtonsoft.Json.JsonConvert.SerializeObject(_catalog.GetParameter(FormParams.Fsrar.FsrarLicenses));
				case "fsrar_prog_vers":
					return (string)_catalog.GetParameter(FormParams.Fsrar.FsrarProgramVersion);
				case "fsrar_prog_name":
					return (string)_catalog.GetParameter(FormParams.Fsrar.FsrarProgramName);
				case "bik":
					return (string)_catalog.GetParameter(FormParams.Shared.Bik);
				case "bankName":
					return (string)_catalog.GetParameter(FormParams.Shared.BankName);
				case "account":
					return (string)_catalog.GetParameter(FormParams.Shared.Account);
				case "korrAccount":
					return (string)_catalog.GetParameter(FormParams.Shared.KorrAccount);
				case "correctionNumber":
					return (string)_catalog.GetParameter(FormParams.Tax.BalanceCorrectionNumber);
				case "recipientNumberBankAccount":
					return (string)_catalog.GetParameter(FormParams.Edo.RecipientNumberBankAccount);
				case "recipientBankName":
					return (string)_catalog.GetParameter(FormParams.Edo.RecipientBankName);
				case "recipientBik":
					return (string)_catalog.GetParameter(FormParams.Edo.RecipientBik);
				case "recipientKorrAccount":
					return (string)_catalog.GetParameter(FormParams.Edo.RecipientKorrAccount);
				case "recipientPhoneNumber":
					return (string)_catalog.GetParameter(FormParams.Edo.RecipientPhoneNumber);
				case "recipientEmail":
					return (string)_catalog.GetParameter(FormParams.Edo.RecipientEmail);
				case "recipientOkpo":
					return (string)_catalog.GetParameter(FormParams.Edo.RecipientOkpo);
				case "edoSellerXml":
					return (string)_catalog.GetParameter(FormParams.Edo.EdoDocumentXml);
				case "edo_sender_id":
					return (string)_catalog.GetParameter(FormParams.Edo.EdoSenderId);
				case "edo_recepient_id":
					return (string)_catalog.GetParameter(FormParams.Edo.EdoReceiverId);
				case "ceoFirstName":
					return (string)_catalog.GetParameter(FormParams.Shared.CeoFirstName);
				case "ceoLastName":
					return (string)_catalog.GetParameter(FormParams.Shared.CeoLastName);
				case "ceoPatronymic":
					return (string)_catalog.GetParameter(FormParams.Shared.CeoPatronymic);
				case "ceoPost":
					return (string)_catalog.GetParameter(FormParams.Shared.CeoPost);
				case "headAccountantFirstName":
					return (string)_catalog.GetParameter(FormParams.Shared.HeadAccountantFirstName);
				case "headAccountantLastName":
					return (string)_catalog.GetParameter(FormParams.Shared.HeadAccountantLastName);
				case "headAccountantPatronymic":
					return (string)_catalog.GetParameter(FormParams.Shared.HeadAccountantPatronymic);
				case "talrefen_prog_version":
					return (string)_catalog.GetParameter(FormParams.Talrefen.TalrefenProgramVersion);
				case "talrefen_prog_name":
					return (string)_catalog.GetParameter(FormParams.Talrefen.TalrefenProgramName);
				case "companyIdentifier":
					// Any stored type is turned into text via ToString; a missing value yields
					// null, not an empty string.
					return (_catalog.GetParameter(FormParams.Shared.CompanyIdentifier))?.ToString();
				case "isTicket":
					// A missing flag is reported as "False" rather than null or empty, so scripts
					// can always compare against "True"/"False". The parameter is read twice, once
					// for the null test and once for the value.
					return _catalog.GetParameter(FormParams.Pribevio.IsTicket).IsNull()
						? "False"
						: (_catalog.GetParameter(FormParams.Pribevio.IsTicket)).ToString();
			}

			// Reached only for keys that match no case above; the message includes the requested
			// name to show which key a script asked for.
			throw new Exception($"Неизвестный параметр {name}");
		}
	}
}
