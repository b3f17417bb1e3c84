/*
 * Fills the notification workbook template named by TemplateResource with one notice row, writing
 * each value into runs of printed squares through the inherited WriteInSquares, WriteCheck and
 * WriteDate helpers. FillXls runs four steps in a fixed sequence on the same worksheet: employer
 * block and holiday-type checkbox, person and identity documents, address with the dates tied to
 * the holiday type, then phone and e-mail taken from the whole document. The holidType value
 * drives both the checkbox chosen in the first step and the rows used in the third, so the two
 * mappings must stay consistent.
 */
using System;
using System.Collections.Generic;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using LANBEREL.Pribevio.DocumentObjectModel;
using LANBEREL.Pribevio.DocumentObjectModel.Sedo;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Pribevio.LogicLayer.ProactivePrint
{
	class Message104_Printer : RegistryPrinter<NoticeTerminationRequestType, NoticeTerminationRequestTypeRow>	
	{
		protected override string TemplateResource
		{
			get { return "LANBEREL.Pribevio.LogicLayer.Services.PrintPribevioService.NotificationPrint.NotificationTemplate.xlsx"; }
		}

		/// <summary>
		/// The row supplies every person-level field, while phone and e-mail come from the
		/// document-level object, so each printed row shows the same contact block.
		/// </summary>
		protected override void FillXls(NoticeTerminationRequestTypeRow row, NoticeTerminationRequestType allRows, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
		{
			FillSheet1(row, paramsCatalog, worksheet);
			FillSheet2(row, paramsCatalog, worksheet);
			FillSheet3(row, paramsCatalog, worksheet);
			FillSheet4(row, allRows.phone, allRows.email, worksheet);
		}

		private void FillSheet1(NoticeTerminationRequestTypeRow row, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
		{
			// The organisation code comes from the form parameters, not from the row, and is
			// written only when the parameter is a non-empty string.
			var orgCode = paramsCatalog.GetParameter(FormParams.Pribevio.OrgCodes) as String;
			if (!String.IsNullOrEmpty(orgCode))
			{
				WriteInSquares(orgCode, worksheet, "R", 6, 21, 5);
			}
			WriteInSquares(row.employer, worksheet, "R", 12, 21, 6);
			WriteInSquares(row.emplRegNo, worksheet, "R", 20, 10, 1);
			WriteInSquares("/", worksheet, "BU", 24, 1, 1);
			WriteInSquares(" ", worksheet, "BU", 20, 10, 1);
			WriteInSquares(row.emplParentNo, worksheet, "R", 22, 6, 1);
			// The INN length decides its layout: 10 characters start at W after two blanked
			// squares at M, and 12 characters start at M. Any other length writes neither INN nor
			// KPP.
			if (row.emplINN.Length == 10)
			{
				WriteInSquares(" ", worksheet, "M", 24, 2, 1);
				WriteInSquares(row.emplINN, worksheet, "W", 24, 10, 1);
				WriteInSquares("/", worksheet, "BU", 24, 1, 1);
				WriteInSquares(row.emplKPP, worksheet, "BZ", 24, 9, 1);
			}
			else if (row.emplINN.Length == 12)
			{
				WriteInSquares(row.emplINN, worksheet, "M", 24, 12, 1);
				WriteInSquares("/", worksheet, "BU", 24, 1, 1);
				WriteInSquares(row.emplKPP, worksheet, "BZ", 24, 9, 1);
			}

			// Checkbox rows do not follow the enum order: Item1 maps to J30, Item0 to J31, Item2
			// to J32, Item3 to J33 and Item4 to J36. Any other value leaves every box empty.
			if (row.holidType == NoticeTerminationRequestTypeRowHolidType.Item1)
			{
				WriteCheck(worksheet, "J", 30);
			}
			else if (row.holidType == NoticeTerminationRequestTypeRowHolidType.Item0)
			{
				WriteCheck(worksheet, "J", 31);
			}
			else if (row.holidType == NoticeTerminationRequestTypeRowHolidType.Item2)
			{
				WriteCheck(worksheet, "J", 32);
			}
			else if (row.holidType == NoticeTerminationRequestTypeRowHolidType.Item3)
			{
				WriteCheck(worksheet, "J", 33);
			}
			else if (row.holidType == NoticeTerminationRequestTypeRowHolidType.Item4)
			{
				WriteCheck(worksheet, "J", 36);
			}

			// Only Item4 has a free-text explanation, written next to its checkbox on row 36.
			if (row.holidType == NoticeTerminationRequestTypeRowHolidType.Item4)
			{
				WriteInSquares(row.holidTypeInfo, worksheet, "AB", 36, 19, 1);
			}
		}

		private void FillSheet2(NoticeTerminationRequestTypeRow row, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
		{
			WriteInSquares(row.surname, worksheet, "C", 42, 24, 1);
			WriteInSquares(row.name, worksheet, "C", 44, 24, 1);
			WriteInSquares(row.patronimic, worksheet, "C", 46, 24, 1);
			WriteDate(worksheet, row.birthday.ToString(), "C", 48);

			// Spaces are removed before splitting the number. For example "45 06 123456" becomes
			// "4506123456": series "4506" at AJ50 and number "123456" at BP50. The issue date and
			// issuing department are written only when a number is present.
			if (row.IDType == IdType1.Item12)
			{
				WriteCheck(worksheet, "P", 50);
				if (!String.IsNullOrEmpty(row.IDNo))
				{
					var idNo = row.IDNo.Replace(" ", "");
					WriteInSquares(idNo.Substring(0, idNo.Length >= 4 ? 4 : idNo.Length),
						worksheet,
						"AJ",
						50,
						4,
						1);
					if (idNo.Length > 4)
					{
						WriteInSquares(idNo.Substring(4), worksheet, "BP", 50, 6, 1);
					}
					WriteDate(worksheet, row.IDDt.ToString(), "C", 52);
					WriteInSquares(row.IDDept, worksheet, "C", 54, 24, 3);
				}
			}

			// For Item9, at most the first 8 characters of the space-stripped number are printed,
			// and anything beyond is dropped.
			if (row.IDType == IdType1.Item9)
			{
				WriteCheck(worksheet, "BB", 58);
				if (!String.IsNullOrEmpty(row.IDNo))
				{
					var idNo = row.IDNo.Replace(" ", "");
					WriteInSquares(idNo.Substring(0, idNo.Length >= 8 ? 8 : idNo.Length),
						worksheet,
						"BZ",
						58,
						8,
						1);
					if (row.ID1FnDt != null)
					{
						WriteDate(worksheet, row.ID1FnDt.ToString(), "AL", 60);
					}
				}
			}

			if (row.IDType == IdType1.Item23)
			{
				WriteCheck(worksheet, "AB", 62);
				if (!String.IsNullOrEmpty(row.IDNo))
				{
					var idNo = row.IDNo.Replace(" ", "");
					WriteInSquares(idNo.Substring(0, idNo.Length >= 2 ? 2 : idNo.Length),
						worksheet,
						"AS",
						62,
						2,
						1);
					if (idNo.Length > 2)
					{
						WriteInSquares(idNo.Substring(2), worksheet, "BP", 62, 6, 1);
					}

					if (row.ID1FnDt != null)
					{
						WriteDate(worksheet, row.ID1FnDt.ToString(), "AL", 64);
					}
				}
			}

			// The SNILS is printed as it stands, without stripping spaces, in groups of three. For
			// example "12345678901" yields "123", "456", "789" and then the remainder "01". A
			// shorter value fills only the groups it reaches.
			if (!String.IsNullOrEmpty(row.SNILS))
			{
				WriteInSquares(row.SNILS.Substring(0, row.SNILS.Length >= 3 ? 3 : row.SNILS.Length),
					worksheet,
					"C",
					68,
					3,
					1);
				if (row.SNILS.Length > 3)
				{
					WriteInSquares(row.SNILS.Substring(3, row.SNILS.Length >= 6 ? 3 : row.SNILS.Length - 3),
						worksheet,
						"W",
						68,
						3,
						1);
				}
				if (row.SNILS.Length > 6)
				{
					WriteInSquares(row.SNILS.Substring(6, row.SNILS.Length >= 9 ? 3 : row.SNILS.Length - 6),
						worksheet,
						"AQ",
						68,
						3,
						1);
				}
				if (row.SNILS.Length > 9)
				{
					WriteInSquares(row.SNILS.Substring(9), worksheet, "BK", 68, 3, 1);
				}
			}
			WriteInSquares(row.INNPerson, worksheet, "C", 72, 12, 1);

			// The third-document blocks repeat the 2-character series and remaining-number split,
			// on rows 76 and 80.
			if (row.ID3Type == IdType1.Item7)
			{
				WriteCheck(worksheet, "AE", 76);
				if (!String.IsNullOrEmpty(row.ID3No))
				{
					var idNo = row.ID3No.Replace(" ", "");
					WriteInSquares(idNo.Substring(0, idNo.Length >= 2 ? 2 : idNo.Length),
						worksheet,
						"AV",
						76,
						2,
						1);
					if (idNo.Length > 2)
					{
						WriteInSquares(idNo.Substring(2), worksheet, "BU", 76, 8, 1);
					}
					if (row.ID3Dt != null)
					{
						WriteDate(worksheet, row.ID3Dt.ToString(), "AV", 78);
					}
				}
			}

			if (row.ID3Type == IdType1.Item10)
			{
				WriteCheck(worksheet, "AG", 80);
				if (!String.IsNullOrEmpty(row.ID3No))
				{
					var idNo = row.ID3No.Replace(" ", "");
					WriteInSquares(idNo.Substring(0, idNo.Length >= 2 ? 2 : idNo.Length),
						worksheet,
						"AV",
						80,
						2,
						1);
					if (idNo.Length > 2)
					{
						WriteInSquares(idNo.Substring(2), worksheet, "BU", 80, 8, 1);
					}
					if (row.ID3Dt != null)
					{
						WriteDate(worksheet, row.ID3Dt.ToString(), "AV", 84);
					}
				}
			}
		}

		private void FillSheet3(NoticeTerminationRequestTypeRow row, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
		{
			WriteInSquares(row.postIndex, worksheet, "C", 88, 6, 1);
			WriteInSquares(row.addrA1, worksheet, "C", 91, 24, 1);
			WriteInSquares(row.addrA2, worksheet, "C", 93, 24, 1);
			// The third address line falls back to addrA4 when addrA3 is empty, so only one of the
			// two is ever printed.
			WriteInSquares(!String.IsNullOrEmpty(row.addrA3) ? row.addrA3 : row.addrA4,
				worksheet,
				"C",
				95,
				24,
				1);
			WriteInSquares(row.addrA5, worksheet, "C", 97, 24, 1);
			WriteInSquares(row.addrHouse, worksheet, "K", 99, 5, 1);
			WriteInSquares(row.addrBuilding, worksheet, "BZ", 99, 3, 1);
			WriteInSquares(row.addrFlat, worksheet, "U", 101, 3, 1);

			if (row.holidDtEx != null)
			{
				// The date is split into day, month and four-digit year squares instead of going
				// through WriteDate.
				WriteInSquares(row.holidDtEx.Value.ToString("dd"), worksheet, "BM", 105, 2, 1);
				WriteInSquares(row.holidDtEx.Value.ToString("MM"), worksheet, "CD", 105, 2, 1);
				WriteInSquares(row.holidDtEx.Value.ToString("yyyy"), worksheet, "CV", 105, 4, 1);
			}

			// Each holiday type with a date and number has its own pair of rows: Item0 uses
			// 107/109, Item1 uses 111/113, Item2 uses 115/117 and Item4 uses 119/121. Item3 writes
			// nothing here even though it has a checkbox.
			if (row.holidType == NoticeTerminationRequestTypeRowHolidType.Item0)
			{
				if (row.holidDt != null)
				{
					WriteDate(worksheet, row.holidDt.Value.ToString(), "BU", 107);
				}
				if (!String.IsNullOrEmpty(row.holidNo))
				{
					WriteInSquares(row.holidNo, worksheet, "BU", 109, 11, 1);
				}
			}

			if (row.holidType == NoticeTerminationRequestTypeRowHolidType.Item1)
			{
				if (row.holidDt != null)
				{
					WriteDate(worksheet, row.holidDt.Value.ToString(), "BU", 111);
				}
				if (!String.IsNullOrEmpty(row.holidNo))
				{
					WriteInSquares(row.holidNo, worksheet, "BU", 113, 11, 1);
				}
			}

			if (row.holidType == NoticeTerminationRequestTypeRowHolidType.Item2)
			{
				if (row.holidDt != null)
				{
					WriteDate(worksheet, row.holidDt.Value.ToString(), "BU", 115);
				}
				if (!String.IsNullOrEmpty(row.holidNo))
				{
					WriteInSquares(row.holidNo, worksheet, "BU", 117, 11, 1);
				}
			}

			if (row.holidType == NoticeTerminationRequestTypeRowHolidType.Item4)
			{
				if (row.holidDt != null)
				{
					WriteDate(worksheet, row.holidDt.Value.ToString(), "BU", 119);
				}
				if (!String.IsNullOrEmpty(row.holidNo))
				{
					WriteInSquares(row.holidNo, worksheet, "BU", 121, 11, 1);
				}
			}
		}

		private void FillSheet4(NoticeTerminationRequestTypeRow row, String phone, String email, ExcelWorksheet worksheet)
		{
			if (!String.IsNullOrEmpty(phone))
			{
				// Formatting characters are stripped. A leading 8 is replaced with "+7" and a bare
				// leading 7 gets a "+", so both local and international forms end in the same
				// digits.
				phone = phone.Replace("-", "")
					.Replace("(", "")
					.Replace(")", "")
					.Replace(" ", "");
				if (phone.StartsWith("8"))
				{
					phone = "+7" + phone.Substring(1);
				}
				else if (phone.StartsWith("7"))
				{
					phone = "+" + phone;
				}

				// Groups are cut from the right end so that numbers of different lengths still
				// align. For example "8 (912) 345-67-89" becomes "+79123456789": "89" at DD, "67"
				// at CO, "345" at BU, "912" at BA, and the eleventh character from the end, "7",
				// at M. The "+" itself is never printed.
				if (phone.Length > 1)
				{
					WriteInSquares(phone.Substring(phone.Length - 2), worksheet, "DD", 135, 2, 1);
				}
				if (phone.Length > 3)
				{
					WriteInSquares(phone.Substring(phone.Length - 4, 2), worksheet, "CO", 135, 2, 1);
				}
				if (phone.Length > 6)
				{
					WriteInSquares(phone.Substring(phone.Length - 7, 3), worksheet, "BU", 135, 3, 1);
				}
				if (phone.Length > 9)
				{
					WriteInSquares(phone.Substring(phone.Length - 10, 3), worksheet, "BA", 135, 3, 1);
				}
				if (phone.Length > 10)
				{
					WriteInSquares(phone.Substring(phone.Length - 11, 1), worksheet, "M", 135, 7, 1);
				}
			}

			if (!String.IsNullOrEmpty(email))
			{
				WriteInSquares(email, worksheet, "BA", 137, 15, 1);
			}
		}

		/// <summary>
		/// Returns the document's row collection unchanged, with no filtering or ordering.
		/// </summary>
		protected override IEnumerable<NoticeTerminationRequestTypeRow> GetRows(NoticeTerminationRequestType xml)
		{
			return xml.row;
		}
	}
}
