/*
 * Builds the same E_ style name as the other registry creator, but from the account number, date
 * and number parameters, padding the number to four digits. Missing input gives an empty string.
 */
using System;
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;

namespace LANBEREL.Pribevio.FormInfrastructure.NameCreation
{
	public class RegistryInfoNameCreator_1_7_7 : IFormNameCreator
	{
		public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
		{
			var regNum = paramsCatalog.GetParameter(FormNameCreateParams.AccountNumber);
			var receiptTime = paramsCatalog.GetParameter(FormNameCreateParams.Date);
			var serialNum = paramsCatalog.GetParameter(FormNameCreateParams.Number);
			if (regNum != null && receiptTime != null && serialNum != null)
			{
				var dt = Convert.ToDateTime(receiptTime);
				// For example, account 123, date 2019-03-05 and a numeric number 7 give
				// E_123_2019_03_05_0007.xml.
				return String.Format("E_{0}_{1:0000}_{2:00}_{3:00}_{4:0000}.xml", regNum, dt.Year, dt.Month, dt.Day, serialNum);
			}
			return string.Empty;
		}

	}
}
