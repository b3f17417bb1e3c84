/*
 * Fills a spreadsheet statement template from one parsed registry row, plus settings from a
 * parameter catalog and a phone number taken from the whole row set. FillXls walks seven section
 * fillers in a fixed order, and each puts text, ticks, dates or sums into fixed cells through
 * helpers inherited from the base printer. Every filler reads the same row and writes only to its
 * own block of worksheet rows, so the calls don't depend on one another. Long values such as
 * account numbers, identity numbers and phone numbers are cut into pieces here, and each piece
 * goes to a separate cell group.
 */
namespace LANBEREL.Pribevio.LogicLayer.StatementPrint
{
    using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_6;
    using LANBEREL.FormInfrastructure.FormParams;
    using LANBEREL.Utility.Collections;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using OfficeOpenXml;

    internal class Registry_2_176_StatementPrinter : RegistryStatementPrinter<ROWSET, ROWSETROW>
    {
        #region Overrides of RegistryStatementPrinter<ROWSET,ROWSETROW>

        /// <summary>
        /// Entry point the base printer calls for each row. The phone comes from the row set, not
        /// from the row, so every row printed from one set gets the same phone number.
        /// </summary>
        protected override void FillXls(ROWSETROW row, ROWSET allRows, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            FillSheet1(row, paramsCatalog, worksheet);
            FillSheet2(row, worksheet);
            FillSheet3(row, worksheet);
            FillSheet4(row, worksheet);
            FillSheet5(row, worksheet);
            FillSheet6(row, worksheet);
            FillSheet7(row, allRows.phone, worksheet);
        }

        /// <summary>
        /// Hands the base printer the row array of the parsed set, and the rows are printed from
        /// it.
        /// </summary>
        protected override IEnumerable<ROWSETROW> GetRows(ROWSET xml)
        {
            return xml.ROW;
        }

        #endregion

        #region Sheet filling

        private void FillSheet1(ROWSETROW row, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            // The `as` cast leaves orgCodes null when the parameter is missing or isn't a string,
            // and then nothing is written at row 8.
            string orgCodes = paramsCatalog.GetParameter(FormParams.Pribevio.OrgCodes) as string;

            if (!String.IsNullOrEmpty(orgCodes))
            {
                WriteInSquares(orgCodes, worksheet, "S", 8, 21, 5);
            }

            WriteInSquares(row.SURNAME, worksheet, "S", 15, 21, 1);
            WriteInSquares(row.NAME, worksheet, "S", 16, 21, 1);
            WriteInSquares(row.PATRONIMIC, worksheet, "S", 17, 21, 1);

            // TYPE_INFO is compared as text, so any value other than "0" or "1", including null,
            // leaves both boxes empty.
            if (row.TYPE_INFO == "0")
            {
                WriteCheck(worksheet, "E", 24);
            }
            else if (row.TYPE_INFO == "1")
            {
                WriteCheck(worksheet, "BP", 24);
            }

            // This box at row 27 is ticked for every row, whatever the data.
            WriteCheck(worksheet, "J", 27);

            // Item1 and Item2 share the box at row 37. A payment type matching none of the four
            // values ticks nothing.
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

            // The account is cut into up to four groups of five characters placed across row 50,
            // and anything past character 20 is dropped. For example, a 7-character account
            // "1234567" gives "12345" at column A and "67" at AE. The length checks keep each
            // Substring inside the string.
            if (!String.IsNullOrEmpty(row.ACCOUNT))
            {
                WriteInSquares(row.ACCOUNT.Substring(0, row.ACCOUNT.Length >= 5 ? 5 : row.ACCOUNT.Length), worksheet, "A", 50, 5, 1);

                if (row.ACCOUNT.Length > 5)
                {
                    WriteInSquares(row.ACCOUNT.Substring(5, row.ACCOUNT.Length >= 10 ? 5 : row.ACCOUNT.Length - 5), worksheet, "AE", 50, 5, 1);
                }

                if (row.ACCOUNT.Length > 10)
                {
                    WriteInSquares(row.ACCOUNT.Substring(10, row.ACCOUNT.Length >= 15 ? 5 : row.ACCOUNT.Length - 10), worksheet, "BI", 50, 5, 1);
                }

                if (row.ACCOUNT.Length > 15)
                {
                    WriteInSquares(row.ACCOUNT.Substring(15, row.ACCOUNT.Length >= 20 ? 5 : row.ACCOUNT.Length - 15), worksheet, "CM", 50, 5, 1);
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

            // The ID_TYPE checks are separate ifs, but a row has only one type, so at most one
            // block runs. Spaces are removed before splitting, so "12 34 567890" becomes "1234" at
            // AG and "567890" at BN. The remainder is not shortened here.
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item12) // Российский паспорт
            {
                WriteCheck(worksheet, "O", 68);

                if (!String.IsNullOrEmpty(row.ID_NO))
                {
                    var num = row.ID_NO.Replace(" ", "");
                    WriteInSquares(num.Substring(0, num.Length >= 4 ? 4 : num.Length), worksheet, "AG", 68, 4, 1);

                    if (num.Length > 4)
                    {
                        WriteInSquares(num.Substring(4), worksheet, "BN", 68, 6, 1);
                    }
                }

                if (!String.IsNullOrEmpty(row.ID_DT))
                {
                    WriteDate(worksheet, row.ID_DT, "A", 70);
                }

                WriteInSquares(row.ID_DEPT, worksheet, "A", 72, 24, 3);
            }

            // Unlike the other identity types, ID_NO is written exactly as given, with spaces kept
            // and no split.
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item9)
            {
                WriteCheck(worksheet, "BB", 76);
                WriteInSquares(row.ID_NO, worksheet, "BX", 76, 8, 1);
            }

            // Same stripping as above, but the first part is two characters. For example, "AB
            // 123456" gives "AB" at AQ and "123456" at BN.
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item23)
            {
                WriteCheck(worksheet, "Z", 80);

                if (!String.IsNullOrEmpty(row.ID_NO))
                {
                    var num = row.ID_NO.Replace(" ", "");
                    WriteInSquares(num.Substring(0, num.Length >= 2 ? 2 : num.Length), worksheet, "AQ", 80, 2, 1);

                    if (num.Length > 2)
                    {
                        WriteInSquares(num.Substring(2), worksheet, "BN", 80, 8, 1);
                    }
                }
            }
        }

