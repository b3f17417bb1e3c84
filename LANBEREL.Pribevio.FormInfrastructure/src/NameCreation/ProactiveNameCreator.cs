/*
 * Builds a Proactive_ file name from the department code and the receipt time, and returns an
 * empty string when either is null.
 */
using System;
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;

namespace LANBEREL.Pribevio.FormInfrastructure.NameCreation
{
	public class ProactiveNameCreator : IFormNameCreator
	{
		public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
		{
			var regNum = paramsCatalog.GetParameter(FormNameCreateParams.DepartmentRegCode);

			var receiptTime = paramsCatalog.GetParameter(FormNameCreateParams.FormReceiptTime);
			if (regNum != null && receiptTime != null)
			{
				// Convert.ToDateTime accepts a DateTime or a parsable string. For example, code
				// 123 and 2019-01-09 give Proactive_123_2019_01_09.xml.
				var date = Convert.ToDateTime(receiptTime);
				return String.Format("Proactive_{0}_{1}.xml", regNum, date.ToString("yyyy_MM_dd"));
			}
			return string.Empty;
		}
	}
}
