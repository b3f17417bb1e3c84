/*
 * Fills one Excel worksheet per registry row by writing field values into character-box cells and
 * tick marks, using the inherited WriteInSquares, WriteCheck and WriteDate helpers. FillXls
 * overrides the base printer's step and runs seven fill methods in a fixed order, each covering a
 * block of sheet rows from the top down to row 302. The only state they share is the worksheet
 * passed in. Long values such as the account number, identity document number, SNILS and phone are
 * cut into fixed-width pieces and written at separate column anchors.
 */
using System;
using System.Collections.Generic;
using OfficeOpenXml;
using LANBEREL.Pribevio.DocumentObjectModel;
using RegistryInfo_1_7_7 = LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_7;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Pribevio.LogicLayer.StatementPrint
{
    /// <summary>
    /// Printer for the 1_7_7 registry layout, which binds the generic base printer to that layout's
    /// rowset and row types.
    /// </summary>
    class Registry_3_177_StatementPrinter : RegistryStatementPrinter<RegistryInfo_1_7_7.ROWSET, RegistryInfo_1_7_7.ROWSETROW>
    {
        /// <summary>
        /// The first six steps read only the current row, with FillSheet1 also reading the params
        /// catalog. The seventh reads allRows.phone, so every row's printout gets the same phone
        /// number.
        /// </summary>
        protected override void FillXls(RegistryInfo_1_7_7.ROWSETROW row, RegistryInfo_1_7_7.ROWSET allRows, IParamsCatalog<Object> paramsCatalog, ExcelWorksheet worksheet)
        {
            FillSheet1(row, paramsCatalog, worksheet);
            FillSheet2(row, worksheet);
            FillSheet3(row, worksheet);
            FillSheet4(row, worksheet);
            FillSheet5(row, worksheet);
            FillSheet6(row, worksheet);
            FillSheet7(allRows.phone, worksheet);
        }

        /// <summary>
        /// Hands the base printer the rowset's ROW collection as it stands, so rows are printed in
        /// document order.
        /// </summary>
        protected override IEnumerable<RegistryInfo_1_7_7.ROWSETROW> GetRows(RegistryInfo_1_7_7.ROWSET xml)
        {
            return xml.ROW;
        }

        private void FillSheet1(RegistryInfo_1_7_7.ROWSETROW row, IParamsCatalog<object> paramsCatalog,
            ExcelWorksheet worksheet)
        {
            // The org codes parameter is optional. Because it is read with "as string", a
            // non-string value counts as absent and nothing is written at S8.
            var orgCodes= paramsCatalog.GetParameter(LANBEREL.FormInfrastructure.FormParams.FormParams.Pribevio.OrgCodes) as string;
            if (!string.IsNullOrEmpty(orgCodes))
                WriteInSquares(orgCodes, worksheet, "S", 8, 21, 5);
            WriteInSquares(row.SURNAME, worksheet, "S", 15, 21);
            WriteInSquares(row.NAME, worksheet, "S", 16, 21);
            WriteInSquares(row.PATRONIMIC, worksheet, "S", 17, 21);
            // TYPE_INFO Item0 ticks E24 and Item1 ticks BP24. Any other value leaves both boxes
            // blank.
            if (row.TYPE_INFO == RegistryInfo_1_7_7.ROWSETROWTYPE_INFO.Item0)
                WriteCheck(worksheet, "E", 24);
            else if (row.TYPE_INFO == RegistryInfo_1_7_7.ROWSETROWTYPE_INFO.Item1)
                WriteCheck(worksheet, "BP", 24);
            // Ticked for every row, whatever its data.
            WriteCheck(worksheet, "J", 28); //«Ребенок передан в семью на воспитание»
            // Item1 and Item2 both map to the full-day box at row 37. A PAYMENT_TYPE outside
            // Item0–Item3 ticks none of rows 37–39.
            if (row.PAYMENT_TYPE == RegistryInfo_1_7_7.ROWSETROWPAYMENT_TYPE.Item1 ||
                row.PAYMENT_TYPE == RegistryInfo_1_7_7.ROWSETROWPAYMENT_TYPE.Item2)
                WriteCheck(worksheet, "J", 37); //«Полный рабочий день (рабочая неделя)»
            else if (row.PAYMENT_TYPE == RegistryInfo_1_7_7.ROWSETROWPAYMENT_TYPE.Item0)
                WriteCheck(worksheet, "J", 38); //«Сокращенный рабочий день (рабочая неделя)»
            else if (row.PAYMENT_TYPE == RegistryInfo_1_7_7.ROWSETROWPAYMENT_TYPE.Item3)
                WriteCheck(worksheet, "J", 39); //«Неполный рабочий день (рабочая неделя)»
        }

        private void FillSheet2(RegistryInfo_1_7_7.ROWSETROW row, ExcelWorksheet worksheet)
        {
            WriteInSquares(row.ACCOUNT_NAME, worksheet, "A", 46, 24, 3);
            // Splits the account into up to four 5-character groups at A, AE, BI and CM on row 50.
            // A 20-digit account gives four full groups. A 12-character account gives 5, 5 and 2
            // characters, with CM left empty. Anything past the 20th character is dropped.
            if (!string.IsNullOrEmpty(row.ACCOUNT))
            {
                WriteInSquares(row.ACCOUNT.Substring(0, row.ACCOUNT.Length >= 5 ? 5 : row.ACCOUNT.Length),
                    worksheet, "A", 50, 5);
                if (row.ACCOUNT.Length > 5)
                    WriteInSquares(row.ACCOUNT.Substring(5, row.ACCOUNT.Length >= 10 ? 5 : row.ACCOUNT.Length - 5),
                        worksheet, "AE", 50, 5);
                if (row.ACCOUNT.Length > 10)
                    WriteInSquares(row.ACCOUNT.Substring(10, row.ACCOUNT.Length >= 15 ? 5 : row.ACCOUNT.Length - 10),
                        worksheet, "BI", 50, 5);
                if (row.ACCOUNT.Length > 15)
                    WriteInSquares(row.ACCOUNT.Substring(15, row.ACCOUNT.Length >= 20 ? 5 : row.ACCOUNT.Length - 15),
                        worksheet, "CM", 50, 5);
            }
            WriteInSquares(row.ACCOUNT_BIC, worksheet, "A", 52, 9);
            WriteInSquares(row.PAYCARD_NUM, worksheet, "A", 54, 19);
            WriteInSquares(row.SURNAME, worksheet, "A", 60, 24);
            WriteInSquares(row.NAME, worksheet, "A", 62, 24);
            WriteInSquares(row.PATRONIMIC, worksheet, "A", 64, 24);
            // The birth date is passed to WriteDate as the raw string and is skipped when empty.
            if (!string.IsNullOrEmpty(row.BIRTHDAY))
                WriteDate(worksheet, row.BIRTHDAY, "A", 66); //«Дата рождения» (в соответствии c документом, удостоверяющим личность)
            // The ID_TYPE checks are separate ifs, but they test different values, so at most one
            // document block is filled here. Item7 and Item10 are handled in FillSheet3.
            if (row.ID_TYPE == RegistryInfo_1_7_7.IdType.Item12) //Паспорт гражданина Российской Федерации
            {
                WriteCheck(worksheet, "O", 68);
                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    // Spaces are removed before splitting, so "45 06 123456" becomes "4506123456".
                    // The first four characters go to AG68 and the remaining six go to BN68.
                    var passport = row.ID_NO.Replace(" ", "");
                    WriteInSquares(passport.Substring(0, passport.Length >= 4 ? 4 : passport.Length), worksheet, "AG",
                        68, 4);
                    if (passport.Length > 4)
                        WriteInSquares(passport.Substring(4), worksheet, "BN", 68, 6);
                }
                if (!string.IsNullOrEmpty(row.ID_DT))
                    WriteDate(worksheet, row.ID_DT, "A", 70);
                // The issue date and issuing department are written only for this document type.
                WriteInSquares(row.ID_DEPT, worksheet, "A", 72, 24, 3);
            }
            if (row.ID_TYPE == RegistryInfo_1_7_7.IdType.Item9) //Свидетельство о рождении
            {
                WriteCheck(worksheet, "BB", 76);
                // Unlike the passport branches, this number is written as given, with spaces kept,
                // into 8 boxes.
                WriteInSquares(row.ID_NO, worksheet, "BX", 76, 8);
            }
            if (row.ID_TYPE == RegistryInfo_1_7_7.IdType.Item23) //Паспорт иностранного государства
            {
                WriteCheck(worksheet, "Z", 80);
                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    // The foreign passport number has its spaces removed. The first two characters
                    // go to AQ80 and the rest go to BN80 with 8 boxes.
                    var passport = row.ID_NO.Replace(" ", "");
                    WriteInSquares(passport.Substring(0, passport.Length >= 2 ? 2 : passport.Length), worksheet, "AQ", 80, 2);
                    if (passport.Length > 2)
                        WriteInSquares(passport.Substring(2), worksheet, "BN", 80, 8);
                }
            }
        }

        private void FillSheet3(RegistryInfo_1_7_7.ROWSETROW row, ExcelWorksheet worksheet)
        {
            // The ID number is split two characters plus remainder. The date is nested inside the
            // number check, so a row with an empty ID_NO gets no date either.
            if (row.ID_TYPE == RegistryInfo_1_7_7.IdType.Item7) //Военный билет
            {
                WriteCheck(worksheet, "AG", 90);
                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var milBiletNumber = row.ID_NO.Replace(" ", "");
                    WriteInSquares(milBiletNumber.Substring(0, milBiletNumber.Length >= 2 ? 2 : milBiletNumber.Length),
                        worksheet, "AY", 90, 2);
                    if (milBiletNumber.Length > 2)
                        WriteInSquares(milBiletNumber.Substring(2), worksheet, "BV", 90, 8);
                    if (!string.IsNullOrEmpty(row.ID_DT))
                        WriteDate(worksheet, row.ID_DT, "AY", 92);
                }
            }
            // Item10 uses the same layout as the block above, shifted down to rows 94 and 96.
            if (row.ID_TYPE == RegistryInfo_1_7_7.IdType.Item10)
            {
                WriteCheck(worksheet, "AI", 94);
                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var milBiletNumber = row.ID_NO.Replace(" ", "");
                    WriteInSquares(milBiletNumber.Substring(0, milBiletNumber.Length >= 2 ? 2 : milBiletNumber.Length),
                        worksheet, "AY", 94, 2);
                    if (milBiletNumber.Length > 2)
                        WriteInSquares(milBiletNumber.Substring(2), worksheet, "BV", 94, 8);
                    if (!string.IsNullOrEmpty(row.ID_DT))
                        WriteDate(worksheet, row.ID_DT, "AY", 96);
                }
            }

            // Postal address block, rows 100–112.
            WriteInSquares(row.POST_INDEX2, worksheet, "A", 100, 6); //Почтовый адрес
            WriteInSquares(row.ADDR2_A1, worksheet, "A", 102, 24);
            WriteInSquares(row.ADDR2_A2, worksheet, "A", 104, 24);
            // ADDR2_A4 is a fallback used only when ADDR2_A3 is empty, so row 106 shows exactly
            // one of the two.
            WriteInSquares(!string.IsNullOrEmpty(row.ADDR2_A3) ? row.ADDR2_A3 : row.ADDR2_A4, worksheet, "A", 106, 24);
            WriteInSquares(row.ADDR2_A5, worksheet, "A", 108, 24);
            WriteInSquares(row.ADDR2_HOUSE, worksheet, "H", 110, 7);
            WriteInSquares(row.ADDR2_BUILDING, worksheet, "BS", 110, 3);
            WriteInSquares(row.ADDR2_FLAT, worksheet, "R", 112, 5);

            // The residential address uses the same layout as the postal block, 16 rows lower,
            // with the same A3/A4 fallback.
            WriteInSquares(row.POST_INDEX, worksheet, "A", 116, 6); //Адрес фактического проживания застрахованного
            WriteInSquares(row.ADDR_A1, worksheet, "A", 118, 24);
            WriteInSquares(row.ADDR_A2, worksheet, "A", 120, 24);
            WriteInSquares(!string.IsNullOrEmpty(row.ADDR_A3) ? row.ADDR_A3 : row.ADDR_A4, worksheet, "A", 122, 24);
            WriteInSquares(row.ADDR_A5, worksheet, "A", 124, 24);
            WriteInSquares(row.ADDR_HOUSE, worksheet, "H", 126, 7);
            WriteInSquares(row.ADDR_BUILDING, worksheet, "BS", 126, 3);
            WriteInSquares(row.ADDR_FLAT, worksheet, "R", 128, 5);
        }

        private void FillSheet4(RegistryInfo_1_7_7.ROWSETROW row, ExcelWorksheet worksheet)
        {
            // Unlike the other dates, REF_12WEEK_DT is passed to WriteDate without an emptiness
            // check.
            WriteDate(worksheet, row.REF_12WEEK_DT, "BO", 157);
            WriteInSquares(row.REF_12WEEK_NO, worksheet, "BO", 159, 11);
        }

        private void FillSheet5(RegistryInfo_1_7_7.ROWSETROW row, ExcelWorksheet worksheet)
        {
            // Normalises the phone by removing dashes and parentheses (spaces are kept) and one
            // leading "8", "+7" or "7". The last seven digits are then split 3-2-2, and whatever
            // comes before them goes into up to 5 prefix boxes. Example: "+7(495)123-45-67"
            // becomes "4951234567", written as "495", "123", "45", "67".
            var phone = row.PERSON_PHONE;
            if (!string.IsNullOrEmpty(phone))
            {
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");
                if (phone.StartsWith("8"))
                    phone = phone.Substring(1);
                else if (phone.StartsWith("+7"))
                    phone = phone.Substring(2);
                else if (phone.StartsWith("7"))
                    phone = phone.Substring(1);

                // A number with seven or fewer characters left after normalising is not written at
                // all.
                if (phone.Length > 7)
                {
                    WriteInSquares(phone.Substring(0, phone.Length - 7), worksheet, "F", 134, 5);
                    WriteInSquares(phone.Substring(phone.Length - 7, 3), worksheet, "AJ", 134, 3);
                    WriteInSquares(phone.Substring(phone.Length - 4, 2), worksheet, "BD", 134, 2);
                    WriteInSquares(phone.Substring(phone.Length - 2), worksheet, "BS", 134, 2);
                }
            }
            // The send date is the current local time, formatted with the current culture and
            // passed to WriteDate as a string.
            WriteDate(worksheet, DateTime.Now.ToString(), "BA", 230);  //Дата отправки указывается автоматически
            WriteInSquares(row.EMPLOYER, worksheet, "A", 233, 24, 3);
        }

        private void FillSheet6(RegistryInfo_1_7_7.ROWSETROW row, ExcelWorksheet worksheet)
        {
            // Item1 ticks H242. Any other EMPL_FLAG ticks H243, so exactly one of the two boxes is
            // always ticked.
            if (row.EMPL_FLAG == RegistryInfo_1_7_7.ROWSETROWEMPL_FLAG.Item1)
                WriteCheck(worksheet, "H", 242); //последнего места работы
            else
                WriteCheck(worksheet, "H", 243);
            // SNILS is split as written into groups of 3, 3 and 3 plus the remainder.
            // "12345678901" gives "123", "456", "789", "01". Dashes or spaces in the value are not
            // removed and would take up boxes.
            if (!string.IsNullOrEmpty(row.SNILS))
            {
                WriteInSquares(row.SNILS.Substring(0, row.SNILS.Length >= 3 ? 3 : row.SNILS.Length),
                    worksheet, "C", 245, 3);
                if (row.SNILS.Length > 3)
                    WriteInSquares(row.SNILS.Substring(3, row.SNILS.Length >= 6 ? 3 : row.SNILS.Length - 3),
                        worksheet, "W", 245, 3);
                if (row.SNILS.Length > 6)
                    WriteInSquares(row.SNILS.Substring(6, row.SNILS.Length >= 9 ? 3 : row.SNILS.Length - 6),
                        worksheet, "AQ", 245, 3);
                if (row.SNILS.Length > 9)
                    WriteInSquares(row.SNILS.Substring(9), worksheet, "BK", 245, 3);
            }
            WriteInSquares(row.INN_PERSON, worksheet, "C", 247, 12);
            // Row 251 gets four groups of four blank characters rather than a data field.
            WriteInSquares("    ", worksheet, "C", 251, 4);
            WriteInSquares("    ", worksheet, "AC", 251, 4);
            WriteInSquares("    ", worksheet, "BB", 251, 4);
            WriteInSquares("    ", worksheet, "CA", 251, 4);
        }

        /// <summary>
        /// Uses the same 3-2-2 split as FillSheet5 but at row 302 and different columns. It only
        /// strips a leading "8" or "+7", not a bare "7". So "74951234567" keeps all 11 digits, and
        /// its prefix becomes "7495".
        /// </summary>
        private void FillSheet7(string phone, ExcelWorksheet worksheet)
        {
            if (!string.IsNullOrEmpty(phone))
            {
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");
                if (phone.StartsWith("8"))
                    phone = phone.Substring(1);
                else if (phone.StartsWith("+7"))
                    phone = phone.Substring(2);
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
