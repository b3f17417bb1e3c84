/*
 * Fills the statement workbook template inherited from RegistryStatementPrinter with one registry
 * row. FillXls runs seven steps in order on one worksheet; only the last uses document-level data,
 * the phone. ID_TYPE selects which identity-document block gets a check and a number: Item12,
 * Item9 and Item23 are handled in FillSheet2, and Item7 and Item10 in FillSheet3. Two addresses
 * are printed, the ADDR2_ fields first and then the ADDR_ fields. The signing date is the clock
 * time at printing, not a value from the row.
 */
using System;
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_6;
using LANBEREL.Utility.Collections;
using OfficeOpenXml;
using LANBEREL.FormInfrastructure.FormParams;

namespace LANBEREL.Pribevio.LogicLayer.StatementPrint
{
	internal class Registry_3_176_StatementPrinter : RegistryStatementPrinter<ROWSET, ROWSETROW>
	{
		/// <summary>
		/// The fill steps touch separate worksheet regions, so their order matters only where a
		/// later step writes the same cell.
		/// </summary>
		protected override void FillXls(ROWSETROW row, ROWSET allRows, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
		{
			FillSheet1(row, paramsCatalog, worksheet);
			FillSheet2(row, worksheet);
			FillSheet3(row, worksheet);
			FillSheet4(row, worksheet);
			FillSheet5(row, worksheet);
			FillSheet6(row, worksheet);
			FillSheet7(allRows.phone, worksheet);
		}

		protected override System.Collections.Generic.IEnumerable<ROWSETROW> GetRows(ROWSET xml)
		{
			return xml.ROW;
		}

		#region PrivateMembers
		/// <summary>
		/// TYPE_INFO is compared as a string: "0" checks E24 and "1" checks BP24, while any other
		/// value leaves both empty. J28 is checked for every row. PAYMENT_TYPE Item1 and Item2
		/// share the J37 box.
		/// </summary>
		private void FillSheet1(ROWSETROW row, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
		{
			var orgCode = paramsCatalog.GetParameter(FormParams.Pribevio.OrgCodes) as String;
			if (!String.IsNullOrEmpty(orgCode))
			{
				WriteInSquares(orgCode, worksheet, "S", 8, 21, 5);
			}
			WriteInSquares(row.SURNAME, worksheet, "S", 15, 21, 1);
			WriteInSquares(row.NAME, worksheet, "S", 16, 21, 1);
			WriteInSquares(row.PATRONIMIC, worksheet, "S", 17, 21, 1);

			if (row.TYPE_INFO == "0")
			{
				WriteCheck(worksheet, "E", 24);
			}
			else if (row.TYPE_INFO == "1")
			{
				WriteCheck(worksheet, "BP", 24);
			}

			WriteCheck(worksheet, "J", 28);
			if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item1 || row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item2)
			{
				WriteCheck(worksheet, "J", 37);
			}
			else if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item0)
			{
				WriteCheck(worksheet, "J", 38);
			}
			else if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item3)
			{
				WriteCheck(worksheet, "J", 39);
			}
		}

