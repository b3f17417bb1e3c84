/*
 * Turns flat string keys into text values read from an injected parameter catalog. The catalog is
 * stored once at construction; each GetParameter call reads the entry or entries its key maps to
 * and converts them by a rule chosen per key: a plain string cast, ToString with an empty-string
 * fallback, one member of an address object, Guid formatting, or JSON serialization. Nothing is
 * cached, so every call sees the catalog's current contents. A missing catalog and any unmatched
 * key both end in an exception rather than a null result.
 */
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
		/// Source of every value; it may be null because the constructor does not check it, and it
		/// is consulted afresh on each lookup.
		/// </summary>
		private readonly IParamsCatalog<object> _catalog;

		/// <summary>
		/// Accepts a null catalog; the failure shows up only when GetParameter is first called.
		/// </summary>
		public ParametersJsProxy(IParamsCatalog<object> catalog)
		{
			_catalog = catalog;
		}

		/// <summary>
		/// Maps one key to a catalog entry and returns it as text. Matching is ordinal and
		/// case-sensitive, so "INN" matches but "inn" falls through to the final throw. Unless a
		/// case notes otherwise, an unset entry yields null, and an entry of a non-string type
		/// throws InvalidCastException from the (string) cast.
		/// </summary>
		public string GetParameter(string name)
		{
			// Checked per call rather than in the constructor, so a proxy built without a catalog
			// fails here with a generic Exception before any key is examined.
			if (_catalog == null)
			{
				throw new Exception("Каталог параметров не установлен");
			}

			// Case labels are the accepted keys, exactly as written; changing a label changes the
			// key that must be passed, and the old key then reaches the final throw.
			switch (name)
			{
				case "INN":
					return (string)_catalog.GetParameter(FormParams.Shared.abonentinn);
				case "KPP":
					return (string)_catalog.GetParameter(FormParams.Shared.abonentkpp);
				case "PERIOD":
					return (string)_catalog.GetParameter(FormParams.Shared.reportingperiod);
				case "pfr_month":
					// Uses ToString instead of a cast, so the entry may hold a non-string value: a
					// value of 3 gives "3", and an unset entry gives "" rather than null.
					return (_catalog.GetParameter(FormParams.PFR.pfrReportingMonth) ?? "").ToString();
				case "pfr_year":
					// A plain cast here, so unlike pfr_month a non-string year entry throws
					// InvalidCastException instead of being converted.
					return (string)_catalog.GetParameter(FormParams.PFR.pfrReportingYear);
				case "pfr_period":
					return (string)_catalog.GetParameter(FormParams.PFR.reportingQuarter);
				case "YEAR":
					return (string)_catalog.GetParameter(FormParams.Shared.reportingyear);
				case "COMPANY":
					return (string)_catalog.GetParameter(FormParams.Shared.abonentfullname);
				case "company_short":
					return (string)_catalog.GetParameter(FormParams.Shared.abonentShortName);
				case "IFNS":
					return (string)_catalog.GetParameter(FormParams.Tax.targettaxcode);
				case "HAS_PROCURATION":
					// Same empty-string fallback; a bool entry renders through ToString, so true
					// becomes "True" and an unset entry becomes "".
					return (_catalog.GetParameter(FormParams.Tax.hasProcuration) ?? "").ToString();
				case "IFNS_NAME":
					return (string)_catalog.GetParameter(FormParams.Tax.targettaxname);
				case "RELAY_TAX_CODE":
					return (string)_catalog.GetParameter(FormParams.Tax.relaytaxcode);
				case "FILE_NAME":
					// The value handed out is the documentid entry itself; no extension or path is
					// added here.
					return (string)_catalog.GetParameter(FormParams.Shared.documentid);
				case "PROG_VERS":
					return (string)_catalog.GetParameter(FormParams.Other.programversion);
				case "prog_name_and_version":
					return (string)_catalog.GetParameter(FormParams.PFR.programNameAndVersion);
				case "DOCUMENT_GUID":
					// Unboxes to Guid, so an unset entry throws NullReferenceException and a
					// non-Guid value throws InvalidCastException; the "D" format gives 32 hex
					// digits in 8-4-4-4-12 hyphen-separated groups without braces, then
					// lower-cased.
					return ((Guid)_catalog.GetParameter(FormParams.Other.guid)).ToString("D").ToLower();
				case "signer_type": // nalog
					return (string)_catalog.GetParameter(FormParams.Tax.signertype);
				case "signer_firstname":
					return (string)_catalog.GetParameter(FormParams.Shared.signerFirstName);
				case "signer_secondname":
					// The secondname key reads the last-name entry; ip_secondname below does the
					// same for the individual* entries.
					return (string)_catalog.GetParameter(FormParams.Shared.signerLastName);
				case "signer_middlename":
					return (string)_catalog.GetParameter(FormParams.Shared.signerPatronymic);
				case "signer_post":
					return (string)_catalog.GetParameter(FormParams.Shared.signerPost);
				case "okved":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.OKVED);
				case "oktmo":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.OKTMO);
				case "okato":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.OKATO);
				case "okopf":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.OKOPF);
				case "okfs":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.OKFS);
				case "okogu":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.OKOGU);
				case "okdp":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.OKDP);
				case "subordination_code":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.SubordinationCode);
				case "head_org_reg_number":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.HeadOrgRegNumber);
				case "phone":
					return (string)_catalog.GetParameter(FormParams.Shared.abonentPhoneNumber);
				case "address_index":
					// Each address key fetches the whole address object again and returns one
					// member of it; a missing address gives null through ?., and an entry that is
					// not an IAddress throws InvalidCastException. Key-to-member pairs differ in
					// wording: district reads Region, block reads Housing, apartment reads Office.
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.address))?.Postcode;
				case "address_region_code":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.address))?.RegionCode;
				case "address_city":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.address))?.City;
				case "address_locality":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.address))?.Locality;
				case "address_district":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.address))?.Region;
				case "address_street":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.address))?.Street;
				case "address_house":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.address))?.House;
				case "address_block":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.address))?.Housing;
				case "address_apartment":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.address))?.Office;
				case "address_index_fact":
					// The _fact keys repeat the same member mapping against the separate
					// factAddress entry.
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.factAddress))?.Postcode;
				case "address_region_code_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.factAddress))?.RegionCode;
				case "address_city_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.factAddress))?.City;
				case "address_locality_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.factAddress))?.Locality;
				case "address_district_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.factAddress))?.Region;
				case "address_street_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.factAddress))?.Street;
				case "address_house_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.factAddress))?.House;
				case "address_block_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.factAddress))?.Housing;
				case "address_apartment_fact":
					return ((IAddress)_catalog.GetParameter(FormParams.Shared.factAddress))?.Office;
				case "abonent_address":
					return (string)_catalog.GetParameter(FormParams.Pribevio.abonentAddress);
				case "zendatra_abonent_code":
					return (string)_catalog.GetParameter(FormParams.Tax.medoAbonent);
				case "ogrn":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.OGRN);
				case "ip_firstname":
					// The ip_ keys read the individual* entries, which are separate from the
					// signer_ entries above.
					return (string)_catalog.GetParameter(FormParams.Shared.individualFirstName);
				case "ip_secondname":
					return (string)_catalog.GetParameter(FormParams.Shared.individualLastName);
				case "ip_middlename":
					return (string)_catalog.GetParameter(FormParams.Shared.individualPatronymic);
				case "SNILS":
					return (string)_catalog.GetParameter(FormParams.Shared.snils);
				case "pfr_reg_number":
					return (string)_catalog.GetParameter(FormParams.PFR.pfrRegNumber);
				case "pfr_code":
					return (string)_catalog.GetParameter(FormParams.PFR.pfrDepartmentCode);
				case "pribevio_reg_number":
					return (string)_catalog.GetParameter(FormParams.Pribevio.abonentfssregnumber);
				case "okpo_code":
					return (string)_catalog.GetParameter(FormParams.OrgCodes.OKPO);
				case "hasAccountantCertificate":
					// Same ToString-with-empty-fallback rule as HAS_PROCURATION.
					return (_catalog.GetParameter(FormParams.Tax.hasAccountantCertificate) ?? "").ToString();
				case "AccountantLastName":
					// These Accountant keys read Tax entries, while the headAccountant keys
					// further down read Shared accountant entries; the two sets are distinct
					// catalog entries.
					return (string)_catalog.GetParameter(FormParams.Tax.AccountantLastName);
				case "AccountantFirstName":
					return (string)_catalog.GetParameter(FormParams.Tax.AccountantFirstName);
				case "AccountantMiddleName":
					return (string)_catalog.GetParameter(FormParams.Tax.AccountantMiddleName);
				case "DEPARTMENT":
					return (string)_catalog.GetParameter(FormParams.Tax.taxdeptcode);
				case "procuration_document_name":
					return (string)_catalog.GetParameter(FormParams.Tax.procurationDocumentName);
				case "representativename":
					return (string)_catalog.GetParameter(FormParams.Representative.representativename);
				case "representer_inn":
					return (string)_catalog.GetParameter(FormParams.Representative.representativeinn);
				case "representer_kpp":
					return (string)_catalog.GetParameter(FormParams.Representative.representativekpp);
				case "representer_type":
					return (string)_catalog.GetParameter(FormParams.Representative.representativelawtype);
				case "representer_short":
					return (string)_catalog.GetParameter(FormParams.Representative.representativeShortName);
				case "representer_phone":
					return (string)_catalog.GetParameter(FormParams.Representative.representativePhoneNumber);
				case "representer_email":
					return (string)_catalog.GetParameter(FormParams.Representative.representativeEmail);
				case "representer_pfr_reg_number":
					return (string)_catalog.GetParameter(FormParams.Representative.representativePfrRegNumber);
				case "representer_snils":
					return (string)_catalog.GetParameter(FormParams.Representative.representativeSnils);
				case "representer_address_index":
					// Representative address keys use the same component mapping, against
					// representativeAddress here and against representativeFactAddress in the
					// fact_rep_ group below.
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeAddress))?.Postcode;
				case "representer_address_region_code":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeAddress))?.RegionCode;
				case "representer_address_city":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeAddress))?.City;
				case "representer_address_locality":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeAddress))?.Locality;
				case "representer_address_district":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeAddress))?.Region;
				case "representer_address_street":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeAddress))?.Street;
				case "representer_address_house":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeAddress))?.House;
				case "representer_address_block":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeAddress))?.Housing;
				case "representer_address_apartment":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeAddress))?.Office;
				case "fact_rep_address_index":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeFactAddress))?.Postcode;
				case "fact_rep_address_region_code":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeFactAddress))?.RegionCode;
				case "fact_rep_aaddress_city":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeFactAddress))?.City;
				case "fact_rep_aaddress_locality":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeFactAddress))?.Locality;
				case "fact_rep_aaddress_district":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeFactAddress))?.Region;
				case "fact_rep_aaddress_street":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeFactAddress))?.Street;
				case "fact_rep_aaddress_house":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeFactAddress))?.House;
				case "fact_rep_aaddress_block":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeFactAddress))?.Housing;
				case "fact_rep_address_apartment":
					return ((IAddress)_catalog.GetParameter(FormParams.Representative.representativeFactAddress))?.Office;
				case "representer_ogrn":
					return (string)_catalog.GetParameter(FormParams.Representative.representativeogrn);
				case "representer_ip_firstname":
					return (string)_catalog.GetParameter(FormParams.Representative.representativeIpFirstname);
				case "representer_ip_lastname":
					return (string)_catalog.GetParameter(FormParams.Representative.representativeIpLastname);
				case "representer_ip_middlename":
					return (string)_catalog.GetParameter(FormParams.Representative.representativeIpMiddlename);
				case "pfr_pack_number":
					return (string)_catalog.GetParameter(FormParams.PFR.pfrPackNumber);
				case "pfr_data_source":
					return (string)_catalog.GetParameter(FormParams.PFR.pfrDataSource);
				case "pfr_doc_enviroment":
					return (string)_catalog.GetParameter(FormParams.PFR.pfrDocumentEnviroment);
				case "pfr_doc_phase":
					return (string)_catalog.GetParameter(FormParams.PFR.pfrDocumentPhase);
				case "pfr_prog_version":
					return (string)_catalog.GetParameter(FormParams.PFR.programVersion);
				case "pfr_prog_name":
					return (string)_catalog.GetParameter(FormParams.PFR.programName);
				case "pfrRegistrationAddressType":
					return (string)_catalog.GetParameter(FormParams.PFR.pfrRegistrationAddressType);
				case "disabilitySheetState":
					return (string)_catalog.GetParameter(FormParams.Pribevio.disabilitySheetState);
				case "sign_infos":
					// Serialized with Json.NET rather than cast, so a structured entry reaches the
					// caller as a JSON string; an unset entry serializes to the four-character
					// text "null", not to a null reference.
					return Newtonsoft.Json.JsonConvert.SerializeObject(_catalog.GetParameter(FormParams.Sign.signInfos));
				case "email":
					return (string)_catalog.GetParameter(FormParams.Shared.abonentEmail);
				case "registryInfoName":
					return (string)_catalog.GetParameter(FormParams.Pribevio.registryInfoName);
				case "PRIBEVIO_PROG_VERS":
					return (string)_catalog.GetParameter(FormParams.Pribevio.programmVersion);
				case "PRIBEVIO_PROG_NAME":
					return (string)_catalog.GetParameter(FormParams.Pribevio.programmName);
				case "registerNumberForToday":
					return (string)_catalog.GetParameter(FormParams.Pribevio.registerNumberForToday);
				case "fsrar_activity_areas":
					// Both fsrar collections follow the same JSON rule, so an unset entry again
					// gives the string "null".
					return Newtonsoft.Json.JsonConvert.SerializeObject(_catalog.GetParameter(FormParams.Fsrar.activityAreas));
				case "fsrar_licenses":
					return Newtonsoft.Json.JsonConvert.SerializeObject(_catalog.GetParameter(FormParams.Fsrar.licenses));
				case "fsrar_prog_vers":
					return (string)_catalog.GetParameter(FormParams.Fsrar.programmVersion);
				case "fsrar_prog_name":
					return (string)_catalog.GetParameter(FormParams.Fsrar.programmName);
				case "bik":
					return (string)_catalog.GetParameter(FormParams.Shared.BIK);
				case "bankName":
					return (string)_catalog.GetParameter(FormParams.Shared.bankName);
				case "account":
					return (string)_catalog.GetParameter(FormParams.Shared.account);
				case "korrAccount":
					return (string)_catalog.GetParameter(FormParams.Shared.korrAccount);
				case "correctionNumber":
					return (string)_catalog.GetParameter(FormParams.Tax.CorrectionNumber);
				case "recipientNumberBankAccount":
					// The recipient keys read Edo entries, separate from the Shared bik, bankName,
					// account and korrAccount entries above.
					return (string)_catalog.GetParameter(FormParams.Edo.numberBankAccount);
				case "recipientBankName":
					return (string)_catalog.GetParameter(FormParams.Edo.bankName);
				case "recipientBik":
					return (string)_catalog.GetParameter(FormParams.Edo.bik);
				case "recipientKorrAccount":
					return (string)_catalog.GetParameter(FormParams.Edo.korrAccount);
				case "recipientPhoneNumber":
					return (string)_catalog.GetParameter(FormParams.Edo.recipientPhoneNumber);
				case "recipientEmail":
					return (string)_catalog.GetParameter(FormParams.Edo.recipientEmail);
				case "recipientOkpo":
					return (string)_catalog.GetParameter(FormParams.Edo.recipientOkpo);
				case "edoSellerXml":
					// Returned as stored; nothing here parses or escapes the XML text.
					return (string)_catalog.GetParameter(FormParams.Edo.sellerXml);
				case "edo_sender_id":
					return (string)_catalog.GetParameter(FormParams.Edo.submiterID);
				case "edo_recepient_id":
					return (string)_catalog.GetParameter(FormParams.Edo.recipientID);
				case "ceoFirstName":
					return (string)_catalog.GetParameter(FormParams.Shared.ceoFirstName);
				case "ceoLastName":
					return (string)_catalog.GetParameter(FormParams.Shared.ceoLastName);
				case "ceoPatronymic":
					return (string)_catalog.GetParameter(FormParams.Shared.ceoPatronymic);
				case "ceoPost":
					return (string)_catalog.GetParameter(FormParams.Shared.ceoPost);
				case "headAccountantFirstName":
					// Reads the Shared accountant entries, not the Tax-based ones behind the
					// Accountant keys above.
					return (string)_catalog.GetParameter(FormParams.Shared.accountantFirstName);
				case "headAccountantLastName":
					return (string)_catalog.GetParameter(FormParams.Shared.accountantLastName);
				case "headAccountantPatronymic":
					return (string)_catalog.GetParameter(FormParams.Shared.accountantPatronymic);
				case "talrefen_prog_version":
					return (string)_catalog.GetParameter(FormParams.Talrefen.programmVersion);
				case "talrefen_prog_name":
					return (string)_catalog.GetParameter(FormParams.Talrefen.programmName);
				case "companyIdentifier":
					// Accepts any entry type through ToString, but unlike the ?? "" cases an unset
					// entry stays null.
					return (_catalog.GetParameter(FormParams.Shared.companyIdentifier))?.ToString();
				case "isTicket":
					// An entry the IsNull extension reports as null reads as "False"; otherwise
					// the entry is fetched a second time and its ToString is returned, so a bool
					// true gives "True".
					return _catalog.GetParameter(FormParams.Pribevio.isTicket).IsNull()
						? "False"
						: (_catalog.GetParameter(FormParams.Pribevio.isTicket)).ToString();
			}

			// Reached for any key that no case matches, including a null name, which matches no
			// case and leaves the name part of the message empty.
			throw new Exception($"Неизвестный параметр {name}");
		}
	}
}
