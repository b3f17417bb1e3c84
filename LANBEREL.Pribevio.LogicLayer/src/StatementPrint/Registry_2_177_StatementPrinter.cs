/*
 * Fills one applicant row of the registry into fixed cells of a single Excel worksheet, one region
 * of the form after another. FillXls runs each region filler in a fixed order and passes the row
 * to all of them. The last filler also gets the phone number that belongs to the whole row set,
 * not to the row. Every value goes into a cell through the inherited WriteInSquares, WriteCheck,
 * WriteDate and WriteSum helpers. A field that is empty, or whose flag does not match, mostly
 * leaves its cells untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_7;
using Ds3FormParams = LANBEREL.FormInfrastructure.FormParams.FormParams;

namespace LANBEREL.Pribevio.LogicLayer.StatementPrint
{
    internal class Registry_2_177_StatementPrinter : RegistryStatementPrinter<ROWSET, ROWSETROW>
    {
        /// <summary>
        /// Runs the seven region fillers one after another; they share only the row and the
        /// worksheet. FillSheet7 is given allRows.phone from the row set rather than a field of the
        /// row.
        /// </summary>
        protected override void FillXls(ROWSETROW row, ROWSET allRows, Utility.Collections.IParamsCatalog<object> paramsCatalog, OfficeOpenXml.ExcelWorksheet worksheet)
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
        /// Supplies the rows the base printer iterates, taken as is from the deserialized ROW
        /// collection.
        /// </summary>
        protected override IEnumerable<ROWSETROW> GetRows(ROWSET xml)
        {
            return xml.ROW;
        }

        /// <summary>
        /// Fills the header region with the organisation codes, the applicant's full name, the
        /// info-type and payment-method check boxes.
        /// </summary>
        private void FillSheet1(ROWSETROW row, Utility.Collections.IParamsCatalog<object> paramsCatalog, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            // The as-cast gives null when the catalog value is not a string, so a missing or
            // non-string parameter skips the codes block.
            string strOrgCodes = paramsCatalog.GetParameter(Ds3FormParams.Pribevio.OrgCodes) as string;
            if (!string.IsNullOrEmpty(strOrgCodes))
            {
                WriteInSquares(strOrgCodes, worksheet, "S", 8, 21, 5);
            }
            WriteInSquares(row.SURNAME, worksheet, "S", 15, 21, 1);
            WriteInSquares(row.NAME, worksheet, "S", 16, 21, 1);
            WriteInSquares(row.PATRONIMIC, worksheet, "S", 17, 21, 1);
            // Item0 and Item1 tick different boxes on row 24; any other value ticks neither.
            if (row.TYPE_INFO == ROWSETROWTYPE_INFO.Item0)
            {
                WriteCheck(worksheet, "E", 24);
            }
            else
                if (row.TYPE_INFO == ROWSETROWTYPE_INFO.Item1)
            {
                WriteCheck(worksheet, "BP", 24);
            }
            // This box on row 27 is ticked for every row, whatever the data.
            WriteCheck(worksheet, "J", 27);
            // Item1 and Item2 both map to the same credit-organisation box, so the form cannot
            // tell them apart.
            if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item1 || row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item2)//на счет в кредитной организации
            {
                WriteCheck(worksheet, "J", 37);
            }
            else if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item0)//на почтовое отделение связи
            {
                WriteCheck(worksheet, "J", 38);
            }
            else if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item3)//наличными в кассе
            {
                WriteCheck(worksheet, "J", 39);
            }
        }

        /// <summary>
        /// Fills section 1 (bank details) and section 2 (personal data and identity document). The
        /// document layout depends on ID_TYPE.
        /// </summary>
        private void FillSheet2(ROWSETROW row, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            //Раздел 1.
            WriteInSquares(row.ACCOUNT_NAME, worksheet, "A", 46, 24, 3);
            // The account is cut into at most four 5-character pieces, one per group of squares,
            // and characters past the 20th are not printed. For example, "123456789012" gives
            // "12345" at A, "67890" at AE and "12" at BI, and nothing at CM.
            if (!string.IsNullOrEmpty(row.ACCOUNT))
            {
                // Each length check stops Substring from reading past the end when the account is
                // shorter than the group boundary.
                WriteInSquares(row.ACCOUNT.Substring(0, row.ACCOUNT.Length >= 5 ? 5 : row.ACCOUNT.Length), worksheet, "A", 50, 5, 1);
                if (row.ACCOUNT.Length > 5) WriteInSquares(row.ACCOUNT.Substring(5, row.ACCOUNT.Length >= 10 ? 5 : row.ACCOUNT.Length - 5), worksheet, "AE", 50, 5, 1);
                if (row.ACCOUNT.Length > 10) WriteInSquares(row.ACCOUNT.Substring(10, row.ACCOUNT.Length >= 15 ? 5 : row.ACCOUNT.Length - 10), worksheet, "BI", 50, 5, 1);
                if (row.ACCOUNT.Length > 15) WriteInSquares(row.ACCOUNT.Substring(15, row.ACCOUNT.Length >= 20 ? 5 : row.ACCOUNT.Length - 15), worksheet, "CM", 50, 5, 1);
            }
            WriteInSquares(row.ACCOUNT_BIC, worksheet, "A", 52, 9, 1);
            WriteInSquares(row.PAYCARD_NUM, worksheet, "A", 54, 19, 1);
            //Раздел 2.
            WriteInSquares(row.SURNAME, worksheet, "A", 60, 24, 1);
            WriteInSquares(row.NAME, worksheet, "A", 62, 24, 1);
            WriteInSquares(row.PATRONIMIC, worksheet, "A", 64, 24, 1);
            // The birth date is written only when present, because the other date fields are
            // passed to WriteDate without this check.
            if (!string.IsNullOrEmpty(row.BIRTHDAY)) WriteDate(worksheet, row.BIRTHDAY, "A", 66);
            // The ID_TYPE blocks are separate ifs, but they test one field, so at most one of them
            // fires.
            if (row.ID_TYPE == IdType.Item12)
            {
                WriteCheck(worksheet, "O", 68);
                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    // Spaces are removed before splitting, so "1234 567890" becomes "1234" in the
                    // 4-square series group and "567890" in the 6-square number group.
                    var val = row.ID_NO.Replace(" ", "");
                    WriteInSquares(val.Substring(0, val.Length >= 4 ? 4 : val.Length), worksheet, "AG", 68, 4, 1);
                    if (val.Length > 4) WriteInSquares(val.Substring(4), worksheet, "BN", 68, 6, 1);
                }
                if (!string.IsNullOrEmpty(row.ID_DT))
                {
                    WriteDate(worksheet, row.ID_DT, "A", 70);
                }
                // The issuing department is written only for this document type.
                WriteInSquares(row.ID_DEPT, worksheet, "A", 72, 24, 3);
            }
            if (row.ID_TYPE == IdType.Item9)
            {
                // For this type the number is written whole, with spaces kept, into one 8-square
                // group.
                WriteCheck(worksheet, "BB", 76);
                WriteInSquares(row.ID_NO, worksheet, "BX", 76, 8, 1);
            }
            if (row.ID_TYPE == IdType.Item23)
            {
                WriteCheck(worksheet, "Z", 80);
                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    // Same split as above but with a 2-character prefix, so "12 3456789" gives
                    // "12" and "3456789".
                    var val = row.ID_NO.Replace(" ", "");
                    WriteInSquares(val.Substring(0, val.Length >= 2 ? 2 : val.Length), worksheet, "AQ", 80, 2, 1);
                    if (val.Length > 2) WriteInSquares(val.Substring(2), worksheet, "BN", 80, 8, 1);
                }
            }
        }

        /// <summary>
        /// Fills two more identity-document variants and then section 3, which holds two address
        /// blocks (ADDR2 fields first, then ADDR fields).
        /// </summary>
        private void FillSheet3(ROWSETROW row, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            // Item7 and Item10 share the same layout on different rows: a 2-character prefix, then
            // the rest of the number, then the date.
            if (row.ID_TYPE == IdType.Item7)
            {
                WriteCheck(worksheet, "AG", 90);
                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var val = row.ID_NO.Replace(" ", "");
                    WriteInSquares(val.Substring(0, val.Length >= 2 ? 2 : val.Length), worksheet, "AY", 90, 2, 1);
                    if (val.Length > 2) WriteInSquares(val.Substring(2), worksheet, "BV", 90, 8, 1);
                    // The date sits inside the ID_NO check, so a document without a number prints
                    // no date even when ID_DT is set.
                    if (!string.IsNullOrEmpty(row.ID_DT))
                    {
                        WriteDate(worksheet, row.ID_DT, "AY", 92);
                    }
                }
            }
            if (row.ID_TYPE == IdType.Item10)
            {
                WriteCheck(worksheet, "AI", 94);
                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var val = row.ID_NO.Replace(" ", "");
                    WriteInSquares(val.Substring(0, val.Length >= 2 ? 2 : val.Length), worksheet, "AY", 94, 2, 1);
                    if (val.Length > 2) WriteInSquares(val.Substring(2), worksheet, "BV", 94, 8, 1);
                    if (!string.IsNullOrEmpty(row.ID_DT))
                    {
                        WriteDate(worksheet, row.ID_DT, "AY", 96);
                    }
                }
            }
            //Раздел 3. Сведения о местах жительства и пребывания
            WriteInSquares(row.POST_INDEX2, worksheet, "A", 100, 6, 1);
            WriteInSquares(row.ADDR2_A1, worksheet, "A", 102, 24, 1);
            WriteInSquares(row.ADDR2_A2, worksheet, "A", 104, 24, 1);
            // When the third address part is empty, the fourth is printed in its place, so the two
            // never appear together.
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

        /// <summary>
        /// Fills the applicant's phone, the leave-type boxes, the leave document code and date, and
        /// the early-pregnancy reference when its flag is set.
        /// </summary>
        private void FillSheet4(ROWSETROW row, OfficeOpenXml.ExcelWorksheet worksheet)
        {

            var phone = row.PERSON_PHONE;
            if (!string.IsNullOrEmpty(phone))
            {
                // Dashes and brackets are removed, but spaces are kept. A leading 8, +7 or 7 is
                // then dropped, so "+7(912)345-67-89" becomes "9123456789".
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");
                if (phone.StartsWith("8")) phone = phone.Substring(1);
                else if (phone.StartsWith("+7")) phone = phone.Substring(2);
                else if (phone.StartsWith("7")) phone = phone.Substring(1);
                // The last seven digits are split 3-2-2, and whatever comes before them is the
                // area code. "9123456789" therefore prints "912", "345", "67", "89". A number of
                // seven characters or fewer prints nothing.
                if (phone.Length > 7)
                {
                    WriteInSquares(phone.Substring(0, phone.Length - 7), worksheet, "F", 134, 5, 1);
                    WriteInSquares(phone.Substring(phone.Length - 7, 3), worksheet, "AJ", 134, 3, 1);
                    WriteInSquares(phone.Substring(phone.Length - 4, 2), worksheet, "BD", 134, 2, 1);
                    WriteInSquares(phone.Substring(phone.Length - 2), worksheet, "BS", 134, 2, 1);
                }
            }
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
            // The reference date and number are printed only when the flag is Item1; otherwise
            // their cells stay blank.
            if (row.PREGN12W_FLAG == ROWSETROWPREGN12W_FLAG.Item1)
            {
                WriteDate(worksheet, row.REF_12WEEK_DT, "BO", 157);
                WriteInSquares(row.REF_12WEEK_NO, worksheet, "BO", 159, 11, 1);
            }
        }

        /// <summary>
        /// Fills the living-condition boxes, the filling date and the employer name.
        /// </summary>
        private void FillSheet5(ROWSETROW row, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            // The two flags each tick at most one box in their column. Note that LIVE_COND Item2
            // maps to the middle row and Item1 to the bottom row.
            if (row.LIVE_COND_FLAG == ROWSETROWLIVE_COND_FLAG.Item0) WriteCheck(worksheet, "C", 223);
            else if (row.LIVE_COND_FLAG == ROWSETROWLIVE_COND_FLAG.Item1) WriteCheck(worksheet, "C", 224);
            if (row.LIVE_COND == ROWSETROWLIVE_COND.Item0) WriteCheck(worksheet, "AS", 223);
            else if (row.LIVE_COND == ROWSETROWLIVE_COND.Item2) WriteCheck(worksheet, "AS", 224);
            else if (row.LIVE_COND == ROWSETROWLIVE_COND.Item1) WriteCheck(worksheet, "AS", 225);
            // The filling date is the current local time turned into a string with the current
            // culture's format, not a value taken from the row.
            WriteDate(worksheet, DateTime.Now.ToString(), "BA", 230);
            WriteInSquares(row.EMPLOYER, worksheet, "A", 233, 24, 3);
        }

        /// <summary>
        /// Fills the employment flag, SNILS, INN, calculation years, the short-day coefficient, the
        /// earnings sums and the leave order and dates.
        /// </summary>
        private void FillSheet6(ROWSETROW row, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            if (row.EMPL_FLAG == ROWSETROWEMPL_FLAG.Item1) WriteCheck(worksheet, "H", 242);
            else if (row.EMPL_FLAG == ROWSETROWEMPL_FLAG.Item0) WriteCheck(worksheet, "H", 243);
            // SNILS is cut 3-3-3-rest, so "12345678901" gives "123", "456", "789", "01". A shorter
            // value fills only the leading groups.
            if (!string.IsNullOrEmpty(row.SNILS))
            {
                WriteInSquares(row.SNILS.Substring(0, row.SNILS.Length >= 3 ? 3 : row.SNILS.Length), worksheet, "C", 245, 3, 1);
                if (row.SNILS.Length > 3) WriteInSquares(row.SNILS.Substring(3, row.SNILS.Length >= 6 ? 3 : row.SNILS.Length - 3), worksheet, "W", 245, 3, 1);
                if (row.SNILS.Length > 6) WriteInSquares(row.SNILS.Substring(6, row.SNILS.Length >= 9 ? 3 : row.SNILS.Length - 6), worksheet, "AQ", 245, 3, 1);
                if (row.SNILS.Length > 9) WriteInSquares(row.SNILS.Substring(9), worksheet, "BK", 245, 3, 1);
            }
            WriteInSquares(row.INN_PERSON, worksheet, "C", 247, 12, 1);
            // When the flag is Item0, the box is ticked and the old and new years are printed. Any
            // other value writes four spaces into each year group.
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
                WriteCheck(worksheet, "AZ", 253);
            }
            if (!string.IsNullOrEmpty(row.KF_SHORT_DAY))
            {
                // The coefficient is split on a comma or a dot, so "0,875" gives "0" in the single
                // integer square and "875" in the fraction squares. A value with no separator
                // fills only the integer square, and one with more than one separator also fills
                // only that square.
                var kfStr = row.KF_SHORT_DAY.Split(',', '.');
                WriteInSquares(kfStr.First(), worksheet, "CE", 253, 1, 1);
                if (kfStr.Length == 2) WriteInSquares(kfStr.Last(), worksheet, "CO", 253, 3, 1);
            }
            WriteSum(worksheet, row.BASE_AVG_SAL, "BH", 255);
            // A four-character year is cut to its last two digits ("2021" becomes "21"). Any other
            // value, null included, goes into the cell unchanged. This cell is set directly rather
            // than through the square helpers.
            worksheet.Cells[257, GetColumnNumber("AU")].Value = (row.YEAR1 != null && row.YEAR1.Length == 4) ? row.YEAR1.Substring(2) : row.YEAR1;
            WriteSum(worksheet, row.BASE_SUM1, "BH", 257);
            worksheet.Cells[258, GetColumnNumber("AU")].Value = (row.YEAR2 != null && row.YEAR2.Length == 4) ? row.YEAR2.Substring(2) : row.YEAR2;
            WriteSum(worksheet, row.BASE_SUM2, "BH", 258);
            WriteInSquares(row.BASE_CALC_DAYS, worksheet, "AU", 261, 3, 1);
            WriteDate(worksheet, row.HOLID_ORD_DT, "BH", 264);
            WriteInSquares(row.HOLID_ORD_NO, worksheet, "BH", 266, 10, 1);
            WriteDate(worksheet, row.HOLID_DT_ST, "BH", 271);
            WriteDate(worksheet, row.HOLID_DT_FN, "BH", 272);
        }

        /// <summary>
        /// Fills up to two idle periods and the phone number of the whole row set.
        /// </summary>
        private void FillSheet7(ROWSETROW row, string phone, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            if (row.PERIODS != null && row.PERIODS.Any())
            {
                // The nested period groups are flattened into one array in order. Only the first
                // two entries are printed, and any further ones are ignored.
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
            // Same cleanup as the applicant phone, except that only a leading 8 or +7 is dropped;
            // a bare leading 7 stays. "8(495)123-45-67" becomes "4951234567" and prints "495",
            // "123", "45", "67".
            if (!string.IsNullOrEmpty(phone))
            {
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");
                if (phone.StartsWith("8")) phone = phone.Substring(1);
                else
                    if (phone.StartsWith("+7")) phone = phone.Substring(2);
                // Fewer than eight characters after cleanup leaves all four phone groups empty.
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
