using System.Globalization;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using LANBEREL.Pribevio.DocumentObjectModel;
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_6;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Pribevio.LogicLayer.StatementPrint
{
	/// <summary>
	/// Base for statement printers; it only fixes the embedded template that the fill offsets refer
	/// to.
	/// </summary>
	internal abstract class RegistryStatementPrinter<TXmlObjectRepresentation, TXmlRowRepresentation>
		: RegistryPrinter<TXmlObjectRepresentation, TXmlRowRepresentation>
	{
		protected override string TemplateResource
		{
			// This is a manifest resource name. It must match the assembly's default namespace
			// plus the folder path of the embedded xlsx, or the template will not load.
			get { return "LANBEREL.Pribevio.LogicLayer.Services.PrintPribevioService.StatementPrint.StatementTemplate.xlsx"; }
		}

		/// <summary>
		/// A present coefficient other than one marks a short working day; one may be written with
		/// either decimal separator or without decimals ("1.000", "1,000", "1").
		/// </summary>
		protected static bool IsShortWorkingDay(string kfShortDay)
		{
			decimal value;
			return !string.IsNullOrEmpty(kfShortDay) &&
				!(decimal.TryParse(kfShortDay.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out value) && value == 1m);
		}

		/// <summary>
		/// Splits a certificate number at the separator index <paramref name="sep"/>, which is
		/// skipped: the part before it goes to the series squares, the rest to the number squares.
		/// A shorter number fills only the squares it reaches.
		/// </summary>
		protected void WriteCertNo(string certNo, int sep, ExcelWorksheet ws, int row)
		{
			WriteInSquares(certNo.Substring(0, certNo.Length >= sep ? sep : certNo.Length), ws, "L", row, 7, 1);
			if (certNo.Length > sep + 1)
				WriteInSquares(certNo.Substring(sep + 1), ws, "BO", row, 11, 1);
		}
	}
}
