/*
 * Fills one printed statement on an Excel worksheet from a single ROWSETROW record, using the
 * text-in-boxes, tick, date and sum helpers inherited from RegistryStatementPrinter. FillXls runs
 * seven section fillers in a fixed order, and each writes to its own block of rows on the same
 * worksheet. Long identifiers such as the account number, the ID number, the SNILS and the phone
 * are cut into pieces, and each piece goes to its own group of boxes. Enum fields pick which box
 * gets ticked, and a value that matches none of the listed cases ticks nothing. The phone comes
 * from the rowset as a whole, not from the record.
 */
using OfficeOpenXml;
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_7;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Utility.Collections;
using System;
using System.Linq;

namespace LANBEREL.Pribevio.LogicLayer.StatementPrint
{
    /// <summary>
    /// Binds the generic statement printer to the ROWSET and ROWSETROW types and places every value
    /// at fixed worksheet coordinates.
    /// </summary>
    internal class Registry_6_177_StatementPrinter : RegistryStatementPrinter<ROWSET, ROWSETROW>
    {
        /// <summary>
        /// The parameter catalog is used only by the first section. The rowset is used only for its
        /// phone, which is shared by all records of the document.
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
        /// Returns the document's ROW elements unchanged, with no filtering or ordering.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<ROWSETROW> GetRows(ROWSET xml)
        {
            return xml.ROW;
        }

