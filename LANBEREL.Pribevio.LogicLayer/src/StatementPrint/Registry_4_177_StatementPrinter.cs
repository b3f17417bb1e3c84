/*
 * Fills one Excel statement form from a registry XML row set, placing each value into character
 * boxes or check marks at fixed cell positions. GetRows supplies the ROW collection of the parsed
 * XML as the rows. FillXls receives one of those rows together with the whole set. FillXls runs
 * the FillSheet steps in order over the same worksheet: the first six read only the row, while
 * FillSheet7 reads only the set-level phone. Several steps strip separators from a value and split
 * it by fixed positions into groups, writing each group at its own anchor cell.
 */
using System;
using OfficeOpenXml;
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_7;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using ROWSET = LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_7.ROWSET;
using ROWSETROW = LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_7.ROWSETROW;

namespace LANBEREL.Pribevio.LogicLayer.StatementPrint
{
    internal class Registry_4_177_StatementPrinter : RegistryStatementPrinter<ROWSET, ROWSETROW>
    {
        /// <summary>
        /// Every step writes to distinct cells, so the order only matters if two steps ever share a
        /// cell. The phone passed to FillSheet7 comes from the ROWSET, so it is the same for every
        /// row of one set.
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

        /// <summary>
        /// The organisation code comes from the form parameters, not from the row. If the parameter
        /// is missing, empty or not a string, the `as` cast yields null and nothing is written.
        /// </summary>
        private void FillSheet1(ROWSETROW row, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            var orgCode = paramsCatalog.GetParameter(FormParams.Pribevio.OrgCodes) as string;
            if (!String.IsNullOrEmpty(orgCode))
            {
                WriteInSquares(orgCode, worksheet, "S", 8, 21, 5);
            }
            
            WriteInSquares(row.SURNAME, worksheet, "S", 15, 21, 1);
            WriteInSquares(row.NAME, worksheet, "S", 16, 21, 1);
            WriteInSquares(row.PATRONIMIC, worksheet, "S", 17, 21, 1);

            // Only the two known TYPE_INFO values place a mark, at E24 or BP24. Any other value
            // leaves both boxes empty.
            if (row.TYPE_INFO == ROWSETROWTYPE_INFO.Item0) WriteCheck(worksheet, "E", 24);
            else if (row.TYPE_INFO == ROWSETROWTYPE_INFO.Item1) WriteCheck(worksheet, "BP", 24);

            // J31 is checked for every row, whatever its content.
            WriteCheck(worksheet, "J", 31);
            // PAYMENT_TYPE Item1 and Item2 share the J37 mark. An unmatched value checks none of
            // the rows 37 to 39.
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
            // реквизиты
            WriteInSquares(row.ACCOUNT_NAME, worksheet, "A", 46, 24, 3);            
            // ACCOUNT is cut into up to four groups of five characters, written at A50, AE50, BI50
            // and CM50. A 12-character account gives 0–4, 5–9 and 10–11 (the last group takes
            // Length - 10 = 2 characters). Anything past character 20 is dropped.
            if (!String.IsNullOrEmpty(row.ACCOUNT))
            {
                WriteInSquares(row.ACCOUNT.Substring(0, row.ACCOUNT.Length >= 5 ? 5 : row.ACCOUNT.Length), worksheet, "A", 50, 5, 1);
                if (row.ACCOUNT.Length > 5) WriteInSquares(row.ACCOUNT.Substring(5, row.ACCOUNT.Length >= 10 ? 5 : row.ACCOUNT.Length - 5), worksheet, "AE", 50, 5, 1);
                if (row.ACCOUNT.Length > 10) WriteInSquares(row.ACCOUNT.Substring(10, row.ACCOUNT.Length >= 15 ? 5 : row.ACCOUNT.Length - 10), worksheet, "BI", 50, 5, 1);
                if (row.ACCOUNT.Length > 15) WriteInSquares(row.ACCOUNT.Substring(15, row.ACCOUNT.Length >= 20 ? 5 : row.ACCOUNT.Length - 15), worksheet, "CM", 50, 5, 1);
            }
            WriteInSquares(row.ACCOUNT_BIC, worksheet, "A", 52, 9, 1);
            WriteInSquares(row.PAYCARD_NUM, worksheet, "A", 54, 19, 1);
            // данные о получателе
            WriteInSquares(row.SURNAME, worksheet, "A", 60, 24, 1);
            WriteInSquares(row.NAME, worksheet, "A", 62, 24, 1);
            WriteInSquares(row.PATRONIMIC, worksheet, "A", 64, 24, 1);
            if (!String.IsNullOrEmpty(row.BIRTHDAY)) WriteDate(worksheet, row.BIRTHDAY, "A", 66);
            // The three ID_TYPE blocks are independent ifs, but a row has only one ID_TYPE, so at
            // most one of them writes.
            if (row.ID_TYPE == IdType.Item12) 
            {
                WriteCheck(worksheet, "O", 68);
                if (!String.IsNullOrEmpty(row.ID_NO))
                {
                    // Spaces are removed before splitting. "4510 123456" becomes "4510123456",
                    // then "4510" goes to AG68 and "123456" goes to BN68. A number of four
                    // characters or fewer fills only the first group.
                    var num = row.ID_NO.Replace(" ", "");
                    WriteInSquares(num.Substring(0, num.Length >= 4 ? 4 : num.Length), worksheet, "AG", 68, 4, 1);
                    if (num.Length > 4) WriteInSquares(num.Substring(4), worksheet, "BN", 68, 6, 1);
                }
                if (!String.IsNullOrEmpty(row.ID_DT))
                {
                    WriteDate(worksheet, row.ID_DT, "A", 70);
                }
                WriteInSquares(row.ID_DEPT, worksheet, "A", 72, 24, 3);
            }
            if (row.ID_TYPE == IdType.Item9)
            {
                WriteCheck(worksheet, "BB", 76);
                WriteInSquares(row.ID_NO, worksheet, "BX", 76, 8, 1);
            }
            if (row.ID_TYPE == IdType.Item23) 
            {
                WriteCheck(worksheet, "Z", 80);
                if (!String.IsNullOrEmpty(row.ID_NO))
                {
                    // A two-character prefix is split off here, and the remainder goes to BN80
                    // whatever its length.
                    var num = row.ID_NO.Replace(" ", "");
                    WriteInSquares(num.Substring(0, num.Length >= 2 ? 2 : num.Length), worksheet, "AQ", 80, 2, 1);
                    if (num.Length > 2) WriteInSquares(num.Substring(2), worksheet, "BN", 80, 8, 1);
                }   
            }
        }