		private void FillSheet2(ROWSETROW row, ExcelWorksheet worksheet)
		{
			WriteInSquares(row.ACCOUNT_NAME, worksheet, "A", 46, 24, 3);
			// The account is written in five-character groups at A, AE, BI and CM. For example
			// "40817810099910004312" becomes "40817", "81009", "99100" and "04312". Characters
			// past the twentieth are dropped, because the last group takes at most five.
			if (!String.IsNullOrEmpty(row.ACCOUNT))
			{
				WriteInSquares(row.ACCOUNT.Substring(0, row.ACCOUNT.Length >= 5 ? 5 : row.ACCOUNT.Length),
					worksheet,
					"A",
					50,
					5,
					1);
				if (row.ACCOUNT.Length > 5)
				{
					WriteInSquares(row.ACCOUNT.Substring(5, row.ACCOUNT.Length >= 10 ? 5 : row.ACCOUNT.Length - 5),
						worksheet,
						"AE",
						50,
						5,
						1);
				}
				if (row.ACCOUNT.Length > 10)
				{
					WriteInSquares(row.ACCOUNT.Substring(10, row.ACCOUNT.Length >= 15 ? 5 : row.ACCOUNT.Length - 10),
						worksheet,
						"BI",
						50,
						5,
						1);
				}
				if (row.ACCOUNT.Length > 15)
				{
					WriteInSquares(row.ACCOUNT.Substring(15, row.ACCOUNT.Length >= 20 ? 5 : row.ACCOUNT.Length - 15),
						worksheet,
						"CM",
						50,
						5,
						1);
				}
			}
			WriteInSquares(row.ACCOUNT_BIC, worksheet, "A", 52, 9, 1);
			WriteInSquares(row.PAYCARD_NUM, worksheet, "A", 54, 19, 1);
			WriteInSquares(row.SURNAME, worksheet, "A", 60, 24, 1);
			WriteInSquares(row.NAME, worksheet, "A", 62, 24, 1);
			WriteInSquares(row.PATRONIMIC, worksheet, "A", 64, 24, 1);
			if (!String.IsNullOrEmpty(row.BIRTHDAY))
			{
				WriteDate(worksheet, row.BIRTHDAY, "A", 66);
			}

			// The series/number split runs only when ID_NO is present, but the issue date and
			// department below are outside that check, so they print even without a number.
			if (row.ID_TYPE == ROWSETROWID_TYPE.Item12)
			{
				WriteCheck(worksheet, "O", 68);
				if (!String.IsNullOrEmpty(row.ID_NO))
				{
					var idNo = row.ID_NO.Replace(" ", "");
					WriteInSquares(idNo.Substring(0, idNo.Length >= 4 ? 4 : idNo.Length),
						worksheet,
						"AG",
						68,
						4,
						1);
					if (idNo.Length > 4)
					{
						WriteInSquares(idNo.Substring(4), worksheet, "BN", 68, 6, 1);
					}
				}
				if (!String.IsNullOrEmpty(row.ID_DT))
				{
					WriteDate(worksheet, row.ID_DT, "A", 70);
				}
				WriteInSquares(row.ID_DEPT, worksheet, "A", 72, 24, 3);
			}

			if (row.ID_TYPE == ROWSETROWID_TYPE.Item9)
			{
				WriteCheck(worksheet, "BB", 76);
				// For Item9 the number is written whole, with spaces kept and no length cut.
				WriteInSquares(row.ID_NO, worksheet, "BX", 76, 8, 1);
			}

			if (row.ID_TYPE == ROWSETROWID_TYPE.Item23)
			{
				WriteCheck(worksheet, "Z", 80);
				if (!String.IsNullOrEmpty(row.ID_NO))
				{
					var idNo = row.ID_NO.Replace(" ", "");
					WriteInSquares(idNo.Substring(0, idNo.Length >= 2 ? 2 : idNo.Length),
						worksheet,
						"AQ",
						80,
						2,
						1);
					if (idNo.Length > 2)
					{
						WriteInSquares(idNo.Substring(2), worksheet, "BN", 80, 8, 1);
					}
				}
			}
		}

		private void FillSheet3(ROWSETROW row, ExcelWorksheet worksheet)
		{
			// For Item7 and Item10 the issue date is printed only inside the non-empty ID_NO
			// check, unlike the Item12 block.
			if (row.ID_TYPE == ROWSETROWID_TYPE.Item7)
			{
				WriteCheck(worksheet, "AG", 90);
				if (!String.IsNullOrEmpty(row.ID_NO))
				{
					var idNo = row.ID_NO.Replace(" ", "");
					WriteInSquares(idNo.Substring(0, idNo.Length >= 2 ? 2 : idNo.Length),
						worksheet,
						"AY",
						90,
						2,
						1);
					if (idNo.Length > 2)
					{
						WriteInSquares(idNo.Substring(2), worksheet, "BV", 90, 8, 1);
					}
					if (!String.IsNullOrEmpty(row.ID_DT))
					{
						WriteDate(worksheet, row.ID_DT, "AY", 92);
					}
				}
			}

			if (row.ID_TYPE == ROWSETROWID_TYPE.Item10)
			{
				WriteCheck(worksheet, "AI", 94);
				if (!String.IsNullOrEmpty(row.ID_NO))
				{
					var idNo = row.ID_NO.Replace(" ", "");
					WriteInSquares(idNo.Substring(0, idNo.Length >= 2 ? 2 : idNo.Length),
						worksheet,
						"AY",
						94,
						2,
						1);
					if (idNo.Length > 2)
					{
						WriteInSquares(idNo.Substring(2), worksheet, "BV", 94, 8, 1);
					}
					if (!String.IsNullOrEmpty(row.ID_DT))
					{
						WriteDate(worksheet, row.ID_DT, "AY", 96);
					}
				}
			}

			// The ADDR2_ address is printed on rows 100–112 and the ADDR_ address on rows 116–128.
			// Each uses the A4 field when A3 is empty.
			WriteInSquares(row.POST_INDEX2, worksheet, "A", 100, 6, 1);
			WriteInSquares(row.ADDR2_A1, worksheet, "A", 102, 24, 1);
			WriteInSquares(row.ADDR2_A2, worksheet, "A", 104, 24, 1);
			WriteInSquares(!String.IsNullOrEmpty(row.ADDR2_A3) ? row.ADDR2_A3 : row.ADDR2_A4,
				worksheet,
				"A",
				106,
				24,
				1);
			WriteInSquares(row.ADDR2_A5, worksheet, "A", 108, 24, 1);
			WriteInSquares(row.ADDR2_HOUSE, worksheet, "H", 110, 7, 1);
			WriteInSquares(row.ADDR2_BUILDING, worksheet, "BS", 110, 3, 1);
			WriteInSquares(row.ADDR2_FLAT, worksheet, "R", 112, 5, 1);

			WriteInSquares(row.POST_INDEX, worksheet, "A", 116, 6, 1);
			WriteInSquares(row.ADDR_A1, worksheet, "A", 118, 24, 1);
			WriteInSquares(row.ADDR_A2, worksheet, "A", 120, 24, 1);
			WriteInSquares(!String.IsNullOrEmpty(row.ADDR_A3) ? row.ADDR_A3 : row.ADDR_A4,
				worksheet,
				"A",
				122,
				24,
				1);
			WriteInSquares(row.ADDR_A5, worksheet, "A", 124, 24, 1);
			WriteInSquares(row.ADDR_HOUSE, worksheet, "H", 126, 7, 1);
			WriteInSquares(row.ADDR_BUILDING, worksheet, "BS", 126, 3, 1);
			WriteInSquares(row.ADDR_FLAT, worksheet, "R", 128, 5, 1);
		}