        private void FillSheet3(ROWSETROW row, ExcelWorksheet worksheet)
        {
            // Item7 and Item10 use the same layout on different rows (90/92 and 94/96). Here the
            // issue date is nested inside the ID_NO check, so it is written only when a number
            // exists.
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item7)
            {
                WriteCheck(worksheet, "AG", 90);

                if (!String.IsNullOrEmpty(row.ID_NO))
                {
                    var num = row.ID_NO.Replace(" ", "");
                    WriteInSquares(num.Substring(0, num.Length >= 2 ? 2 : num.Length), worksheet, "AY", 90, 2, 1);

                    if (num.Length > 2)
                    {
                        WriteInSquares(num.Substring(2), worksheet, "BV", 90, 8, 1);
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
                    var num = row.ID_NO.Replace(" ", "");
                    WriteInSquares(num.Substring(0, num.Length >= 2 ? 2 : num.Length), worksheet, "AY", 94, 2, 1);

                    if (num.Length > 2)
                    {
                        WriteInSquares(num.Substring(2), worksheet, "BV", 94, 8, 1);
                    }

                    if (!String.IsNullOrEmpty(row.ID_DT))
                    {
                        WriteDate(worksheet, row.ID_DT, "AY", 96);
                    }
                }
            }

            // The ADDR2_ block is printed first (rows 100–112), followed by the ADDR_ block (rows
            // 116–128). In both blocks, the third address line falls back to the fourth part when
            // the third is empty.
            WriteInSquares(row.POST_INDEX2, worksheet, "A", 100, 6, 1);
            WriteInSquares(row.ADDR2_A1, worksheet, "A", 102, 24, 1);
            WriteInSquares(row.ADDR2_A2, worksheet, "A", 104, 24, 1);
            WriteInSquares(!String.IsNullOrEmpty(row.ADDR2_A3) ? row.ADDR2_A3 : row.ADDR2_A4, worksheet, "A", 106, 24, 1);
            WriteInSquares(row.ADDR2_A5, worksheet, "A", 108, 24, 1);
            WriteInSquares(row.ADDR2_HOUSE, worksheet, "H", 110, 7, 1);
            WriteInSquares(row.ADDR2_BUILDING, worksheet, "BS", 110, 3, 1);
            WriteInSquares(row.ADDR2_FLAT, worksheet, "R", 112, 5, 1);

            WriteInSquares(row.POST_INDEX, worksheet, "A", 116, 6, 1);
            WriteInSquares(row.ADDR_A1, worksheet, "A", 118, 24, 1);
            WriteInSquares(row.ADDR_A2, worksheet, "A", 120, 24, 1);
            WriteInSquares(!String.IsNullOrEmpty(row.ADDR_A3) ? row.ADDR_A3 : row.ADDR_A4, worksheet, "A", 122, 24, 1);
            WriteInSquares(row.ADDR_A5, worksheet, "A", 124, 24, 1);
            WriteInSquares(row.ADDR_HOUSE, worksheet, "H", 126, 7, 1);
            WriteInSquares(row.ADDR_BUILDING, worksheet, "BS", 126, 3, 1);
            WriteInSquares(row.ADDR_FLAT, worksheet, "R", 128, 5, 1);
        }

