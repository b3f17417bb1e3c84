/*
 * Fills a preloaded Excel form, the insurance-contributions payer registration card, from one row
 * of registry data. FillXls runs seven fillers in a fixed sequence. Each filler writes one page's
 * area of the same worksheet at fixed column letters and row numbers, which rise from 8 to 302.
 * Values are placed through the inherited WriteInSquares, WriteDate and WriteCheck. Long
 * identifiers such as the bank account, document numbers, SNILS and phone are cut by position into
 * the separate box groups the form has. Beyond the row itself, the only inputs are the OrgCodes
 * parameter and the rowset-level phone.
 */
using System;
using System.Collections.Generic;
using OfficeOpenXml;
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_6;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Pribevio.LogicLayer.StatementPrint
{
    /// <summary>
    /// Печать "Регистрационная карта плательщика страховых взносов" (данные от ИФНС 4-176)
    /// </summary>
    internal class Registry_4_176_StatementPrinter : RegistryStatementPrinter<ROWSET, ROWSETROW>
    {
        /// <summary>
        /// Делает заполнение изначально загруженного xls-шаблона по переданному объекту
        /// </summary>
        /// <param name="row">Объект с данными</param>
        /// <param name="allRows">Все данные</param>
        /// <param name="paramsCatalog">Коллекция параметров, передаваемого в печатный метод (учитывается параметр OrgCodes - код организации)</param>
        /// <param name="worksheet">xls-документ</param>
        protected override void FillXls(ROWSETROW row, ROWSET allRows, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            // The fillers touch disjoint rows, so their order does not change the result. Only the
            // first filler needs the parameter catalog.
            FillSheet1(row, paramsCatalog, worksheet);
            FillSheet2(row, worksheet);
            FillSheet3(row, worksheet);
            FillSheet4(row, worksheet);
            FillSheet5(row, worksheet);
            FillSheet6(row, worksheet);
            // The phone is taken from the whole rowset, not from the row, so every row printed
            // from one rowset gets the same phone.
            FillSheet7(allRows.phone, worksheet);
        }

        /// <summary>
        /// Возвращает множество строк xml-документа
        /// </summary>
        /// <param name="xml">Данные</param>
        protected override IEnumerable<ROWSETROW> GetRows(ROWSET xml)
        {
            // Returns the ROW collection of the rowset as it is, with no filtering.
            return xml.ROW;
        }

        #region Методы по заполнению

        /// <summary>
        /// Заполняет первый лист
        /// </summary>
        private void FillSheet1(ROWSETROW row, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            // The "as" cast yields null for a missing or non-string parameter, and the code box is
            // then left blank.
            var orgCode = paramsCatalog.GetParameter(FormParams.Pribevio.OrgCodes) as string;
            if (!string.IsNullOrEmpty(orgCode))
            {
                WriteInSquares(orgCode, worksheet, "S", 8, 21, 5);
            }

            // The name parts also appear on page two at rows 60 to 64, so the person's name is
            // printed twice.
            WriteInSquares(row.SURNAME, worksheet, "S", 15, 21, 1);
            WriteInSquares(row.NAME, worksheet, "S", 16, 21, 1);
            WriteInSquares(row.PATRONIMIC, worksheet, "S", 17, 21, 1);
            // A TYPE_INFO other than "0" or "1" leaves both boxes unchecked.
            if (row.TYPE_INFO == "0") //Вид сведений (0: при регистрации, 1: при перерегистрации)
            {
                WriteCheck(worksheet, "E", 24);
            }
            else if (row.TYPE_INFO == "1")
            {
                WriteCheck(worksheet, "BP", 24);
            }

            // This box is checked for every row, whatever the data.
            WriteCheck(worksheet, "J", 31);//Тип страхователя: работодатель(юрлицо)

            // Payment types Item1 and Item2 share the row 37 box. A type outside Item0 to Item3
            // checks nothing.
            if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item1 || row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item2) //Условия исчисления и уплаты страховых взносов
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
        /// Заполняет второй лист
        /// </summary>
        private void FillSheet2(ROWSETROW row, ExcelWorksheet worksheet)
        {
            // A null or empty ACCOUNT skips the whole split below, while the name, BIC and card
            // number are still written.
            WriteInSquares(row.ACCOUNT_NAME, worksheet, "A", 46, 24, 3);

            if (!string.IsNullOrEmpty(row.ACCOUNT))
            {
                // The account is cut into up to four five-character groups at A, AE, BI and CM.
                // For a 13-character account the groups are 0–4, 5–9 and 10–12, and CM stays
                // empty.
                WriteInSquares(row.ACCOUNT.Substring(0, row.ACCOUNT.Length >= 5 ? 5 : row.ACCOUNT.Length), worksheet, "A", 50, 5, 1);
                if (row.ACCOUNT.Length > 5)
                {
                    // When the length is below 10, the length argument becomes the remainder. For
                    // an 8-character account this takes the 3 characters at positions 5 to 7.
                    WriteInSquares(row.ACCOUNT.Substring(5, row.ACCOUNT.Length >= 10 ? 5 : row.ACCOUNT.Length - 5), worksheet, "AE", 50, 5, 1);
                }
                if (row.ACCOUNT.Length > 10)
                {
                    WriteInSquares(row.ACCOUNT.Substring(10, row.ACCOUNT.Length >= 15 ? 5 : row.ACCOUNT.Length - 10), worksheet, "BI", 50, 5, 1);
                }
                if (row.ACCOUNT.Length > 15)
                {
                    // Characters after position 19 are not passed to any group.
                    WriteInSquares(row.ACCOUNT.Substring(15, row.ACCOUNT.Length >= 20 ? 5 : row.ACCOUNT.Length - 15), worksheet, "CM", 50, 5, 1);
                }
            }

            WriteInSquares(row.ACCOUNT_BIC, worksheet, "A", 52, 9, 1);
            WriteInSquares(row.PAYCARD_NUM, worksheet, "A", 54, 19, 1);

            // These lines repeat the person's name in the identity-document block of page two.
            WriteInSquares(row.SURNAME, worksheet, "A", 60, 24, 1);
            WriteInSquares(row.NAME, worksheet, "A", 62, 24, 1);
            WriteInSquares(row.PATRONIMIC, worksheet, "A", 64, 24, 1);
            if (!string.IsNullOrEmpty(row.BIRTHDAY))
            {
                WriteDate(worksheet, row.BIRTHDAY, "A", 66);
            }


            // ID_TYPE holds one value, so at most one of the three document blocks on this page is
            // filled. Page three handles two more types.
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item12)//паспорт РФ
            {
                WriteCheck(worksheet, "O", 68);
                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    // Spaces are stripped before splitting, so "45 06 123456" becomes
                    // "4506123456". That gives series "4506" and number "123456".
                    var ID_NO = row.ID_NO.Replace(" ", "");
                    WriteInSquares(ID_NO.Substring(0, ID_NO.Length >= 4 ? 4 : ID_NO.Length), worksheet, "AG", 68, 4, 1);
                    if (ID_NO.Length > 4)
                    {
                        // The whole remainder after the series is passed on, whatever its length.
                        WriteInSquares(ID_NO.Substring(4), worksheet, "BN", 68, 6, 1);
                    }
                }
                if (!string.IsNullOrEmpty(row.ID_DT))
                {
                    WriteDate(worksheet, row.ID_DT, "A", 70);
                }
                // The issuing authority is written for a passport even when ID_NO or ID_DT is
                // empty.
                WriteInSquares(row.ID_DEPT, worksheet, "A", 72, 24, 3);
            }
            // Only the number is written for a residence permit, unsplit and with spaces kept.
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item9)//вид на жительство
            {
                WriteCheck(worksheet, "BB", 76);
                WriteInSquares(row.ID_NO, worksheet, "BX", 76, 8, 1);
            }
            // A two-character series goes to AQ and the rest to BN. "12 3456789" becomes "12" and
            // "3456789".
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item23)//заг. паспорт РФ за границей
            {
                WriteCheck(worksheet, "Z", 80);
                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var ID_NO = row.ID_NO.Replace(" ", "");
                    WriteInSquares(ID_NO.Substring(0, ID_NO.Length >= 2 ? 2 : ID_NO.Length), worksheet, "AQ", 80, 2, 1);
                    if (ID_NO.Length > 2)
                    {
                        WriteInSquares(ID_NO.Substring(2), worksheet, "BN", 80, 8, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Заполняет третий лист
        /// </summary>
        private void FillSheet3(ROWSETROW row, ExcelWorksheet worksheet)
        {
            // Unlike the passport block, the issue date here is written only when ID_NO is
            // present, because the date check is nested inside it.
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item7) //удостоверение личности военнослужащего
            {
                WriteCheck(worksheet, "AG", 90);
                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var ID_NO = row.ID_NO.Replace(" ", "");
                    WriteInSquares(ID_NO.Substring(0, ID_NO.Length >= 2 ? 2 : ID_NO.Length), worksheet, "AY", 90, 2, 1);
                    if (ID_NO.Length > 2)
                    {
                        WriteInSquares(ID_NO.Substring(2), worksheet, "BV", 90, 8, 1);
                    }
                    if (!string.IsNullOrEmpty(row.ID_DT))
                    {
                        WriteDate(worksheet, row.ID_DT, "AY", 92);
                    }
                }
            }
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item10)//временное удостоверение личности
            {
                WriteCheck(worksheet, "AI", 94);
                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var ID_NO = row.ID_NO.Replace(" ", "");
                    WriteInSquares(ID_NO.Substring(0, ID_NO.Length >= 2 ? 2 : ID_NO.Length), worksheet, "AY", 94, 2, 1);
                    if (ID_NO.Length > 2)
                    {
                        WriteInSquares(ID_NO.Substring(2), worksheet, "BV", 94, 8, 1);
                    }
                    if (!string.IsNullOrEmpty(row.ID_DT))
                    {
                        WriteDate(worksheet, row.ID_DT, "AY", 96);
                    }
                }
            }
            // Rows 100 to 112 hold the ADDR2 address and rows 116 to 128 the ADDR address, with
            // the same layout and box counts.
            WriteInSquares(row.POST_INDEX2, worksheet, "A", 100, 6, 1);
            WriteInSquares(row.ADDR2_A1, worksheet, "A", 102, 24, 1);
            WriteInSquares(row.ADDR2_A2, worksheet, "A", 104, 24, 1);
            // The third line shows ADDR2_A3, or ADDR2_A4 when A3 is null or empty, so only one of
            // the two is printed.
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
        /// Заполняет четвертый лист
        /// </summary>
        private void FillSheet4(ROWSETROW row, ExcelWorksheet worksheet)
        {
            // The REF_TYPE values 1, 2 and 3 map to three boxes on row 161. Any other value checks
            // none.
            if (row.REF_TYPE == ROWSETROWREF_TYPE.Item1)
            {
                WriteCheck(worksheet, "W", 161);
            }
            else if (row.REF_TYPE == ROWSETROWREF_TYPE.Item2)
            {
                WriteCheck(worksheet, "AS", 161);
            }
            else if (row.REF_TYPE == ROWSETROWREF_TYPE.Item3)
            {
                WriteCheck(worksheet, "BR", 161);
            }
            // These dates and numbers are written without the emptiness checks used for BIRTHDAY
            // and ID_DT on page two.
            WriteDate(worksheet, row.REF_24_DT, "G", 163);
            WriteInSquares(row.REF_24_NO, worksheet, "BO", 163, 11, 1);
            WriteDate(worksheet, row.CERT_DT, "BO", 165);
            if (!string.IsNullOrEmpty(row.CERT_NO))
            {
                // Both parts are taken by fixed position. The separator at index 5 is skipped,
                // and a shorter number fills only the boxes it reaches.
                WriteCertNo(row.CERT_NO, 5, worksheet, 167);
            }
            WriteDate(worksheet, row.O_CERT_DT, "BO", 170);
            WriteInSquares(row.O_CERT_NO, worksheet, "BO", 172, 11, 1);
            // WARD_FLAG "2" fills rows 174 and 176, and "1" fills rows 178 and 180, from the same
            // date and number fields. Other values fill neither.
            if (row.WARD_FLAG == "2")
            {
                WriteDate(worksheet, row.WARD_REF_DT, "BO", 174);
                WriteInSquares(row.WARD_REF_NO, worksheet, "BO", 176, 11, 1);
            }
            if (row.WARD_FLAG == "1")
            {
                WriteDate(worksheet, row.WARD_REF_DT, "BO", 178);
                WriteInSquares(row.WARD_REF_NO, worksheet, "BO", 180, 11, 1);
            }
        }

        /// <summary>
        /// Заполняет пятый лист
        /// </summary>
        private void FillSheet5(ROWSETROW row, ExcelWorksheet worksheet)
        {
            // This fills family and other non-payment references, each as a date followed by an
            // eleven-box number.
            WriteDate(worksheet, row.REF_FAMILY_DT, "BO", 187);
            WriteInSquares(row.REF_FAMILY_NO, worksheet, "BO", 189, 11, 1);
            WriteDate(worksheet, row.REF_NPAY_OTHER_DT, "BO", 192);
            WriteInSquares(row.REF_NPAY_OTHER_NO, worksheet, "BO", 194, 11, 1);
            // The date is the current machine time, turned into text by the current culture's
            // default format, not a value from the row.
            WriteDate(worksheet, DateTime.Now.ToString(), "BA", 230);
            WriteInSquares(row.EMPLOYER, worksheet, "A", 233, 24, 3);
        }

        /// <summary>
        /// Заполняет шестой лист
        /// </summary>
        private void FillSheet6(ROWSETROW row, ExcelWorksheet worksheet)
        {
            // EMPL_FLAG "1" checks row 242 and "0" checks row 243. Any other value checks neither.
            if (row.EMPL_FLAG == "1")
            {
                WriteCheck(worksheet, "H", 242);
            }
            else if (row.EMPL_FLAG == "0")
            {
                WriteCheck(worksheet, "H", 243);
            }
            // SNILS is cut into groups of three at C, W, AQ and BK. "12345678901" gives "123",
            // "456", "789" and "01".
            if (!string.IsNullOrEmpty(row.SNILS))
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
                    // The last group takes everything from position 9, however long it is.
                    WriteInSquares(row.SNILS.Substring(9), worksheet, "BK", 245, 3, 1);
                }
            }
            // INN_PERSON is written whole into twelve boxes with no splitting.
            WriteInSquares(row.INN_PERSON, worksheet, "C", 247, 12, 1);
        }

        /// <summary>
        /// Заполняет 7 лист
        /// </summary>
        private void FillSheet7(string phone, ExcelWorksheet worksheet)
        {
            // A null or empty phone leaves the whole phone area blank.
            if (!string.IsNullOrEmpty(phone))
            {
                // Dashes and parentheses are removed, but spaces stay and count toward the length
                // checks below.
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");
                // A leading "8" or "+7" is dropped so that only the digits after the country
                // prefix remain. A number starting with "7" alone is kept whole.
                if (phone.StartsWith("8"))
                {
                    phone = phone.Substring(1);
                }
                else if (phone.StartsWith("+7"))
                {
                    phone = phone.Substring(2);
                }

                // Seven or fewer characters after cleaning write nothing at all. The last seven
                // characters are split 3-2-2, and everything before them goes to the five-box code
                // group.
                if (phone.Length > 7)
                {
                    // For "+7(912)345-67-89", cleaning gives "9123456789" with length 10. The code
                    // is Substring(0,3) "912", then "345" from position 3.
                    WriteInSquares(phone.Substring(0, phone.Length - 7), worksheet, "AX", 302, 5, 1);
                    WriteInSquares(phone.Substring(phone.Length - 7, 3), worksheet, "CB", 302, 3, 1);
                    // Continuing that example, the next group takes "67" from position 6 and the
                    // last takes "89" from position 8.
                    WriteInSquares(phone.Substring(phone.Length - 4, 2), worksheet, "CV", 302, 2, 1);
                    WriteInSquares(phone.Substring(phone.Length - 2), worksheet, "DK", 302, 2, 1);
                }
            }
        }
        #endregion
    }
}
