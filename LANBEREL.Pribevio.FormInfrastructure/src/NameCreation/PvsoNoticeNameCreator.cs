/*
 * Builds a PvsoNotice_ file name from the department code and the receipt date, and returns an
 * empty string when either is null.
 */
using System;
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;

namespace LANBEREL.Pribevio.FormInfrastructure.NameCreation
{
	public class PvsoNoticeNameCreator : IFormNameCreator
	{
		public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
		{
			var regNum = paramsCatalog.GetParameter(FormNameCreateParams.DepartmentRegCode);
			var receiptTime = paramsCatalog.GetParameter(FormNameCreateParams.FormReceiptTime);
			if (regNum != null && receiptTime != null)
			{
				var date = Convert.ToDateTime(receiptTime);
				// Only the date part is used, so two notices with the same code on the same day
				// get the same name, for example PvsoNotice_123_2019_01_09.xml.
				return String.Format("PvsoNotice_{0}_{1}.xml", regNum, date.ToString("yyyy_MM_dd"));
			}
			return string.Empty;
		}

	}
}
