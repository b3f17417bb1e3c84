/*
 * Builds an E_ registry file name from the department code, the receipt date and a serial number.
 * It returns an empty string when any of them is null.
 */
using System;
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;

namespace LANBEREL.Pribevio.FormInfrastructure.NameCreation
{
	public class RegistryInfoNameCreator : IFormNameCreator
	{
		public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
		{
			var regNum = paramsCatalog.GetParameter(FormNameCreateParams.DepartmentRegCode);
			var receiptTime = paramsCatalog.GetParameter(FormNameCreateParams.FormReceiptTime);
			var serialNum = paramsCatalog.GetParameter(FormNameCreateParams.SerialNum);
			if (regNum != null && receiptTime != null && serialNum != null)
			{
				var dt = Convert.ToDateTime(receiptTime);
				// For example, code 123, date 2019-03-05 and serial 7 give
				// E_123_2019_03_05_07.xml. The 00 padding applies only to a numeric serial; a
				// string serial is written as is.
				return String.Format("E_{0}_{1:0000}_{2:00}_{3:00}_{4:00}.xml", regNum, dt.Year, dt.Month, dt.Day, serialNum);
			}
			return string.Empty;
		}

	}
}
