/*
 * Fills an Excel worksheet template from one row of a registry document. FillXls is the entry
 * point and calls seven per-page fillers in a fixed sequence. Each filler reads fields of the same
 * ROWSETROW and writes them at fixed column-letter and row positions, mostly through
 * WriteInSquares, WriteCheck, WriteDate and WriteSum. The seventh filler also takes the phone from
 * the whole ROWSET, so every row printed from one document shows the same phone. Long values are
 * cut into fixed-length chunks before writing, and enumerated fields choose which single box gets
 * a tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_6;
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.FormParams;

namespace LANBEREL.Pribevio.LogicLayer.StatementPrint
{
    internal class Registry_6_176_StatementPrinter :
        RegistryStatementPrinter<ROWSET, ROWSETROW>
    {
        /// <summary>
        /// allRows is used only for its phone value, which belongs to the whole document rather
        /// than to each row.
        /// </summary>
        protected override void FillXls(ROWSETROW row, ROWSET allRows, IParamsCatalog<object> paramsCatalog, OfficeOpenXml.ExcelWorksheet worksheet)
        {            
            // 1 stranica
            FillSheet1(row, paramsCatalog, worksheet);

            // 2 stranica
            FillSheet2(row, worksheet);

            // 3 stranica
            FillSheet3(row, worksheet);

            // 4 stranica
            FillSheet4(row, worksheet);

            // 5 - место работы
            FillSheet5(row, worksheet);

            // 6 - общ инфа о кормильце
            FillSheet6(row, worksheet);

            // 7
            FillSheet7(row, allRows.phone, worksheet);
        }

        /// <summary>
        /// Returns the ROW collection of the parsed document as the rows to print.
        /// </summary>
        protected override IEnumerable<ROWSETROW> GetRows(ROWSET xml)
        {
            return xml.ROW;
        }

        private void FillSheet1(ROWSETROW row, IParamsCatalog<object> paramsCatalog, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            // The parameter is read with an as-cast, so a value that is not a string becomes null
            // and the org codes block stays blank.
            string orgCodes = paramsCatalog.GetParameter(FormParams.Pribevio.OrgCodes) as string;
            if (!String.IsNullOrEmpty(orgCodes))
            {
                WriteInSquares(orgCodes, worksheet, "S", 8, 21, 5);
            }

            WriteInSquares(row.SURNAME, worksheet, "S", 15, 21);
            WriteInSquares(row.NAME, worksheet, "S", 16, 21);
            WriteInSquares(row.PATRONIMIC, worksheet, "S", 17, 21);
               
            // TYPE_INFO is compared as text: only "0" and "1" tick a box, and any other value
            // ticks neither.
            if (row.TYPE_INFO == "0")
            {
                WriteCheck(worksheet, "E", 24);
            }
            else if (row.TYPE_INFO == "1")
            {
                WriteCheck(worksheet, "BP", 24);
            }

            // This box is ticked for every row whatever the data.
            WriteCheck(worksheet, "J", 32);
            
            // Item1 and Item2 share the box at J37, and a PAYMENT_TYPE other than Item0 to Item3
            // leaves all three boxes empty.
            if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item2 || 
                row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item1)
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

        private void FillSheet2(ROWSETROW row, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            WriteInSquares(row.ACCOUNT_NAME, worksheet, "A", 46, 24, 3);

            // The account is cut into up to four 5-character groups at A, AE, BI and CM on row 50,
            // and each later group is written only if the string reaches it. A 12-character
            // account gives 5 characters at A, 5 at AE and the remaining 2 at BI, with CM empty.
            // Characters after the twentieth are not written.
            if (!string.IsNullOrEmpty(row.ACCOUNT))
            {
                WriteInSquares(row.ACCOUNT.Substring(0, row.ACCOUNT.Length >= 5 ? 5 : row.ACCOUNT.Length), worksheet, "A", 50, 5);

                if (row.ACCOUNT.Length > 5)
                    WriteInSquares(row.ACCOUNT.Substring(5, row.ACCOUNT.Length >= 10 ? 5 : row.ACCOUNT.Length - 5), worksheet, "AE", 50, 5);
                
                if (row.ACCOUNT.Length > 10)
                    WriteInSquares(row.ACCOUNT.Substring(10, row.ACCOUNT.Length >= 15 ? 5 : row.ACCOUNT.Length - 10), worksheet, "BI", 50, 5);

                if (row.ACCOUNT.Length > 15)
                    WriteInSquares(row.ACCOUNT.Substring(15, row.ACCOUNT.Length >= 20 ? 5 : row.ACCOUNT.Length - 15), worksheet, "CM", 50, 5);
            }

            WriteInSquares(row.ACCOUNT_BIC, worksheet, "A", 52, 9);
            WriteInSquares(row.PAYCARD_NUM, worksheet, "A", 54, 19);
            WriteInSquares(row.SURNAME, worksheet, "A", 60, 24);
            WriteInSquares(row.NAME, worksheet, "A", 62, 24);
            WriteInSquares(row.PATRONIMIC, worksheet, "A", 64, 24);

            if (!string.IsNullOrEmpty(row.BIRTHDAY))
            {
                WriteDate(worksheet, row.BIRTHDAY, "A", 66);
            }

            // For Item12 the number loses its spaces and splits into the first 4 characters at AG
            // and the rest at BN, so "1234 567890" becomes "1234" and "567890". Only this branch
            // writes the issue date and ID_DEPT.
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item12)
            {
                WriteCheck(worksheet, "O", 68);
                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    string replacedIdNo = row.ID_NO.Replace(" ", "");
                    WriteInSquares(replacedIdNo.Substring(0, replacedIdNo.Length >= 4 ? 4 : replacedIdNo.Length), worksheet, "AG", 68, 4);
                    if (replacedIdNo.Length > 4)
                        WriteInSquares(replacedIdNo.Substring(4), worksheet, "BN", 68, 6);
                }
                if (!string.IsNullOrEmpty(row.ID_DT))
                {
                    WriteDate(worksheet, row.ID_DT, "A",  70);
                }
                WriteInSquares(row.ID_DEPT, worksheet, "A",  72, 24, 3);
            }
            // Item9 writes ID_NO as given, spaces included, with no splitting.
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item9)
            {
                WriteCheck(worksheet, "BB", 76);
                WriteInSquares(row.ID_NO, worksheet, "BX", 76, 8);
            }
            // Item23 splits the space-free number into 2 characters plus the rest, so "12
            // 34567890" becomes "12" at AQ and "34567890" at BN.
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item23)
            {
                WriteCheck(worksheet, "Z", 80);
                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    string replacedIdNo = row.ID_NO.Replace(" ", "");
                    WriteInSquares(replacedIdNo.Substring(0, replacedIdNo.Length >= 2 ? 2 : replacedIdNo.Length), worksheet, "AQ", 80, 2);
                    if (replacedIdNo.Length > 2)
                        WriteInSquares(replacedIdNo.Substring(2), worksheet, "BN", 80, 8);
                }
            }
            
            
            
        }


        private void FillSheet3(ROWSETROW row, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            // Item7 and Item10 use the same 2-plus-rest split on rows 90 and 94. The date is
            // written only inside the ID_NO check, so a row with a date but no number leaves the
            // date blank.
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item7)
            {
                WriteCheck(worksheet, "AG", 90);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    string replacedIdNo = row.ID_NO.Replace(" ", "");
                    WriteInSquares(replacedIdNo.Substring(0, replacedIdNo.Length >= 2 ? 2 : replacedIdNo.Length), worksheet, "AY", 90, 2);
                    if (replacedIdNo.Length > 2)
                        WriteInSquares(replacedIdNo.Substring(2), worksheet, "BV", 90, 8);


                    if (!string.IsNullOrEmpty(row.ID_DT))
                    {
                        WriteDate(worksheet, row.ID_DT, "AY", 92);
                    }
                }
            }
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item10)
            {
                WriteCheck(worksheet, "AI", 94);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    string replacedIdNo = row.ID_NO.Replace(" ", "");
                    WriteInSquares(replacedIdNo.Substring(0, replacedIdNo.Length >= 2 ? 2 : replacedIdNo.Length), worksheet, "AY", 94, 2);
                    if (replacedIdNo.Length > 2)
                        WriteInSquares(replacedIdNo.Substring(2), worksheet, "BV", 94, 8);

                    if (!string.IsNullOrEmpty(row.ID_DT))
                    {
                        WriteDate(worksheet, row.ID_DT, "AY", 96);
                    }
                }
            }


            // Two address blocks share one layout: the ADDR2 fields go on rows 100 to 112, then
            // the ADDR fields on rows 116 to 128.
            WriteInSquares(row.POST_INDEX2, worksheet, "A", 100, 6);
            WriteInSquares(row.ADDR2_A1, worksheet, "A", 102, 24);
            WriteInSquares(row.ADDR2_A2, worksheet, "A", 104, 24);
            // The third line shows ADDR2_A3 and falls back to ADDR2_A4 only when A3 is null or
            // empty, so at most one of the two is printed.
            WriteInSquares(!string.IsNullOrEmpty(row.ADDR2_A3) ? row.ADDR2_A3 : row.ADDR2_A4, worksheet, "A", 106, 24);
            WriteInSquares(row.ADDR2_A5, worksheet, "A", 108, 24);
            WriteInSquares(row.ADDR2_HOUSE, worksheet, "H", 110, 7);
            WriteInSquares(row.ADDR2_BUILDING, worksheet, "BS", 110, 3);
            WriteInSquares(row.ADDR2_FLAT, worksheet, "R", 112, 5);

            WriteInSquares(row.POST_INDEX, worksheet, "A", 116, 6);
            WriteInSquares(row.ADDR_A1, worksheet, "A", 118, 24);
            WriteInSquares(row.ADDR_A2, worksheet, "A", 120, 24);
            WriteInSquares(!string.IsNullOrEmpty(row.ADDR_A3) ? row.ADDR_A3 : row.ADDR_A4, worksheet, "A", 122, 24);
            WriteInSquares(row.ADDR_A5, worksheet, "A", 124, 24);
            WriteInSquares(row.ADDR_HOUSE, worksheet, "H", 126, 7);
            WriteInSquares(row.ADDR_BUILDING, worksheet, "BS", 126, 3);
            WriteInSquares(row.ADDR_FLAT, worksheet, "R", 128, 5);

        }

        private void FillSheet4(ROWSETROW row, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            // Only Item1 and Item0 tick a box, on rows 140 and 141.
            if (row.LN_TYPE == ROWSETROWLN_TYPE.Item1)
            {
                WriteCheck(worksheet, "G", 140);
            }
            else if (row.LN_TYPE == ROWSETROWLN_TYPE.Item0)
            {
                WriteCheck(worksheet, "G", 141);
            }
            WriteInSquares(row.LN_CODE, worksheet, "AX", 145, 12);
            // LN_DATE is passed on without the emptiness check used for the other dates in this
            // class.
            WriteDate(worksheet, row.LN_DATE, "AX", 147);
        }

        private void FillSheet5(ROWSETROW row, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            if (row.LIVE_COND_FLAG == "1")
            {
                WriteCheck(worksheet, "C", 223);
            }
            else if (row.LIVE_COND_FLAG == "2")
            {
                WriteCheck(worksheet, "C", 224);
            }
            // LIVE_COND "3" maps to row 224 and "2" to row 225, so the box order does not follow
            // the numeric codes.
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

            // This date is the moment of printing, not a row field. It is turned into text in the
            // current culture's default format before WriteDate receives it.
            WriteDate(worksheet, DateTime.Now.ToString(), "BA", 230);

            WriteInSquares(row.EMPLOYER, worksheet, "A", 233, 24, 3);
        }


        private void FillSheet6(ROWSETROW row, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            // Only "1" and "0" tick a box; any other EMPL_FLAG leaves both empty.
            if (row.EMPL_FLAG == "1")
            {
                WriteCheck(worksheet, "H", 242);
            }
            else if (row.EMPL_FLAG == "0")
            {
                WriteCheck(worksheet, "H", 243);
            }

            // The value is split into groups of 3 at C, W and AQ, and everything after the ninth
            // character goes to BK. "12345678901" gives "123", "456", "789" and "01".
            if (!string.IsNullOrEmpty(row.SNILS))
            {
                WriteInSquares(row.SNILS.Substring(0, row.SNILS.Length >= 3 ? 3 : row.SNILS.Length), worksheet, "C", 245, 3);

                if (row.SNILS.Length > 3)
                    WriteInSquares(row.SNILS.Substring(3, row.SNILS.Length >= 6 ? 3 : row.SNILS.Length - 3), worksheet, "W", 245, 3);

                if (row.SNILS.Length > 6)
                    WriteInSquares(row.SNILS.Substring(6, row.SNILS.Length >= 9 ? 3 : row.SNILS.Length - 6), worksheet, "AQ", 245, 3);

                if (row.SNILS.Length > 9)
                    WriteInSquares(row.SNILS.Substring(9), worksheet, "BK", 245, 3);
            }
            WriteInSquares(row.INN_PERSON, worksheet, "C", 247, 12);
            // Only Item0 ticks this box.
            if (row.YEAR_CHANGE_FLAG == ROWSETROWYEAR_CHANGE_FLAG.Item0)
            {
                WriteCheck(worksheet, "BW", 249);
            }


            WriteInSquares(row.YEAR1_OLD, worksheet, "C", 251, 4);
            WriteInSquares(row.YEAR1, worksheet, "AC", 251, 4);

            WriteInSquares(row.YEAR2_OLD, worksheet, "BB", 251, 4);
            WriteInSquares(row.YEAR2, worksheet, "CA", 251, 4);

            // Any present coefficient other than one ticks the box.
            if (IsShortWorkingDay(row.KF_SHORT_DAY))
            {
                WriteCheck(worksheet, "AZ", 252);
            }

            // The coefficient is split on a comma or dot into an integer part at CE and a
            // fractional part at CO, so "0,75" gives "0" and "75". A value with no separator
            // writes only the integer part, and one with more than one separator writes only the
            // first piece.
            if (!string.IsNullOrEmpty(row.KF_SHORT_DAY))
            {
                string[] kfShortArr = row.KF_SHORT_DAY.Split(',', '.');
                WriteInSquares(kfShortArr.First(), worksheet, "CE", 253, 1);
                if (kfShortArr.Length == 2)
                {
                    WriteInSquares(kfShortArr.Last(), worksheet, "CO", 253, 3);
                }
            }

            WriteSum(worksheet, row.BASE_AVG_SAL, "BH", 255);


            // The short year goes straight into a single cell instead of through WriteInSquares. A
            // 4-character YEAR1 such as "2021" keeps its last two digits "21", while any other
            // length, or null, is written unchanged.
            worksheet.Cells[257, GetColumnNumber("AU")].Value = row.YEAR1 != null && row.YEAR1.Length == 4 ? row.YEAR1.Substring(2) : row.YEAR1;
            WriteSum(worksheet, row.BASE_SUM1, "BH", 257);

            worksheet.Cells[258, GetColumnNumber("AU")].Value = row.YEAR2 != null && row.YEAR2.Length == 4 ? row.YEAR2.Substring(2) : row.YEAR2;
            WriteSum(worksheet, row.BASE_SUM2, "BH", 258);

            WriteInSquares(row.BASE_CALC_DAYS, worksheet, "AU", 261, 3);
        }

        private void FillSheet7(ROWSETROW row, string phone, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            // Nested PERIODS collections are flattened in order, and only the first two periods
            // are printed, on rows 280 to 283 and 286 to 289. Any further periods are not written.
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

            if (!string.IsNullOrEmpty(phone))
            {
                // Dashes and parentheses are removed, then a leading 8 or +7 prefix is dropped.
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");

                if (phone.StartsWith("8"))
                    phone = phone.Substring(1);
                else if (phone.StartsWith("+7"))
                    phone = phone.Substring(2);

                // The last 7 characters are split 3, 2 and 2, and everything before them goes to
                // AX. For example, "8(912)345-67-89" becomes "9123456789" and is written as "912",
                // "345", "67" and "89". A phone of 7 or fewer characters after cleanup is not
                // written at all.
                if (phone.Length > 7)
                {
                    WriteInSquares(phone.Substring(0, phone.Length - 7), worksheet, "AX", 302, 5);
                    WriteInSquares(phone.Substring(phone.Length - 7, 3), worksheet, "CB", 302, 3);
                    WriteInSquares(phone.Substring(phone.Length - 4, 2), worksheet, "CV", 302, 2);
                    WriteInSquares(phone.Substring(phone.Length - 2), worksheet, "DK", 302, 2);
                }
            }
        }
    }
}
