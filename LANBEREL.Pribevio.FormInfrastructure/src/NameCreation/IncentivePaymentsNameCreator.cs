/*
 * Builds a C_ file name from the department registration code, the receipt time and a serial
 * number, and returns an empty string when any of the three is null.
 */
using System;
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;

namespace LANBEREL.Pribevio.FormInfrastructure.NameCreation
{
	public class IncentivePaymentsNameCreator : IFormNameCreator
	{
		public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
		{
			var regNum = paramsCatalog.GetParameter(FormNameCreateParams.DepartmentRegCode);
			var receiptTime = paramsCatalog.GetParameter(FormNameCreateParams.FormReceiptTime);
			var serialNum = paramsCatalog.GetParameter(FormNameCreateParams.SerialNum);
			if (regNum != null && receiptTime != null && serialNum != null)
			{
				var dt = Convert.ToDateTime(receiptTime);
				// For example, code 123, receipt 2019-03-05 and serial 7 give
				// C_123_2019_03_05_7.xml. The serial has no format and is written unpadded.
				return String.Format("C_{0}_{1:0000}_{2:00}_{3:00}_{4}.xml", regNum, dt.Year, dt.Month, dt.Day, serialNum);
			}
			return string.Empty;
		}
	}
}