        private void FillSheet3(ROWSETROW row, ExcelWorksheet worksheet)
        {
            // Unlike the Item12 branch, ID_DT is written only inside the ID_NO check, so an empty
            // ID_NO also leaves the date blank.
            if (row.ID_TYPE == IdType.Item7)
            {
                WriteCheck(worksheet, "AG", 90);
                if (!String.IsNullOrEmpty(row.ID_NO))
                {
                    var num = row.ID_NO.Replace(" ", "");
                    WriteInSquares(num.Substring(0, num.Length >= 2 ? 2 : num.Length), worksheet, "AY", 90, 2, 1);
                    if (num.Length > 2) WriteInSquares(num.Substring(2), worksheet, "BV", 90, 8, 1);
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
                    var num = row.ID_NO.Replace(" ", "");
                    WriteInSquares(num.Substring(0, num.Length >= 2 ? 2 : num.Length), worksheet, "AY", 94, 2, 1);
                    if (num.Length > 2) WriteInSquares(num.Substring(2), worksheet, "BV", 94, 8, 1);
                    if (!String.IsNullOrEmpty(row.ID_DT))
                    {
                        WriteDate(worksheet, row.ID_DT, "AY", 96);
                    }
                } 
            }

            WriteInSquares(row.POST_INDEX2, worksheet, "A", 100, 6, 1);
            WriteInSquares(row.ADDR2_A1, worksheet, "A", 102, 24, 1);
            WriteInSquares(row.ADDR2_A2, worksheet, "A", 104, 24, 1);
            WriteInSquares(!String.IsNullOrEmpty(row.ADDR2_A3) ? row.ADDR2_A3 : row.ADDR2_A4, worksheet, "A", 106, 24, 1);
            WriteInSquares(row.ADDR2_A5, worksheet, "A", 108, 24, 1);
            WriteInSquares(row.ADDR2_HOUSE, worksheet, "H", 110, 7, 1);
            WriteInSquares(row.ADDR2_BUILDING, worksheet, "BS", 110, 3, 1);
            WriteInSquares(row.ADDR2_FLAT, worksheet, "R", 112, 5, 1);

            // The second address block mirrors the ADDR2 layout 16 rows lower, using the same
            // columns and widths.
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
            // The REF_TYPE values Item1 to Item3 each check one box on row 161. Other values check
            // none.
            if (row.REF_TYPE == ROWSETROWREF_TYPE.Item1) WriteCheck(worksheet, "W", 161);
            else if (row.REF_TYPE == ROWSETROWREF_TYPE.Item2) WriteCheck(worksheet, "AS", 161);
            else if (row.REF_TYPE == ROWSETROWREF_TYPE.Item3) WriteCheck(worksheet, "BR", 161);
            WriteDate(worksheet, row.REF_24_DT, "G", 163);
            WriteInSquares(row.REF_24_NO, worksheet, "BO", 163, 11, 1);
            WriteDate(worksheet, row.CERT_DT, "BO", 165);
            if (!String.IsNullOrEmpty(row.CERT_NO))
            {
                // Takes the first four characters as one part and skips the fifth, so a separator
                // is expected at index 4. A CERT_NO of five characters or fewer fills only the
                // first part.
                WriteCertNo(row.CERT_NO, 4, worksheet, 167);
            }
            WriteDate(worksheet, row.O_CERT_DT, "BO", 170);
            WriteInSquares(row.O_CERT_NO, worksheet, "BO", 172, 11, 1);
            // WARD_FLAG picks which pair of rows receives the same WARD_REF date and number:
            // 174/176 for Item1, 178/180 for Item0. Any other value writes neither pair.
            if (row.WARD_FLAG == ROWSETROWWARD_FLAG.Item1)
            {
                WriteDate(worksheet, row.WARD_REF_DT, "BO", 174);
                WriteInSquares(row.WARD_REF_NO, worksheet, "BO", 176, 11, 1);
            }
            if (row.WARD_FLAG == ROWSETROWWARD_FLAG.Item0)
            {
                WriteDate(worksheet, row.WARD_REF_DT, "BO", 178);
                WriteInSquares(row.WARD_REF_NO, worksheet, "BO", 180, 11, 1);
            }
        }