        private void FillSheet4(ROWSETROW row, ExcelWorksheet worksheet)
        {
            // An LN_TYPE matching neither value ticks no box. The code and date below are written
            // whatever the type.
            if (row.LN_TYPE == ROWSETROWLN_TYPE.Item1)
            {
                WriteCheck(worksheet, "G", 140);
            }
            else if (row.LN_TYPE == ROWSETROWLN_TYPE.Item0)
            {
                WriteCheck(worksheet, "G", 141);
            }

            WriteInSquares(row.LN_CODE, worksheet, "AX", 150, 12, 1);
            WriteDate(worksheet, row.LN_DATE, "AX", 152);

            // The 12-week reference date and number are filled only when the flag equals Item1.
            // Otherwise their cells stay as the template has them.
            if (row.PREGN12W_FLAG == ROWSETROWPREGN12W_FLAG.Item1)
            {
                WriteDate(worksheet, row.REF_12WEEK_DT, "BO", 157);
                WriteInSquares(row.REF_12WEEK_NO, worksheet, "AX", 159, 11, 1);
            }
        }

        private void FillSheet5(ROWSETROW row, ExcelWorksheet worksheet)
        {
            // Text flags are matched exactly. Note that LIVE_COND "3" goes to row 224 and "2" to
            // row 225, so the row order differs from the value order.
            if (row.LIVE_COND_FLAG == "1")
            {
                WriteCheck(worksheet, "C", 223);
            }
            else if (row.LIVE_COND_FLAG == "2")
            {
                WriteCheck(worksheet, "C", 224);
            }

            if (row.LIVE_COND == "1")
            {
                WriteCheck(worksheet, "AS", 223);
            }
            else if (row.LIVE_COND == "3")
            {
                WriteCheck(worksheet, "AS", 224);
            }
            else if (row.LIVE_COND == "2")
            {
                WriteCheck(worksheet, "AS", 225);
            }

            // The date of printing is passed as text formatted by the current culture's default
            // date-time pattern, not as a value from the row.
            WriteDate(worksheet, DateTime.Now.ToString(), "BA", 230);
            WriteInSquares(row.EMPLOYER, worksheet, "A", 233, 24, 3);
        }