		private void FillSheet4(ROWSETROW row, ExcelWorksheet worksheet)
		{
			WriteDate(worksheet, row.REF_12WEEK_DT, "BO", 157);
			WriteInSquares(row.REF_12WEEK_NO, worksheet, "BO", 159, 11, 1);
		}

		private void FillSheet5(ROWSETROW row, ExcelWorksheet worksheet)
		{
			// The current date and time, formatted by DateTime.ToString with the current culture,
			// so reprinting the same row gives a different date.
			WriteDate(worksheet, DateTime.Now.ToString(), "BA", 230);
			WriteInSquares(row.EMPLOYER, worksheet, "A", 233, 24, 3);
		}

		private void FillSheet6(ROWSETROW row, ExcelWorksheet worksheet)
		{
			// EMPL_FLAG "1" checks H242 and "0" checks H243; any other value checks neither.
			if (row.EMPL_FLAG == "1")
			{
				WriteCheck(worksheet, "H", 242);
			}
			else if (row.EMPL_FLAG == "0")
			{
				WriteCheck(worksheet, "H", 243);
			}

			// The SNILS is printed without removing spaces, in groups of three followed by the
			// remainder. For example "12345678901" yields "123", "456", "789" and "01".
			if (!String.IsNullOrEmpty(row.SNILS))
			{
				WriteInSquares(row.SNILS.Substring(0, row.SNILS.Length >= 3 ? 3 : row.SNILS.Length),
					worksheet,
					"C",
					245,
					3,
					1);
				if (row.SNILS.Length > 3)
				{
					WriteInSquares(row.SNILS.Substring(3, row.SNILS.Length >= 6 ? 3 : row.SNILS.Length - 3),
						worksheet,
						"W",
						245,
						3,
						1);
				}
				if (row.SNILS.Length > 6)
				{
					WriteInSquares(row.SNILS.Substring(6, row.SNILS.Length >= 9 ? 3 : row.SNILS.Length - 6),
						worksheet,
						"AQ",
						245,
						3,
						1);
				}
				if (row.SNILS.Length > 9)
				{
					WriteInSquares(row.SNILS.Substring(9), worksheet, "BK", 245, 3, 1);
				}
			}
			WriteInSquares(row.INN_PERSON, worksheet, "C", 247, 12, 1);
		}

		private void FillSheet7(string phone, ExcelWorksheet worksheet)
		{
			// Spaces are not stripped here. A leading 8 or "+7" is dropped, and then only numbers
			// longer than seven characters are printed: everything before the last seven goes to
			// AX, followed by 3, 2 and 2 digits. For example "+7(912)345-67-89" becomes
			// "9123456789", which prints as "912", "345", "67" and "89". A number of seven
			// characters or fewer prints nothing.
			if (!String.IsNullOrEmpty(phone))
			{
				phone = phone.Replace("-", "")
					.Replace("(", "")
					.Replace(")", "");
				if (phone.StartsWith("8"))
				{
					phone = phone.Substring(1);
				}
				else if (phone.StartsWith("+7"))
				{
					phone = phone.Substring(2);
				}
				if (phone.Length > 7)
				{
					WriteInSquares(phone.Substring(0, phone.Length - 7), worksheet, "AX", 302, 5, 1);
					WriteInSquares(phone.Substring(phone.Length - 7, 3), worksheet, "CB", 302, 3, 1);
					WriteInSquares(phone.Substring(phone.Length - 4, 2), worksheet, "CV", 302, 2, 1);
					WriteInSquares(phone.Substring(phone.Length - 2), worksheet, "DK", 302, 2, 1);
				}
			}
		}
		#endregion
	}
}
