using System;
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;

namespace LANBEREL.Pribevio.FormInfrastructure.NameCreation
{
	public class DisabiltySheetNameCreator : IFormNameCreator
	{
		/// <summary>
		/// The number in the file is optional and falls back to 00001; the registration number and
		/// closing date are required. Example: number 1234567890, date 2019-01-09, no number in the
		/// file gives GETLNINS_1234567890_2019_01_09_00001.xml.
		/// </summary>
		public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
		{
			var regNum = paramsCatalog.GetParameter(FormNameCreateParams.RegNumber);

			var receiptTime = paramsCatalog.GetParameter(FormNameCreateParams.ClosingDate);
			var series = paramsCatalog.GetParameter(FormNameCreateParams.NumberInFile);
			var seriesValue = series ?? "00001";
			if (regNum != null && receiptTime != null)
			{
				var date = Convert.ToDateTime(receiptTime);
				return String.Format("GETLNINS_{0}_{1}_{2}.xml", regNum, date.ToString("yyyy_MM_dd"), seriesValue);
			}
			return string.Empty;
		}

	}
}
