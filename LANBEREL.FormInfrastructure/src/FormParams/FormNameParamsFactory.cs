/*
 * Builds the catalog of values a form file name is made from, reading each one out of the form's
 * own parameter catalog. The identity entries depend on the representative law type. Without one,
 * the subscriber's INN and KPP are used; with one, the representative's INN and KPP are used. Both
 * branches then get the same tax, pension fund, period, exchange and company-name entries. Most
 * entries are lambdas that read formParams only when they run, not when they are added.
 */
using System;
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.Enums;

namespace LANBEREL.FormInfrastructure.FormParams
{
	/// <summary>
	/// Фабрика для подготовки параметров для генерации имени файла формы.
	/// </summary>
	public class FormNameParamsFactory : IFormNameParamsFactory
	{
			/// <summary>
			/// Получить параметры для генерации имени файла.
			/// </summary>
		public IParamsCatalog<FormNameCreateParams> CreateParams(IParamsCatalog<object> formParams)
		{
			var paramsCatalog = new ParamsCatalog<FormNameCreateParams>();
			// A null law type selects the subscriber branch; any non-null value selects the
			// representative branch.
			if (
				formParams.GetParameter<string>(FormParams.Representative.representativelawtype)
				== null)
			{
				paramsCatalog
					.AddParameter(FormNameCreateParams.IsIndividual, () =>
					{
						// The subscriber counts as an individual only when its INN, as text, has
						// exactly 12 characters: "123456789012" gives true, while a 10-character
						// or missing INN gives false.
						var result = false;
						// The parameter is read twice, once for the null test and once for
						// ToString, so a missing INN gives null instead of an exception.
						var abonentInn = formParams.GetParameter<object>(FormParams.Shared.abonentinn) != null ?
							formParams.GetParameter<object>(FormParams.Shared.abonentinn).ToString() : null;
						if (abonentInn != null && abonentInn.Length == 12)
						{
							result = true;
						}

						return result;
					})
					.AddParameter(FormNameCreateParams.Inn, () => { return formParams.GetParameter<object>(FormParams.Shared.abonentinn); })
					.AddParameter(FormNameCreateParams.Kpp, () => { return formParams.GetParameter<object>(FormParams.Shared.abonentkpp); });
			}
			else
			{
				// Here IsIndividual is a plain value fixed at this call. It is true only for the
				// exact, case-sensitive law type "individual".
				paramsCatalog.AddParameter(
						FormNameCreateParams.IsIndividual,
						formParams.GetParameter<string>(FormParams.Representative.representativelawtype) == "individual")
					.AddParameter(FormNameCreateParams.Inn, () => { return formParams.GetParameter<object>(FormParams.Representative.representativeinn); })
					.AddParameter(FormNameCreateParams.Kpp, () => { return formParams.GetParameter<object>(FormParams.Representative.representativekpp); });
			}
			// Both branches reach this point, so every catalog gets the same keys and only
			// IsIndividual, Inn and Kpp change source. Date is DateTime.Today taken when
			// CreateParams runs.
			paramsCatalog
				.AddParameter(FormNameCreateParams.RelayTaxCode, () => { return formParams.GetParameter<object>(FormParams.Tax.relaytaxcode); })
				.AddParameter(FormNameCreateParams.TargetTaxCode, () => { return formParams.GetParameter<object>(FormParams.Tax.targettaxcode); })
				.AddParameter(FormNameCreateParams.Date, DateTime.Today)
				.AddParameter(FormNameCreateParams.GUID, () =>
				{
					// The form's stored guid is used when present. Otherwise each run of this
					// lambda makes a new Guid, which is not written back to formParams.
					var guid = formParams.GetParameter<object>(FormParams.Other.guid);
					if (guid == null)
					{
						guid = Guid.NewGuid();
					}
					return ((Guid)guid).ToString().ToLower();
				})
				.AddParameter(FormNameCreateParams.TaxType, () => { return formParams.GetParameter<object>(FormParams.Tax.taxType); })
				.AddParameter(FormNameCreateParams.TaxSubtype, () => { return formParams.GetParameter<object>(FormParams.Tax.taxSubtype); })
				.AddParameter(FormNameCreateParams.TaxFinancialSecurityTypeCode, () => { return formParams.GetParameter<object>(FormParams.Tax.taxFinancialSecurityTypeCode); })
				.AddParameter(FormNameCreateParams.TypeOfActivity, () => { return formParams.GetParameter<object>(FormParams.Tax.taxactivitycode); })
				.AddParameter(FormNameCreateParams.TyoeOfDept, () => { return formParams.GetParameter<object>(FormParams.Tax.taxdeptcode); })
				.AddParameter(FormNameCreateParams.TaxFinTypecode, () => {return formParams.GetParameter<object>(FormParams.Tax.workactivitycode); })
				.AddParameter(FormNameCreateParams.PFROrgPackNumber, () => { return formParams.GetParameter<object>(FormParams.PFR.pfrResultPackNumber); })
				.AddParameter(FormNameCreateParams.PFRRegNumber, () => { return formParams.GetParameter<object>(FormParams.PFR.pfrRegNumber); })
				.AddParameter(FormNameCreateParams.PFRDepartmentNumber, () => { return formParams.GetParameter<object>(FormParams.PFR.pfrDepartmentNumber); })
				.AddParameter(FormNameCreateParams.PFRPackDate, () =>
				{
					// The pack date is passed on as stored, with no conversion here.
					return formParams.GetParameter<object>(FormParams.PFR.pfrPackDate);
				})
				.AddParameter(FormNameCreateParams.PFROrgUnit, () => { return formParams.GetParameter<object>(FormParams.PFR.pfrOrgUnit); })
				.AddParameter(FormNameCreateParams.PFRUnitPackNumber, () => { return formParams.GetParameter<object>(FormParams.PFR.pfrUnitPackNumber); })
				.AddParameter(FormNameCreateParams.RegNum, () => { return formParams.GetParameter<object>(FormParams.Pribevio.abonentfssregnumber); })
				.AddParameter(FormNameCreateParams.YearNum, () => { return formParams.GetParameter<object>(FormParams.Shared.yearnum); })
				.AddParameter(FormNameCreateParams.QuartNum, () => { return formParams.GetParameter<object>(FormParams.Shared.quartnum); })
				.AddParameter(FormNameCreateParams.Reportingyear, () => { return formParams.GetParameter<object>(FormParams.Shared.reportingyear); })
				.AddParameter(FormNameCreateParams.Reportingperiod, () => { return formParams.GetParameter<object>(FormParams.Shared.reportingperiod); })
				.AddParameter(FormNameCreateParams.RegisterNumberForToday, () => { return formParams.GetParameter<object>(FormParams.Pribevio.registerNumberForToday); })
				.AddParameter(FormNameCreateParams.EDORecipientID, () => { return formParams.GetParameter<object>(FormParams.Edo.recipientID); })
				.AddParameter(FormNameCreateParams.EDOSubmiterID, () => { return formParams.GetParameter<object>(FormParams.Edo.submiterID); })
				.AddParameter(FormNameCreateParams.FsrarFormCode, () => { return formParams.GetParameter<object>(FormParams.Fsrar.formCode); })
				.AddParameter(FormNameCreateParams.FullCompanyName, () => { return formParams.GetParameter<object>(FormParams.Shared.abonentfullname); })
				.AddParameter(FormNameCreateParams.ShortCompanyName, () => { return formParams.GetParameter<object>(FormParams.Shared.abonentShortName); });
			return paramsCatalog;
		}
	}
}
