/*
 * Fills a spreadsheet template for one ROWSETROW by writing text into boxed cell groups, ticking
 * checkboxes and printing dates and sums at fixed cells. FillXls runs seven section fillers in
 * order, each reading fields of the same row and writing to fixed cells of the one worksheet. Only
 * the first filler takes the parameter catalog, and only the last takes the rowset-level phone.
 * Free-form strings such as account, document and insurance numbers and phones are cut into
 * fixed-width pieces before writing. Enum fields pick which single box of a group gets ticked, and
 * a value not matched by any branch ticks none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_7;
using LANBEREL.Utility.Collections;
using OfficeOpenXml;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Pribevio.DocumentObjectModel;

namespace LANBEREL.Pribevio.LogicLayer.StatementPrint
{
    /// <summary>
    /// The cell layout is hard-coded, so moving any field in the template means editing the column
    /// letters and row numbers passed below.
    /// </summary>
    class Registry_1_177_StatementPrinter : RegistryStatementPrinter<ROWSET, ROWSETROW>
    {
        /// <summary>
        /// allRows is used only for its phone, which belongs to the whole rowset rather than to the
        /// printed row; every other value comes from row.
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

        protected override IEnumerable<ROWSETROW> GetRows(ROWSET xml)
        {
            // Returns the ROW collection as is, with no filtering.
            return xml.ROW;
        }

        private void FillSheet1(ROWSETROW row, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            // The catalog value is used only when it is a non-empty string; a value of another
            // type becomes null through the as cast and is skipped.
            if (!String.IsNullOrEmpty(paramsCatalog.GetParameter(FormParams.Pribevio.OrgCodes) as string))
            {
                WriteInSquares(paramsCatalog.GetParameter(FormParams.Pribevio.OrgCodes) as string, worksheet, "S", 8, 21, 5);
            }
            WriteInSquares(row.SURNAME, worksheet, "S", 15, 21, 1);
            WriteInSquares(row.NAME, worksheet, "S", 16, 21, 1);
            WriteInSquares(row.PATRONIMIC, worksheet, "S", 17, 21, 1);
            // TYPE_INFO Item0 ticks E24 and Item1 ticks BP24; any other value leaves both
            // unticked.
            if (row.TYPE_INFO == ROWSETROWTYPE_INFO.Item0)
            {
                WriteCheck(worksheet, "E", 24);
            }
            else if (row.TYPE_INFO == ROWSETROWTYPE_INFO.Item1)
            {
                WriteCheck(worksheet, "BP", 24);
            }
            // Twelve of the REASON1 values tick the same J26 box; a value not listed here leaves
            // it empty.
            if ((row.REASON1 == ROWSETROWREASON1.Item1) ||
                (row.REASON1 == ROWSETROWREASON1.Item2) ||
                (row.REASON1 == ROWSETROWREASON1.Item3) ||
                (row.REASON1 == ROWSETROWREASON1.Item6) ||
                (row.REASON1 == ROWSETROWREASON1.Item8) ||
                (row.REASON1 == ROWSETROWREASON1.Item9) ||
                (row.REASON1 == ROWSETROWREASON1.Item10) ||
                (row.REASON1 == ROWSETROWREASON1.Item11) ||
                (row.REASON1 == ROWSETROWREASON1.Item12) ||
                (row.REASON1 == ROWSETROWREASON1.Item13) ||
                (row.REASON1 == ROWSETROWREASON1.Item14) ||
                (row.REASON1 == ROWSETROWREASON1.Item15)
                )
            {
                WriteCheck(worksheet, "J", 26);
            }
            // Item1 and Item2 share row 37, Item0 maps to row 38 and Item3 to row 39, all in
            // column J, so the box order does not follow the enum order.
            if ((row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item1) ||
                (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item2))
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
            // The account is printed as up to four five-character groups at columns A, AE, BI and
            // CM of row 50, and each Substring length is clamped so a short account never reads
            // past its end. For example, a 12-character account gives groups of 5, 5 and 2 and the
            // fourth block stays empty; characters after the twentieth are not printed.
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
            // The name written on the first section at rows 15 to 17 is written again here in
            // wider groups.
            WriteInSquares(row.SURNAME, worksheet, "A", 60, 24, 1);
            WriteInSquares(row.NAME, worksheet, "A", 62, 24, 1);
            WriteInSquares(row.PATRONIMIC, worksheet, "A", 64, 24, 1);
            if (!String.IsNullOrEmpty(row.BIRTHDAY))
            {
                WriteDate(worksheet, row.BIRTHDAY, "A", 66);
            }
            // Only for IdType Item12 are the issue date and issuing department printed. The number
            // is stripped of spaces and split into its first four characters and the rest, so
            // "1234 567890" prints as "1234" and "567890".
            if (row.ID_TYPE == IdType.Item12)
            {
                WriteCheck(worksheet, "O", 68);
                if (!String.IsNullOrEmpty(row.ID_NO))
                {
                    var s = row.ID_NO.Replace(" ", "");
                    WriteInSquares(s.Substring(0, s.Length >= 4 ? 4 : s.Length), worksheet, "AG", 68, 4, 1);
                    if (s.Length > 4)
                    {
                        WriteInSquares(s.Substring(4), worksheet, "BN", 68, 6, 1);
                    }
                }
                if (!String.IsNullOrEmpty(row.ID_DT))
                {
                    WriteDate(worksheet, row.ID_DT, "A", 70);
                }
                WriteInSquares(row.ID_DEPT, worksheet, "A", 72, 24, 3);
            }
            // Item9 writes ID_NO as stored, spaces included, in one eight-square group at BX76.
            if (row.ID_TYPE == IdType.Item9)
            {
                WriteCheck(worksheet, "BB", 76);
                WriteInSquares(row.ID_NO, worksheet, "BX", 76, 8, 1);
            }
            // Item23 splits the space-free number after two characters, so "12 3456789" gives "12"
            // and "3456789".
            if (row.ID_TYPE == IdType.Item23)
            {
                WriteCheck(worksheet, "Z", 80);
                if (!String.IsNullOrEmpty(row.ID_NO))
                {
                    var s = row.ID_NO.Replace(" ", "");
                    WriteInSquares(s.Substring(0, s.Length >= 2 ? 2 : s.Length), worksheet, "AQ", 80, 2, 1);
                    if (s.Length > 2)
                    {
                        WriteInSquares(s.Substring(2), worksheet, "BN", 80, 8, 1);
                    }
                }
            }
        }

        private void FillSheet3(ROWSETROW row, ExcelWorksheet worksheet)
        {
            // Item7 and Item10 use the same two-plus-rest split as Item23, on rows 90 and 94. Here
            // the issue date sits inside the ID_NO check, so a record with a date but no number
            // prints no date.
            if (row.ID_TYPE == IdType.Item7)
            {
                WriteCheck(worksheet, "AG", 90);
                if (!String.IsNullOrEmpty(row.ID_NO))
                {
                    var s = row.ID_NO.Replace(" ", "");
                    WriteInSquares(s.Substring(0, s.Length >= 2 ? 2 : s.Length), worksheet, "AY", 90, 2, 1);
                    if (s.Length > 2)
                    {
                        WriteInSquares(s.Substring(2), worksheet, "BV", 90, 8, 1);
                    }
                    if (!String.IsNullOrEmpty(row.ID_DT))
                    {
                        WriteDate(worksheet, row.ID_DT, "AY", 92);
                    }
                }
            }
            if (row.ID_TYPE == IdType.Item10)
            {
                WriteCheck(worksheet, "AI", 94);
                if (!String.IsNullOrEmpty(row.ID_NO))
                {
                    var s = row.ID_NO.Replace(" ", "");
                    WriteInSquares(s.Substring(0, s.Length >= 2 ? 2 : s.Length), worksheet, "AY", 94, 2, 1);
                    if (s.Length > 2)
                    {
                        WriteInSquares(s.Substring(2), worksheet, "BV", 94, 8, 1);
                    }
                    if (!String.IsNullOrEmpty(row.ID_DT))
                    {
                        WriteDate(worksheet, row.ID_DT, "AY", 96);
                    }
                }
            }
            // Two address blocks follow, ADDR2 fields on rows 100 to 112 and ADDR fields on rows
            // 116 to 128. In each block, the third line shows A3 and falls back to A4 only when A3
            // is null or empty.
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
            string phone = row.PERSON_PHONE;
            if (!String.IsNullOrEmpty(phone))
            {
                // Only dashes and parentheses are removed, so spaces or other characters stay and
                // count toward the length. One leading prefix, 8, +7 or 7, is then dropped, and
                // only the first one that matches.
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");
                if (phone.StartsWith("8"))
                {
                    phone = phone.Substring(1);
                }
                else if (phone.StartsWith("+7"))
                {
                    phone = phone.Substring(2);
                }
                else if (phone.StartsWith("7"))
                {
                    phone = phone.Substring(1);
                }

                // The last seven characters are split 3, 2 and 2, and everything before them goes
                // in the first group. "8(900)111-22-33" becomes "9001112233" and prints "900",
                // "111", "22" and "33"; seven characters or fewer print nothing.
                if (phone.Length > 7)
                {
                    WriteInSquares(phone.Substring(0, phone.Length - 7), worksheet, "F", 134, 5, 1);
                    WriteInSquares(phone.Substring(phone.Length - 7, 3), worksheet, "AJ", 134, 3, 1);
                    WriteInSquares(phone.Substring(phone.Length - 4, 2), worksheet, "BD", 134, 2, 1);
                    WriteInSquares(phone.Substring(phone.Length - 2), worksheet, "BS", 134, 2, 1);
                }
            }
            // LN_TYPE Item1 ticks G140 and Item0 ticks G141.
            if (row.LN_TYPE == ROWSETROWLN_TYPE.Item1)
            {
                WriteCheck(worksheet, "G", 140);
            }
            else if (row.LN_TYPE == ROWSETROWLN_TYPE.Item0)
            {
                WriteCheck(worksheet, "G", 141);
            }
            // The code and date are written whatever LN_TYPE holds.
            WriteInSquares(row.LN_CODE, worksheet, "AX", 145, 12, 1);
            WriteDate(worksheet, row.LN_DATE, "AX", 147);

        }

        private void FillSheet5(ROWSETROW row, ExcelWorksheet worksheet)
        {
            // LIVE_COND_FLAG Item0 ticks C223 and Item1 ticks C224.
            if (row.LIVE_COND_FLAG == ROWSETROWLIVE_COND_FLAG.Item0)
            {
                WriteCheck(worksheet, "C", 223);
            }
            else if (row.LIVE_COND_FLAG == ROWSETROWLIVE_COND_FLAG.Item1)
            {
                WriteCheck(worksheet, "C", 224);
            }
            // LIVE_COND maps Item0, Item2 and Item1 to rows 223, 224 and 225 of column AS, so
            // Item2 takes the middle box.
            if (row.LIVE_COND == ROWSETROWLIVE_COND.Item0)
            {
                WriteCheck(worksheet, "AS", 223);
            }
            else if (row.LIVE_COND == ROWSETROWLIVE_COND.Item2)
            {
                WriteCheck(worksheet, "AS", 224);
            }
            else if (row.LIVE_COND == ROWSETROWLIVE_COND.Item1)
            {
                WriteCheck(worksheet, "AS", 225);
            }
            // The date printed here is the machine's current time when the sheet is filled, turned
            // into text in the current culture's format before WriteDate gets it; it does not come
            // from the record.
            WriteDate(worksheet, DateTime.Now.ToString(), "BA", 230);
            WriteInSquares(row.EMPLOYER, worksheet, "A", 233, 24, 3);
        }

        private void FillSheet6(ROWSETROW row, ExcelWorksheet worksheet)
        {
            // EMPL_FLAG Item1 ticks H242 and Item0 ticks H243.
            if (row.EMPL_FLAG == ROWSETROWEMPL_FLAG.Item1)
            {
                WriteCheck(worksheet, "H", 242);
            }
            else if (row.EMPL_FLAG == ROWSETROWEMPL_FLAG.Item0)
            {
                WriteCheck(worksheet, "H", 243);
            }
            // The stored SNILS is split as given into three groups of three and a remainder, at
            // columns C, W, AQ and BK of row 245. "12345678901" prints "123", "456", "789" and
            // "01".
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
            // Only YEAR_CHANGE_FLAG Item0 ticks BW249 and prints the four year values. Any other
            // value writes four spaces into each of the same four groups instead.
            if (row.YEAR_CHANGE_FLAG == ROWSETROWYEAR_CHANGE_FLAG.Item0)
            {
                WriteCheck(worksheet, "BW", 249);
                WriteInSquares(row.YEAR1_OLD, worksheet, "C", 251, 4, 1);
                WriteInSquares(row.YEAR1, worksheet, "AC", 251, 4, 1);
                WriteInSquares(row.YEAR2_OLD, worksheet, "BB", 251, 4, 1);
                WriteInSquares(row.YEAR2, worksheet, "CA", 251, 4, 1);
            }
            else
            {
                WriteInSquares("    ", worksheet, "C", 251, 4, 1);
                WriteInSquares("    ", worksheet, "AC", 251, 4, 1);
                WriteInSquares("    ", worksheet, "BB", 251, 4, 1);
                WriteInSquares("    ", worksheet, "CA", 251, 4, 1);
            }
            // Any present coefficient other than one ticks the box.
            if (IsShortWorkingDay(row.KF_SHORT_DAY))
            {
                WriteCheck(worksheet, "AZ", 252);
            }
            // The coefficient is split on a comma or a dot. The whole part goes in one square at
            // CE253, and when there is exactly one separator the fraction goes in three squares at
            // CO253, so "0,75" prints "0" and "75". A value with no separator prints only its
            // whole part.
            if (!String.IsNullOrEmpty(row.KF_SHORT_DAY))
            {
                var arr = row.KF_SHORT_DAY.Split(new[] { ',', '.' });
                WriteInSquares(arr.First(), worksheet, "CE", 253, 1, 1);
                if (arr.Length == 2)
                {
                    WriteInSquares(arr.Last(), worksheet, "CO", 253, 3, 1);
                }
            }
            WriteSum(worksheet, row.BASE_AVG_SAL, "BH", 255);
            // The year label bypasses the squares and goes straight into cell AU257. A
            // four-character YEAR1 keeps its last two characters; any other length, or null, is
            // written unchanged.
            worksheet.Cells[257, GetColumnNumber("AU")].Value = row.YEAR1 != null && row.YEAR1.Length == 4 ? row.YEAR1.Substring(2) : row.YEAR1;
            WriteSum(worksheet, row.BASE_SUM1, "BH", 257);
            // YEAR2 is shortened the same way on row 258, next to BASE_SUM2.
            worksheet.Cells[258, GetColumnNumber("AU")].Value = row.YEAR2 != null && row.YEAR2.Length == 4 ? row.YEAR2.Substring(2) : row.YEAR2;
            WriteSum(worksheet, row.BASE_SUM2, "BH", 258);
            WriteInSquares(row.BASE_CALC_DAYS, worksheet, "AU", 261, 3, 1);

        }

        private void FillSheet7(ROWSETROW row, string phone, ExcelWorksheet worksheet)
        {
            // PERIODS holds groups that each carry their own PERIODS list. The lists are flattened
            // in order, and only the first two resulting periods are printed, at rows 280 to 283
            // and 286 to 289, so any further periods are left out.
            if (row.PERIODS != null && row.PERIODS.Any())
            {
                var periods = row.PERIODS.SelectMany(p => p.PERIODS).ToArray();
                if (periods.Any())
                {
                    WriteDate(worksheet, periods.First().START_DATE, "BH", 280);
                    WriteDate(worksheet, periods.First().END_DATE, "BH", 281);
                    WriteSum(worksheet, periods.First().IDLE_AVERAGE, "BF", 283);
                    if (periods.Length > 1)
                    {
                        WriteDate(worksheet, periods[1].START_DATE, "BH", 286);
                        WriteDate(worksheet, periods[1].END_DATE, "BH", 287);
                        WriteSum(worksheet, periods[1].IDLE_AVERAGE, "BF", 289);
                    }
                }
            }
            // The rowset-level phone is cleaned like the personal phone, except that only a
            // leading 8 or +7 is dropped, not a bare 7. "+7(000)111-22-33" prints "000", "111",
            // "22" and "33" in row 302.
            if (!String.IsNullOrEmpty(phone))
            {
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");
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
    }
}
