using System;
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;

namespace LANBEREL.Pribevio.FormInfrastructure.NameCreation
{
	public class DisabiltySheetNameCreator : IFormNameCreator
	{
		/// <summary>
		/// The series is optional and falls back to 00001; the registration code and receipt time
		/// are required. Example: code 5, time 2019-01-09, no series gives
		/// GETLNINS_5_2019_01_09_00001.xml.
		/// </summary>
		public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
		{
			var regNum = paramsCatalog.GetParameter(FormNameCreateParams.DepartmentRegCode);//регистрационный номер фонда - DepartmentRegCode - 7

			var receiptTime = paramsCatalog.GetParameter(FormNameCreateParams.FormReceiptTime); //ReceiptTime - 5
			var series = paramsCatalog.GetParameter(FormNameCreateParams.BN_Series); //BnSeries - 39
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
