/*
 * Builds a file name from the department code, a report year and a replacement number. The year
 * and the number each come from the BSC parameter first, or from the EDR one when the BSC one is
 * null. An empty string is returned if any of the three is missing.
 */
using System;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;

namespace LANBEREL.Pribevio.FormInfrastructure.NameCreation
{
	public class PRIBEVIONameCreator : IFormNameCreator
	{
		public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
		{
			var regNum = paramsCatalog.GetParameter(FormNameCreateParams.DepartmentRegCode);
			var primarySerNum = paramsCatalog.GetParameter(FormNameCreateParams.BSC_ReportYear) ??
			                    paramsCatalog.GetParameter(FormNameCreateParams.EDR_ReportYear);

			var replacementSerNum = paramsCatalog.GetParameter(FormNameCreateParams.BSC_ReplacementSerNum) ??
									paramsCatalog.GetParameter(FormNameCreateParams.EDR_ReplacementSerNum);

			if (regNum != null && primarySerNum != null && replacementSerNum != null)
			{
				var fond = Convert.ToString(regNum);
				var year = Convert.ToString(primarySerNum);
				var number = Convert.ToString(replacementSerNum);

				// A one-character number gets a leading zero, so 3 becomes 03 while 12 stays 12.
				// The year is already a string, so the 0000 format has no effect and it is written
				// as given, for example 123_2019_03.xml.
				number = !number.IsNullEmpty() && number.Length == 1 ? "0" + number : number;

				return String.Format("{0}_{1:0000}_{2}.xml", fond, year, number);
			}
			return string.Empty;
		}
	}
}
