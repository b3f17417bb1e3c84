/*
 * Fills one Excel worksheet with the values of a single registry row, writing each value into
 * fixed cells by column letter and row number. FillXls runs seven section fillers in turn. Each
 * filler owns its own band of worksheet rows, from rows 8–39 at the top down to row 302. The
 * fillers share no state and write only to the worksheet passed in. Long codes such as ACCOUNT,
 * ID_NO, SNILS and the phone are cut into fixed-size groups that go to separate cell ranges. Only
 * the organisation codes come from the parameter catalog and only the phone comes from the whole
 * set; all other values come from the row.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OfficeOpenXml;
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_6;
using _1_7_6 = LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_6;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Pribevio.LogicLayer.StatementPrint
{
    /// <summary>
    /// Заполнитель печатной формы регистра
    /// </summary>
    class Registry_1_176_StatementPrinter : RegistryStatementPrinter<ROWSET, ROWSETROW>
    {
        #region RegistryStatementPrinter<ROWSET,ROWSETROWS> members

        /// <summary>
        /// Заполнить таблицу XLS документа
        /// </summary>
        /// <param name="row">Данные документа</param>
        /// <param name="allRows">Все данные документов</param>
        /// <param name="worksheet">Таблица XLS документа</param>
        protected override void FillXls(ROWSETROW row, ROWSET allRows, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            // FillSheet1 is the only filler that needs the parameter catalog. The sections write
            // to separate row bands, so the order of these calls does not change the result.
            this.FillSheet1(row, paramsCatalog, worksheet);
            this.FillSheet2(row, worksheet);
            this.FillSheet3(row, worksheet);
            this.FillSheet4(row, worksheet);
            this.FillSheet5(row, worksheet);
            this.FillSheet6(row, worksheet);
            // The phone is taken from the whole set rather than from the row, so every row printed
            // from the same set gets the same phone.
            this.FillSheet7(row, allRows.phone, worksheet);
        }

        /// <summary>
        /// Получить строки документов
        /// </summary>
        /// <param name="xml">Данные документов</param>
        /// <returns>Данные документов</returns>
        protected override IEnumerable<ROWSETROW> GetRows(ROWSET xml)
        {
            // Returns the ROW collection as it is, with no filtering or reordering.
            return xml.ROW;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Fills the top band (rows 8–39): the organisation codes, the person's name, and
        /// checkboxes chosen from TYPE_INFO, REASON1 and PAYMENT_TYPE.
        /// </summary>
        private void FillSheet1(ROWSETROW row, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            // The `as string` cast turns a missing or non-string parameter into null, which the
            // following check skips.
            var orgCodes = paramsCatalog.GetParameter(FormParams.Pribevio.OrgCodes) as string;
            if (!string.IsNullOrEmpty(orgCodes))
            {
                WriteInSquares(orgCodes, worksheet, "S", 8, 21, 5);
            }

            WriteInSquares(row.SURNAME, worksheet, "S", 15, 21, 1);
            WriteInSquares(row.NAME, worksheet, "S", 16, 21, 1);
            WriteInSquares(row.PATRONIMIC, worksheet, "S", 17, 21, 1);

            // TYPE_INFO is compared as text: "0" ticks E24, "1" ticks BP24, and any other value,
            // including null, ticks neither box.
            if (row.TYPE_INFO == "0")
            {
                WriteCheck(worksheet, "E", 24);
            }
            else if (row.TYPE_INFO == "1")
            {
                WriteCheck(worksheet, "BP", 24);
            }

            // A single box (J26) covers all the REASON1 values listed here; any value not in the
            // list leaves it blank.
            if (row.REASON1 == ROWSETROWREASON1.Item1
                || row.REASON1 == ROWSETROWREASON1.Item2
                || row.REASON1 == ROWSETROWREASON1.Item3
                || row.REASON1 == ROWSETROWREASON1.Item6
                || row.REASON1 == ROWSETROWREASON1.Item8
                || row.REASON1 == ROWSETROWREASON1.Item9
                || row.REASON1 == ROWSETROWREASON1.Item10
                || row.REASON1 == ROWSETROWREASON1.Item11
                || row.REASON1 == ROWSETROWREASON1.Item12
                || row.REASON1 == ROWSETROWREASON1.Item13
                || row.REASON1 == ROWSETROWREASON1.Item14
                || row.REASON1 == ROWSETROWREASON1.Item15)
            {
                WriteCheck(worksheet, "J", 26);
            }

            // PAYMENT_TYPE Item1 and Item2 share box J37, Item0 maps to J38 and Item3 to J39;
            // other values tick nothing.
            if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item1
                || row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item2)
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

        /// <summary>
        /// Fills rows 46–80: the account details, the name repeated, the birthday, and the
        /// identity-document blocks chosen by ID_TYPE.
        /// </summary>
        private void FillSheet2(ROWSETROW row, ExcelWorksheet worksheet)
        {
            WriteInSquares(row.ACCOUNT_NAME, worksheet, "A", 46, 24, 3);

            if (!string.IsNullOrEmpty(row.ACCOUNT))
            {
                // ACCOUNT is cut by position into groups of up to five characters at columns A,
                // AE, BI and CM on row 50. For example, a 12-character value gives 5, 5 and 2
                // characters, and the fourth group stays empty. Characters after the 20th are not
                // written.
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

            if (!string.IsNullOrEmpty(row.BIRTHDAY))
            {
                WriteDate(worksheet, row.BIRTHDAY, "A", 66);
            }

            // For ID_TYPE Item12, spaces are removed from ID_NO and the first four characters go
            // to AG68, with the rest at BN68. For example, "1234 567890" becomes "1234" and
            // "567890".
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item12)
            {
                WriteCheck(worksheet, "O", 68);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var idNo = row.ID_NO.Replace(" ", "");
                    WriteInSquares(idNo.Substring(0, idNo.Length >= 4 ? 4 : idNo.Length), worksheet, "AG", 68, 4, 1);

                    if (idNo.Length > 4)
                    {
                        WriteInSquares(idNo.Substring(4), worksheet, "BN", 68, 6, 1);
                    }
                }

                if (!string.IsNullOrEmpty(row.ID_DT))
                {
                    // The issue date and issuing department are written only for Item12, so other
                    // ID_TYPE values leave rows 70–72 blank.
                    WriteDate(worksheet, row.ID_DT, "A", 70);
                }

                WriteInSquares(row.ID_DEPT, worksheet, "A", 72, 24, 3);
            }

            if (row.ID_TYPE == ROWSETROWID_TYPE.Item9)
            {
                WriteCheck(worksheet, "BB", 76);
                // Unlike the other ID_TYPE branches, Item9 writes ID_NO in one piece with its
                // spaces kept.
                WriteInSquares(row.ID_NO, worksheet, "BX", 76, 8, 1);
            }

            if (row.ID_TYPE == ROWSETROWID_TYPE.Item23)
            {
                WriteCheck(worksheet, "Z", 80);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var idNo = row.ID_NO.Replace(" ", "");
                    // For ID_TYPE Item23 the split is two characters and then the remainder, on
                    // row 80.
                    WriteInSquares(idNo.Substring(0, idNo.Length >= 2 ? 2 : idNo.Length), worksheet, "AQ", 80, 2, 1);

                    if (idNo.Length > 2)
                    {
                        WriteInSquares(idNo.Substring(2), worksheet, "BN", 80, 8, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Fills rows 90–128: two more ID_TYPE blocks, then two address blocks with the same
        /// layout, the ADDR2_ fields on rows 100–112 and the ADDR_ fields on rows 116–128.
        /// </summary>
        private void FillSheet3(ROWSETROW row, ExcelWorksheet worksheet)
        {
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item7)
            {
                WriteCheck(worksheet, "AG", 90);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var idNo = row.ID_NO.Replace(" ", "");
                    // Item7 and Item10 split ID_NO into two characters plus the rest, like Item23.
                    // Their issue date is written only inside the non-empty ID_NO branch, so a
                    // missing number also suppresses the date.
                    WriteInSquares(idNo.Substring(0, idNo.Length >= 2 ? 2 : idNo.Length), worksheet, "AY", 90, 2, 1);

                    if (idNo.Length > 2)
                    {
                        WriteInSquares(idNo.Substring(2), worksheet, "BV", 90, 8, 1);
                    }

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
                    var idNo = row.ID_NO.Replace(" ", "");
                    WriteInSquares(idNo.Substring(0, idNo.Length >= 2 ? 2 : idNo.Length), worksheet, "AY", 94, 2, 1);

                    if (idNo.Length > 2)
                    {
                        WriteInSquares(idNo.Substring(2), worksheet, "BV", 94, 8, 1);
                    }

                    if (!string.IsNullOrEmpty(row.ID_DT))
                    {
                        WriteDate(worksheet, row.ID_DT, "AY", 96);
                    }
                }
            }

            WriteInSquares(row.POST_INDEX2, worksheet, "A", 100, 6, 1);
            WriteInSquares(row.ADDR2_A1, worksheet, "A", 102, 24, 1);
            WriteInSquares(row.ADDR2_A2, worksheet, "A", 104, 24, 1);
            // A3 is used when it is present; A4 fills the same line only when A3 is null or empty.
            // The same rule applies to the second address block at row 122.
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
        /// Fills rows 140–147 from LN_TYPE, LN_CODE and LN_DATE. LN_TYPE Item1 ticks G140 and Item0
        /// ticks G141.
        /// </summary>
        private void FillSheet4(ROWSETROW row, ExcelWorksheet worksheet)
        {
            if (row.LN_TYPE == ROWSETROWLN_TYPE.Item1)
            {
                WriteCheck(worksheet, "G", 140);
            }
            else if (row.LN_TYPE == ROWSETROWLN_TYPE.Item0)
            {
                WriteCheck(worksheet, "G", 141);
            }

            WriteInSquares(row.LN_CODE, worksheet, "AX", 145, 12, 1);
            WriteDate(worksheet, row.LN_DATE, "AX", 147);
        }

        /// <summary>
        /// Fills rows 223–233 from two independent checkbox groups, a date and the employer name.
        /// </summary>
        private void FillSheet5(ROWSETROW row, ExcelWorksheet worksheet)
        {
            if (row.LIVE_COND_FLAG == "1")
            {
                WriteCheck(worksheet, "C", 223);
            }
            else if (row.LIVE_COND_FLAG == "2")
            {
                WriteCheck(worksheet, "C", 224);
            }

            // The mapping is not in numeric order: "1" ticks AS223, "3" ticks AS224 and "2" ticks
            // AS225.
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

            // The date on row 230 is the moment of printing, formatted with the current culture's
            // default DateTime.ToString, and not a value from the row.
            WriteDate(worksheet, DateTime.Now.ToString(), "BA", 230);
            WriteInSquares(row.EMPLOYER, worksheet, "A", 233, 24, 3);
        }

        /// <summary>
        /// Fills rows 242–261: the employment flag, SNILS, INN_PERSON, the years of calculation,
        /// the short-day coefficient and the base sums.
        /// </summary>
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

            if (!string.IsNullOrEmpty(row.SNILS))
            {
                // SNILS is cut by position into three-character groups at C, W and AQ, and
                // everything from index 9 onward goes to BK. An 11-character value "12345678901"
                // gives "123", "456", "789" and "01". Separators in the value are not removed.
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

            if (row.YEAR_CHANGE_FLAG == ROWSETROWYEAR_CHANGE_FLAG.Item0)
            {
                WriteCheck(worksheet, "BW", 249);
            }

            // The OLD and current year of each pair share row 251: YEAR1_OLD and YEAR1 go to C and
            // AC, YEAR2_OLD and YEAR2 go to BB and CA.
            WriteInSquares(row.YEAR1_OLD, worksheet, "C", 251, 4, 1);
            WriteInSquares(row.YEAR1, worksheet, "AC", 251, 4, 1);

            WriteInSquares(row.YEAR2_OLD, worksheet, "BB", 251, 4, 1);
            WriteInSquares(row.YEAR2, worksheet, "CA", 251, 4, 1);

            // Any present coefficient other than one ticks the box.
            if (IsShortWorkingDay(row.KF_SHORT_DAY))
            {
                WriteCheck(worksheet, "AZ", 252);
            }

            if (!string.IsNullOrEmpty(row.KF_SHORT_DAY))
            {
                // The coefficient is split on a comma or a dot. For example, "0,75" gives "0" at
                // CE253 and "75" at CO253. A value with no separator fills only CE, and a value
                // with three or more parts fills only its first part.
                var parts = row.KF_SHORT_DAY.Split(new char[] { ',', '.' });
                WriteInSquares(parts.First(), worksheet, "CE", 253, 1, 1);

                if (parts.Length == 2)
                {
                    WriteInSquares(parts.Last(), worksheet, "CO", 253, 3, 1);
                }
            }

            WriteSum(worksheet, row.BASE_AVG_SAL, "BH", 255);

            // A four-character year is shortened to its last two digits, so "2023" is written as
            // "23". Any other length, or null, is written unchanged straight into the cell.
            worksheet.Cells[257, GetColumnNumber("AU")].Value = row.YEAR1 != null && row.YEAR1.Length == 4 ? row.YEAR1.Substring(2) : row.YEAR1;
            WriteSum(worksheet, row.BASE_SUM1, "BH", 257);

            worksheet.Cells[258, GetColumnNumber("AU")].Value = row.YEAR2 != null && row.YEAR2.Length == 4 ? row.YEAR2.Substring(2) : row.YEAR2;
            WriteSum(worksheet, row.BASE_SUM2, "BH", 258);

            WriteInSquares(row.BASE_CALC_DAYS, worksheet, "AU", 261, 3, 1);
        }

        /// <summary>
        /// Fills rows 280–302 with up to two idle periods and the contact phone.
        /// </summary>
        private void FillSheet7(ROWSETROW row, string phone, ExcelWorksheet worksheet)
        {
            if (row.PERIODS != null && row.PERIODS.Any())
            {
                // Each element of PERIODS holds its own PERIODS list, and these are flattened in
                // order. Only the first two flattened periods are printed; any further periods are
                // ignored.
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
                // Only dashes and parentheses are removed here; spaces and other characters stay
                // in the number.
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");

                // A leading "8" or "+7" is dropped before the split, which is done from the right.
                // For example, "8(912)345-67-89" becomes "9123456789", which is then written as
                // "912", "345", "67" and "89".
                if (phone.StartsWith("8"))
                {
                    phone = phone.Substring(1);
                }
                else if (phone.StartsWith("+7"))
                {
                    phone = phone.Substring(2);
                }

                // A number of seven characters or fewer after stripping writes nothing. Anything
                // before the last seven characters goes to the AX group as the prefix.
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