        private void FillSheet6(ROWSETROW row, ExcelWorksheet worksheet)
        {
            if (row.EMPL_FLAG == "1")
            {
                WriteCheck(worksheet, "H", 242);
            }
            else if (row.EMPL_FLAG == "0")
            {
                WriteCheck(worksheet, "H", 243);
            }

            // The value is cut into groups of three, and everything after the ninth character goes
            // into the last group. For example, "12345678901" gives "123" at C, "456" at W, "789"
            // at AQ and "01" at BK.
            if (!String.IsNullOrEmpty(row.SNILS))
            {
                WriteInSquares(row.SNILS.Substring(0, row.SNILS.Length >= 3 ? 3 : row.SNILS.Length), worksheet, "C", 245, 3, 1);

                if (row.SNILS.Length > 3)
                {
                    WriteInSquares(row.SNILS.Substring(3, row.SNILS.Length >= 6 ? 3 : row.SNILS.Length - 3), worksheet, "W", 245, 3, 1);
                }

                if (row.SNILS.Length > 6)
                {
                    WriteInSquares(row.SNILS.Substring(6, row.SNILS.Length >= 9 ? 3 : row.SNILS.Length - 6), worksheet, "AQ", 245, 3, 1);
                }

                if (row.SNILS.Length > 9)
                {
                    WriteInSquares(row.SNILS.Substring(9), worksheet, "BK", 245, 3, 1);
                }
            }

            WriteInSquares(row.INN_PERSON, worksheet, "C", 247, 12, 1);

            // Only Item0 ticks the box at BW249. Any other value leaves it empty.
            if (row.YEAR_CHANGE_FLAG == ROWSETROWYEAR_CHANGE_FLAG.Item0)
            {
                WriteCheck(worksheet, "BW", 249);
            }

            WriteInSquares(row.YEAR1_OLD, worksheet, "C", 251, 4, 1);
            WriteInSquares(row.YEAR1, worksheet, "AC", 251, 4, 1);
            WriteInSquares(row.YEAR2_OLD, worksheet, "BB", 251, 4, 1);
            WriteInSquares(row.YEAR2, worksheet, "CA", 251, 4, 1);

            // Any present coefficient other than one ticks the box.
            if (IsShortWorkingDay(row.KF_SHORT_DAY))
            {
                WriteCheck(worksheet, "AZ", 253);
            }

            // Splits on a comma or a dot. For example, "0,75" gives "0" at CE and "75" at CO. A
            // value without a separator writes only its whole part. A value with more than one
            // separator yields three or more parts, so the fractional cell is skipped.
            if (!String.IsNullOrEmpty(row.KF_SHORT_DAY))
            {
                var splittedText = row.KF_SHORT_DAY.Split(',', '.');
                WriteInSquares(splittedText.First(), worksheet, "CE", 253, 1, 1);

                if (splittedText.Length == 2)
                {
                    WriteInSquares(splittedText.Last(), worksheet, "CO", 253, 3, 1);
                }
            }

            WriteSum(worksheet, row.BASE_AVG_SAL, "BH", 255);

            // These cells are set directly rather than through WriteInSquares. A four-character
            // year is cut to its last two digits ("2021" → "21"). A year of any other length, or
            // null, is stored as given.
            worksheet.Cells[257, GetColumnNumber("AU")].Value = row.YEAR1 != null && row.YEAR1.Length == 4 ? row.YEAR1.Substring(2) : row.YEAR1;
            WriteSum(worksheet, row.BASE_SUM1, "BH", 257);
            worksheet.Cells[258, GetColumnNumber("AU")].Value = row.YEAR2 != null && row.YEAR2.Length == 4 ? row.YEAR2.Substring(2) : row.YEAR2;
            WriteSum(worksheet, row.BASE_SUM2, "BH", 258);

            WriteInSquares(row.BASE_CALC_DAYS, worksheet, "AU", 261, 3, 1);
        }

        private void FillSheet7(ROWSETROW row, string phone, ExcelWorksheet worksheet)
        {
            // Each outer period holds its own list of periods, and these are flattened in order.
            // Only the first two flattened entries are printed, at rows 280–283 and 286–289, and
            // any further entries are ignored.
            if (row.PERIODS != null && row.PERIODS.Any())
            {
                var nextuPeriods = row.PERIODS.SelectMany(p => p.PERIODS).ToArray();

                if (nextuPeriods.Any())
                {
                    WriteDate(worksheet, nextuPeriods.First().START_DATE, "BH", 280);
                    WriteDate(worksheet, nextuPeriods.First().END_DATE, "BH", 281);
                    WriteSum(worksheet, nextuPeriods.First().IDLE_AVERAGE, "BF", 283);

                    if (nextuPeriods.Length > 1)
                    {
                        WriteDate(worksheet, nextuPeriods[1].START_DATE, "BH", 286);
                        WriteDate(worksheet, nextuPeriods[1].END_DATE, "BH", 287);
                        WriteSum(worksheet, nextuPeriods[1].IDLE_AVERAGE, "BF", 289);
                    }
                }
            }

            if (!String.IsNullOrEmpty(phone))
            {
                // Dashes and parentheses are removed, but spaces are not. A leading "8" or "+7" is
                // then dropped, so only one prefix is removed.
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");

                if (phone.StartsWith("8"))
                {
                    phone = phone.Substring(1);
                }
                else if (phone.StartsWith("+7"))
                {
                    phone = phone.Substring(2);
                }

                // The last seven characters are cut 3-2-2, and whatever comes before them goes to
                // AX as the code. For example, "8(912)345-67-89" becomes "9123456789", which gives
                // "912", "345", "67" and "89". A phone of seven or fewer characters after
                // stripping is not printed at all.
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