        private void FillSheet5(ROWSETROW row, ExcelWorksheet worksheet)
        {
            var phone = row.PERSON_PHONE;
            if (!String.IsNullOrEmpty(phone))
            {
                // Only "-", "(" and ")" are removed, so spaces stay and count toward the length. A
                // leading "8", "+7" or "7" is then dropped. For example, "8(912)345-67-89" becomes
                // "89123456789", then "9123456789".
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");

                if (phone.StartsWith("8")) phone = phone.Substring(1);
                else if (phone.StartsWith("+7")) phone = phone.Substring(2);
                else if (phone.StartsWith("7")) phone = phone.Substring(1);

                // The last seven characters are always split 3-2-2, and whatever precedes them
                // goes to F134. From "9123456789" this gives "912", "345", "67" and "89". A phone
                // of seven characters or fewer after trimming writes nothing.
                if (phone.Length > 7)
                {
                    WriteInSquares(phone.Substring(0, phone.Length - 7), worksheet, "F", 134, 5, 1);
                    WriteInSquares(phone.Substring(phone.Length - 7, 3), worksheet, "AJ", 134, 3, 1);
                    WriteInSquares(phone.Substring(phone.Length - 4, 2), worksheet, "BD", 134, 2, 1);
                    WriteInSquares(phone.Substring(phone.Length - 2), worksheet, "BS", 134, 2, 1);
                }
            }
            WriteDate(worksheet, row.REF_FAMILY_DT, "BO", 187);
            WriteInSquares(row.REF_FAMILY_NO, worksheet, "BO", 189, 11, 1);
            WriteDate(worksheet, row.REF_NPAY_OTHER_DT, "BO", 192);
            WriteInSquares(row.REF_NPAY_OTHER_NO, worksheet, "BO", 194, 11, 1);
            // The current local time is passed as text produced by DateTime.Now.ToString(), so its
            // format follows the current culture.
            WriteDate(worksheet, DateTime.Now.ToString(), "BA", 230);
            WriteInSquares(row.EMPLOYER, worksheet, "A", 233, 24, 3);
        }

