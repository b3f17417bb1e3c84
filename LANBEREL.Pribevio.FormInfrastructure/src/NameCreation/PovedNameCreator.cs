/*
 * Builds a yearly file name from the department code and the report year, taking the BSC year
 * first and the EDR year as fallback. It returns an empty string if either is null.
 */
using System;

using LANBEREL.Utility.Collections;

using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;


namespace LANBEREL.Pribevio.FormInfrastructure.NameCreation
{
	class PovedNameCreator : IFormNameCreator
	{
		public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
		{
			var regNum = paramsCatalog.GetParameter(FormNameCreateParams.DepartmentRegCode);
			var year = paramsCatalog.GetParameter(FormNameCreateParams.BSC_ReportYear) ??
					paramsCatalog.GetParameter(FormNameCreateParams.EDR_ReportYear);
			if (regNum != null && year != null)
			{
				// For example, code 123 and year 2019 give 123_Y_2019.xml. The 0000 format pads
				// only a numeric year, not a string.
				return String.Format("{0}_Y_{1:0000}.xml", regNum, year);
			}

			return string.Empty;
		}
	}
}