        private void FillSheet1(ROWSETROW row, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            // The `as string` cast gives null for a value that is not a string. Null or an empty
            // value skips the registration number entirely.
            var regNum = paramsCatalog.GetParameter(FormParams.Pribevio.OrgCodes) as string;
            if (!string.IsNullOrEmpty(regNum))
                WriteInSquares(regNum, worksheet, "S", 8, 21, 5);

            WriteInSquares(row.SURNAME, worksheet, "S", 15, 21, 1);
            WriteInSquares(row.NAME, worksheet, "S", 16, 21, 1);
            WriteInSquares(row.PATRONIMIC, worksheet, "S", 17, 21, 1);

            // Item0 ticks E24 and Item1 ticks BP24. Any other value leaves both boxes empty.
            if (row.TYPE_INFO == ROWSETROWTYPE_INFO.Item0)
                WriteCheck(worksheet, "E", 24);
            else if (row.TYPE_INFO == ROWSETROWTYPE_INFO.Item1)
                WriteCheck(worksheet, "BP", 24);

            // J32 is ticked for every record, whatever its data.
            WriteCheck(worksheet, "J", 32);

            // Item1 and Item2 share the J37 box. Item0 ticks J38 and Item3 ticks J39.
            if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item1 || row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item2)
                WriteCheck(worksheet, "J", 37);
            else if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item0)
                WriteCheck(worksheet, "J", 38);
            else if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item3)
                WriteCheck(worksheet, "J", 39);
        }

        private void FillSheet2(ROWSETROW row, ExcelWorksheet worksheet)
        {
            WriteInSquares(row.ACCOUNT_NAME, worksheet, "A", 46, 24, 3);

            if (!string.IsNullOrEmpty(row.ACCOUNT))
            {
                // The account is cut into pieces of up to 5 characters at columns A, AE, BI and
                // CM. For example, "40817810099910004312" becomes "40817", "81009", "99100" and
                // "04312", and a 12-character account stops after a third piece of 2. Characters
                // after the twentieth are never written.
                WriteInSquares(row.ACCOUNT.Substring(0, row.ACCOUNT.Length >= 5 ? 5 : row.ACCOUNT.Length), worksheet, "A", 50, 5, 1);
                if (row.ACCOUNT.Length > 5)
                    WriteInSquares(row.ACCOUNT.Substring(5, row.ACCOUNT.Length >= 10 ? 5 : row.ACCOUNT.Length - 5), worksheet, "AE", 50, 5, 1);

                if (row.ACCOUNT.Length > 10)
                    WriteInSquares(row.ACCOUNT.Substring(10, row.ACCOUNT.Length >= 15 ? 5 : row.ACCOUNT.Length - 10), worksheet, "BI", 50, 5, 1);

                if (row.ACCOUNT.Length > 15)
                    WriteInSquares(row.ACCOUNT.Substring(15, row.ACCOUNT.Length >= 20 ? 5 : row.ACCOUNT.Length - 15), worksheet, "CM", 50, 5, 1);
            }

            WriteInSquares(row.ACCOUNT_BIC, worksheet, "A", 52, 9, 1);
            WriteInSquares(row.PAYCARD_NUM, worksheet, "A", 54, 19, 1);

            WriteInSquares(row.SURNAME, worksheet, "A", 60, 24, 1);
            WriteInSquares(row.NAME, worksheet, "A", 62, 24, 1);
            WriteInSquares(row.PATRONIMIC, worksheet, "A", 64, 24, 1);

            // The birthday is written only when present, so an empty value leaves the date boxes
            // blank.
            if (!string.IsNullOrEmpty(row.BIRTHDAY))
                WriteDate(worksheet, row.BIRTHDAY, "A", 66);

            // Item12 removes spaces and splits the number 4 + rest. For example, "45 06 123456"
            // gives "4506" at AG68 and "123456" at BN68. The issue date and department are written
            // even when ID_NO is empty.
            if (row.ID_TYPE == IdType.Item12)
            {
                WriteCheck(worksheet, "O", 68);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var val = row.ID_NO.Replace(" ", "");
                    WriteInSquares(val.Substring(0, val.Length >= 4 ? 4 : val.Length),
                        worksheet, "AG", 68, 4, 1);

                    if (val.Length > 4)
                        WriteInSquares(val.Substring(4), worksheet, "BN", 68, 6, 1);
                }

                if (!string.IsNullOrEmpty(row.ID_DT))
                    WriteDate(worksheet, row.ID_DT, "A", 70);

                WriteInSquares(row.ID_DEPT, worksheet, "A", 72, 24, 3);
            }

            // Unlike the other ID types, Item9 writes ID_NO as is, with no space removal and no
            // split.
            if (row.ID_TYPE == IdType.Item9)
            {
                WriteCheck(worksheet, "BB", 76);
                WriteInSquares(row.ID_NO, worksheet, "BX", 76, 8, 1);
            }

            // Item23 splits the number 2 + rest. For example, "77 1234567" gives "77" at AQ80 and
            // "1234567" at BN80.
            if (row.ID_TYPE == IdType.Item23)
            {
                WriteCheck(worksheet, "Z", 80);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var val = row.ID_NO.Replace(" ", "");

                    WriteInSquares(val.Substring(0, val.Length >= 2 ? 2 : val.Length),
                        worksheet, "AQ", 80, 2, 1);

                    if (val.Length > 2)
                        WriteInSquares(val.Substring(2), worksheet, "BN", 80, 8, 1);
                }
            }
        }

        private void FillSheet3(ROWSETROW row, ExcelWorksheet worksheet)
        {            
            // For Item7 and Item10 the issue date sits inside the ID_NO check. A record with a
            // date but no number therefore prints no date, unlike Item12.
            if (row.ID_TYPE == IdType.Item7)
            {
                WriteCheck(worksheet, "AG", 90);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var val = row.ID_NO.Replace(" ", "");
                    WriteInSquares(val.Substring(0, val.Length >= 2 ? 2 : val.Length),
                        worksheet, "AY", 90, 2, 1);

                    if (val.Length > 2)
                        WriteInSquares(val.Substring(2),
                            worksheet, "BV", 90, 8, 1);

                    if (!string.IsNullOrEmpty(row.ID_DT))
                        WriteDate(worksheet, row.ID_DT, "AY", 92);
                }
            }

            if (row.ID_TYPE == IdType.Item10)
            {
                WriteCheck(worksheet, "AI", 94);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var val = row.ID_NO.Replace(" ", "");

                    WriteInSquares(val.Substring(0, val.Length >= 2 ? 2 : val.Length),
                        worksheet, "AY", 94, 2, 1);

                    if (val.Length > 2)
                        WriteInSquares(val.Substring(2),
                            worksheet, "BV", 94, 8, 1);

                    if (!string.IsNullOrEmpty(row.ID_DT))
                        WriteDate(worksheet, row.ID_DT, "AY", 96);
                }
            }

            // Two address blocks share one layout: ADDR2_ fields go to rows 100–112 and ADDR_
            // fields to rows 116–128. On the third line, the A3 part is replaced by A4 only when
            // A3 is empty.
            WriteInSquares(row.POST_INDEX2, worksheet, "A", 100, 6, 1);
            WriteInSquares(row.ADDR2_A1, worksheet, "A", 102, 24, 1);
            WriteInSquares(row.ADDR2_A2, worksheet, "A", 104, 24, 1);
            WriteInSquares(!string.IsNullOrEmpty(row.ADDR2_A3) ? row.ADDR2_A3 : row.ADDR2_A4, worksheet, "A", 106, 24, 1);
            WriteInSquares(row.ADDR2_A5, worksheet, "A", 108, 24, 1);
            WriteInSquares(row.ADDR2_HOUSE, worksheet, "H", 110, 7, 1);
            WriteInSquares(row.ADDR2_BUILDING, worksheet, "BS", 110, 3, 1);
            WriteInSquares(row.ADDR2_FLAT, worksheet, "R", 112, 5, 1);

            WriteInSquares(row.POST_INDEX, worksheet, "A", 116, 6, 1);
            WriteInSquares(row.ADDR_A1, worksheet, "A", 118, 24, 1);
            WriteInSquares(row.ADDR_A2, worksheet, "A", 120, 24, 1);
            WriteInSquares(!string.IsNullOrEmpty(row.ADDR_A3) ? row.ADDR_A3 : row.ADDR_A4, worksheet, "A", 122, 24, 1);
            WriteInSquares(row.ADDR_A5, worksheet, "A", 124, 24, 1);
            WriteInSquares(row.ADDR_HOUSE, worksheet, "H", 126, 7, 1);
            WriteInSquares(row.ADDR_BUILDING, worksheet, "BS", 126, 3, 1);
            WriteInSquares(row.ADDR_FLAT, worksheet, "R", 128, 5, 1);
        }

        private void FillSheet4(ROWSETROW row, ExcelWorksheet worksheet)
        {
            // LN_TYPE Item1 ticks G140 and Item0 ticks G141. Other values tick neither box.
            if (row.LN_TYPE == ROWSETROWLN_TYPE.Item1)
                WriteCheck(worksheet, "G", 140);
            else if (row.LN_TYPE == ROWSETROWLN_TYPE.Item0)
                WriteCheck(worksheet, "G", 141);

            WriteInSquares(row.LN_CODE, worksheet, "AX", 145, 12, 1);
            WriteDate(worksheet, row.LN_DATE, "AX", 147);
        }

        private void FillSheet5(ROWSETROW row, ExcelWorksheet worksheet)
        {
            // The flag and the condition tick two separate columns, C and AS. For LIVE_COND, Item2
            // is placed above Item1 (rows 224 and 225).
            if (row.LIVE_COND_FLAG == ROWSETROWLIVE_COND_FLAG.Item0)
                WriteCheck(worksheet, "C", 223);
            else if (row.LIVE_COND_FLAG == ROWSETROWLIVE_COND_FLAG.Item1)
                WriteCheck(worksheet, "C", 224);

            if (row.LIVE_COND == ROWSETROWLIVE_COND.Item0)
                WriteCheck(worksheet, "AS", 223);
            else if (row.LIVE_COND == ROWSETROWLIVE_COND.Item2)
                WriteCheck(worksheet, "AS", 224);
            else if (row.LIVE_COND == ROWSETROWLIVE_COND.Item1)
                WriteCheck(worksheet, "AS", 225);

            // This date is the moment of printing, not a field of the record. It is passed as a
            // string in the current culture's default DateTime format.
            WriteDate(worksheet, DateTime.Now.ToString(), "BA", 230);
            WriteInSquares(row.EMPLOYER, worksheet, "A", 233, 24, 3);
        }

        private void FillSheet6(ROWSETROW row, ExcelWorksheet worksheet)
        {
            if (row.EMPL_FLAG == ROWSETROWEMPL_FLAG.Item1)
                WriteCheck(worksheet, "H", 242);
            else if (row.EMPL_FLAG == ROWSETROWEMPL_FLAG.Item0)
                WriteCheck(worksheet, "H", 243);

                
            // SNILS is cut 3-3-3 and then the rest, at columns C, W, AQ and BK. For example,
            // "11223344595" becomes "112", "233", "445" and "95". Spaces or dashes in the value
            // are not removed, so they count as characters.
            if (!string.IsNullOrEmpty(row.SNILS))
            {
                WriteInSquares(row.SNILS.Substring(0, row.SNILS.Length >= 3 ? 3 : row.SNILS.Length),
                    worksheet, "C", 245, 3, 1);

                if (row.SNILS.Length > 3)
                    WriteInSquares(row.SNILS.Substring(3, row.SNILS.Length >= 6 ? 3 : row.SNILS.Length- 3),
                        worksheet, "W", 245, 3, 1);

                if (row.SNILS.Length > 6)
                    WriteInSquares(row.SNILS.Substring(6, row.SNILS.Length >= 9 ? 3 : row.SNILS.Length - 6),
                        worksheet, "AQ", 245, 3, 1);

                if (row.SNILS.Length > 9)
                    WriteInSquares(row.SNILS.Substring(9),
                        worksheet, "BK", 245, 3, 1);
            }

            WriteInSquares(row.INN_PERSON, worksheet, "C", 247, 12, 1);

            // Only Item0 ticks BW249. No other value writes anything there.
            if (row.YEAR_CHANGE_FLAG == ROWSETROWYEAR_CHANGE_FLAG.Item0)
                WriteCheck(worksheet, "BW", 249);

            WriteInSquares(row.YEAR1_OLD, worksheet, "C", 251, 4, 1);
            WriteInSquares(row.YEAR1, worksheet, "AC", 251, 4, 1);
            WriteInSquares(row.YEAR2_OLD, worksheet, "BB", 251, 4, 1);
            WriteInSquares(row.YEAR2, worksheet, "CA", 251, 4, 1);

            // Any present coefficient other than one ticks the box.
            if (IsShortWorkingDay(row.KF_SHORT_DAY))
                WriteCheck(worksheet, "AZ", 252);

            if (!string.IsNullOrEmpty(row.KF_SHORT_DAY))
            {
                // The coefficient is split on a comma or a period. For example, "0,875" puts "0"
                // at CE253 and "875" at CO253. A value with no separator fills only CE. A value
                // with two or more separators writes only the part before the first one.
                var vals = row.KF_SHORT_DAY.Split(new[] { ',', '.' });
                WriteInSquares(vals.First(), worksheet, "CE", 253, 1, 1);

                if(vals.Length == 2)
                    WriteInSquares(vals.Last(), worksheet, "CO", 253, 3, 1);
            }

            // The base average salary goes into BH255. The yearly base sums below sit on the rows
            // that follow, in the same BH column.
            WriteSum(worksheet, row.BASE_AVG_SAL, "BH", 255);
            
            // A four-character year is reduced to its last two digits, so "2021" prints as "21".
            // Null or any other length is written unchanged. This cell is set directly rather than
            // through the helpers.
            worksheet.Cells[257, GetColumnNumber("AU")].Value = row.YEAR1 != null && row.YEAR1.Length == 4 ? row.YEAR1.Substring(2) : row.YEAR1;
            WriteSum(worksheet, row.BASE_SUM1, "BH", 257);

            worksheet.Cells[258, GetColumnNumber("AU")].Value = row.YEAR2 != null && row.YEAR2.Length == 4 ? row.YEAR2.Substring(2) : row.YEAR2;
            WriteSum(worksheet, row.BASE_SUM2, "BH", 258);

            // Unlike the sums above, the number of calculation days is written into boxes,
            // starting at AU261.
            WriteInSquares(row.BASE_CALC_DAYS, worksheet, "AU", 261, 3, 1);            
        }

        private void FillSheet7(ROWSETROW row, string phone, ExcelWorksheet worksheet)
        {
            // Periods from all PERIODS groups are flattened in order. Only the first two are
            // printed, and any further periods are ignored.
            if (row.PERIODS != null && row.PERIODS.Any())
            {
                var periods = row.PERIODS.SelectMany(p => p.PERIODS).ToArray();

                if (periods.Any())
                {
                    WriteDate(worksheet, periods.First().START_DATE, "BH", 280);
                    WriteDate(worksheet, periods.First().END_DATE, "BH", 281);
                    WriteSum(worksheet, periods.First().IDLE_AVERAGE, "BF", 283);
                    // The second period repeats the layout of the first, six rows lower (286, 287
                    // and 289).
                    if (periods.Length > 1)
                    {
                        WriteDate(worksheet, periods[1].START_DATE, "BH", 286);
                        WriteDate(worksheet, periods[1].END_DATE, "BH", 287);
                        WriteSum(worksheet, periods[1].IDLE_AVERAGE, "BF", 289);
                    }
                }
            }

            if (!string.IsNullOrEmpty(phone))
            {
                // Only '-', '(' and ')' are removed, and spaces stay. One leading "8" or "+7" is
                // then dropped. For example, "+7(495)123-45-67" becomes "4951234567".
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");
                if (phone.StartsWith("8"))
                    phone = phone.Substring(1);
                else if (phone.StartsWith("+7"))
                    phone = phone.Substring(2);

                // The last seven characters are split 3-2-2 and everything before them is treated
                // as the code. For example, "4951234567" prints "495", "123", "45" and "67". A
                // phone of seven characters or fewer writes nothing.
                if (phone.Length > 7)
                {
                    WriteInSquares(phone.Substring(0, phone.Length - 7),
                        worksheet, "AX", 302, 5, 1);
                    // This piece starts seven characters from the end. The next two pieces start
                    // four and two characters from the end, so together the three cover the last
                    // seven exactly.
                    WriteInSquares(phone.Substring(phone.Length - 7, 3),
                        worksheet, "CB", 302, 3, 1);
                    WriteInSquares(phone.Substring(phone.Length - 4, 2),
                        worksheet, "CV", 302, 2, 1);
                    WriteInSquares(phone.Substring(phone.Length - 2),
                        worksheet, "DK", 302, 2, 1);
                }
            }
        }
    }
}