        private void FillSheet6(ROWSETROW row, ExcelWorksheet worksheet)
        {
            if (row.EMPL_FLAG == ROWSETROWEMPL_FLAG.Item1) WriteCheck(worksheet, "H", 242);
            else if (row.EMPL_FLAG == ROWSETROWEMPL_FLAG.Item0) WriteCheck(worksheet, "H", 243);
            // SNILS is split purely by position, with no characters removed first. The groups are
            // three, three and three characters, and the fourth box group gets everything from
            // index 9 on. An 11-character value gives 0–2, 3–5, 6–8 and 9–10.
            if (!String.IsNullOrEmpty(row.SNILS))
            {
                WriteInSquares(row.SNILS.Substring(0, row.SNILS.Length >= 3 ? 3 : row.SNILS.Length), worksheet, "C", 245, 3, 1);
                if (row.SNILS.Length > 3) WriteInSquares(row.SNILS.Substring(3, row.SNILS.Length >= 6 ? 3 : row.SNILS.Length - 3), worksheet, "W", 245, 3, 1);
                if (row.SNILS.Length > 6) WriteInSquares(row.SNILS.Substring(6, row.SNILS.Length >= 9 ? 3 : row.SNILS.Length - 6), worksheet, "AQ", 245, 3, 1);
                if (row.SNILS.Length > 9) WriteInSquares(row.SNILS.Substring(9), worksheet, "BK", 245, 3, 1);
            }
            WriteInSquares(row.INN_PERSON, worksheet, "C", 247, 12, 1);
            // Each of these four calls passes four spaces rather than row data, so the boxes at
            // C251, AC251, BB251 and CA251 receive only blanks.
            WriteInSquares("    ", worksheet, "C", 251, 4, 1);
            WriteInSquares("    ", worksheet, "AC", 251, 4, 1);
            WriteInSquares("    ", worksheet, "BB", 251, 4, 1);
            WriteInSquares("    ", worksheet, "CA", 251, 4, 1);
        }

        private void FillSheet7(string phone, ExcelWorksheet worksheet)
        {
            if (!String.IsNullOrEmpty(phone))
            {
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");

                // The prefix handling here differs from FillSheet5 in one case: a number starting
                // with a bare "7" keeps it. For example, "79123456789" stays 11 characters, so
                // "7912" goes to AX302.
                if (phone.StartsWith("8")) phone = phone.Substring(1);
                else if (phone.StartsWith("+7")) phone = phone.Substring(2);

                // The split matches FillSheet5, with the last seven characters cut 3-2-2 into CB,
                // CV and DK on row 302. Seven characters or fewer write nothing.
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
