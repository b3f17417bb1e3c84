/*
 * Fills an Excel statement form for one registry row from the ROWSET/ROWSETROW document model,
 * cell by cell, on a single worksheet. FillXls is the entry point; it calls the FillSheet methods
 * in a fixed order, and each one writes one block of the form using the base-class helpers
 * WriteInSquares, WriteCheck, WriteDate and WriteSum. Most fields are copied as they are. Some
 * values are first split into fixed-width groups, such as account, passport, SNILS and phone
 * numbers. Coded fields tick exactly one box per matching value, and unmatched codes leave their
 * boxes empty.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_6;
using OfficeOpenXml;
using System.Linq;
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.FormParams;

namespace LANBEREL.Pribevio.LogicLayer.StatementPrint
{
    /// <summary>
    /// Specialises RegistryStatementPrinter for this rowset type by overriding GetRows, which
    /// supplies the rows, and FillXls, which writes one row onto a worksheet.
    /// </summary>
    class Registry_5_176_StatementPrinter : RegistryStatementPrinter<ROWSET, ROWSETROW>
    {
        /// <summary>
        /// Takes one row plus the whole rowset, because the phone number is read from the rowset
        /// rather than the row. Every FillSheet call writes to the same worksheet, so each one
        /// targets its own range of sheet rows, and those ranges increase from method to method.
        /// </summary>
        protected override void  FillXls(ROWSETROW row, ROWSET allRows, IParamsCatalog<object> paramsCatalog, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            FillSheet1(row, paramsCatalog, worksheet);
            FillSheet2(row, worksheet);
            FillSheet3(row, worksheet);
            FillSheet5(row, worksheet);
            FillSheet6(row, worksheet);
            FillSheet7(row, allRows.phone, worksheet);
        }

        /// <summary>
        /// Returns the rowset's ROW collection as it is, with no filtering or ordering.
        /// </summary>
        protected override IEnumerable<ROWSETROW> GetRows(ROWSET xml)
        {
            return xml.ROW;
        }

        /// <summary>
        /// Writes the header block: registration number, insured person's name, document type and
        /// payment method ticks.
        /// </summary>
        private void FillSheet1(ROWSETROW row, IParamsCatalog<object> paramsCatalog, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            // The `as string` cast turns a non-string parameter into null, so such a value is
            // skipped just like an empty one and the registration squares stay blank.
            string reg = paramsCatalog.GetParameter(FormParams.Pribevio.OrgCodes) as string;
            if (!String.IsNullOrEmpty(reg))
            {
                // рег№
                WriteInSquares(reg, worksheet, "S", 8, 21, 5);
            }
            //1.       Страхователь: Фамилия
            WriteInSquares(row.SURNAME, worksheet, "S", 15, 21, 1);
            //       Имя
            WriteInSquares(row.NAME, worksheet, "S", 16, 21, 1);
            //       Отчество
            WriteInSquares(row.PATRONIMIC, worksheet, "S", 17, 21, 1);
            //3. Тип ФСС документа
            if (row.TYPE_INFO == "0")
            {
                // Only TYPE_INFO "0" and "1" are recognised; any other value, including null,
                // ticks neither box.
                WriteCheck(worksheet, "E", 24);
            }
            else if (row.TYPE_INFO == "1")
            {
                WriteCheck(worksheet, "BP", 24);
            }
            //5. Способ выплаты
            WriteCheck(worksheet, "J", 30);


            //6. Способ выплаты по заполнению
            if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item1 || row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item2)
            {
                // Codes Item1 and Item2 share the same box; any code other than Item0 to Item3
                // ticks nothing on rows 37 to 39.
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
        /// Writes the recipient's bank details, the person's name and birth date, and the identity
        /// document block for the Russian passport, military ID or birth certificate types.
        /// </summary>
        private void FillSheet2(ROWSETROW row, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            //1.       Данные о получателе
            // Расчетный счет. получ
            WriteInSquares(row.ACCOUNT_NAME, worksheet, "A", 46, 24, 3);
            // The account is written in up to four groups of five characters. For a 20-character
            // account, the groups come from indexes 0, 5, 10 and 15. For 12 characters, they are
            // 5, 5 and 2, and the fourth group is skipped.
            if (!String.IsNullOrEmpty(row.ACCOUNT))
            {
                // The length guard keeps Substring inside the string when the account is shorter
                // than five characters.
                WriteInSquares(row.ACCOUNT.Substring(0, row.ACCOUNT.Length >= 5 ? 5 : row.ACCOUNT.Length), worksheet, "A", 50, 5, 1);
                if (row.ACCOUNT.Length > 5)
                    WriteInSquares(row.ACCOUNT.Substring(5, 
                        row.ACCOUNT.Length >= 10 ? 5 : row.ACCOUNT.Length - 5), worksheet, "AE", 50, 5, 1);
                if (row.ACCOUNT.Length > 10)
                    WriteInSquares(row.ACCOUNT.Substring(10, 
                        row.ACCOUNT.Length >= 15 ? 5 : row.ACCOUNT.Length - 10), worksheet, "BI", 50, 5, 1);
                if (row.ACCOUNT.Length > 15)
                    WriteInSquares(row.ACCOUNT.Substring(15, row.ACCOUNT.Length >= 20 ? 5 : row.ACCOUNT.Length - 15), worksheet, "CM", 50, 5, 1);
            }

            //БИК
            WriteInSquares(row.ACCOUNT_BIC, worksheet, "A", 52, 9, 1);

            //Номер карты 
            WriteInSquares(row.PAYCARD_NUM, worksheet, "A", 54, 19, 1);
            //2.       Физлицо Фамилия
            WriteInSquares(row.SURNAME, worksheet, "A", 60, 24, 1);
            //          Имя
            WriteInSquares(row.NAME, worksheet, "A", 62, 24, 1);
            //          Отчество
            WriteInSquares(row.PATRONIMIC, worksheet, "A", 64, 24, 1);
            //          Дата рождения
            if (!String.IsNullOrEmpty(row.BIRTHDAY))
                WriteDate(worksheet, row.BIRTHDAY, "A", 66);
            //Вид документа, удостоверяющего личность
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item12)
            {
                // Паспорт гражданина Российской Федерации
                WriteCheck(worksheet, "O", 68);
                // Series and number are written only when ID_NO is non-empty, but the issue date
                // and issuing department below are written either way.
                if (!String.IsNullOrEmpty(row.ID_NO))
                {
                    // Spaces are removed before splitting. For example, "1234 567890" becomes
                    // "1234567890", giving series "1234" and number "567890".
                    var gez = row.ID_NO.Replace(" ", "");

                    //Данные документа Серия
                    WriteInSquares(gez.Substring(0, gez.Length >= 4 ? 4 : gez.Length), worksheet, "AG", 68, 4, 1);
                    //Данные документа Номер
                    if (gez.Length > 4)
                        WriteInSquares(gez.Substring(4), worksheet, "BN", 68, 6, 1);
                }
                //Данные документа Дата выдачи
                if (!String.IsNullOrEmpty(row.ID_DT))
                    WriteDate(worksheet, row.ID_DT, "A", 70);

                //Данные документа Выдан
                WriteInSquares(row.ID_DEPT, worksheet, "A", 72, 24, 3);
            }
            // The ID_TYPE checks are separate ifs, but a row has a single ID_TYPE, so at most one
            // of the document blocks in this method runs.
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item9)
            {
                // Военный билет
                WriteCheck(worksheet, "BB", 76);

                //Данные документа Номер
                WriteInSquares(row.ID_NO, worksheet, "BX", 76, 8, 1);
            }
            // The military ID number above is written with its spaces kept. Here, as with the
            // passport, spaces are stripped first.
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item23)
            {
                // Свидетельство о рождении
                WriteCheck(worksheet, "Z", 80);
                if (!String.IsNullOrEmpty(row.ID_NO))
                {
                    // The birth certificate series is the first two characters, and everything
                    // from index 2 on is the number.
                    var gez = row.ID_NO.Replace(" ", "");

                    //Данные документа Серия
                    WriteInSquares(gez.Substring(0, gez.Length >= 2 ? 2 : gez.Length), worksheet, "AQ", 80, 2, 1);

                    //Данные документа Номер
                    if (gez.Length > 2)
                        WriteInSquares(gez.Substring(2), worksheet, "BN", 80, 8, 1);
                }
            }
        }

        /// <summary>
        /// Writes the foreign passport and residence permit blocks, then the temporary-stay address
        /// and the registration address. For the street, the A3 field is used and A4 is the
        /// fallback when A3 is empty.
        /// </summary>
        private void FillSheet3(ROWSETROW row, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            //Данные документа Вид
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item7)
            {
                // Заграничный паспорт гражданина Российской Федерации
                WriteCheck(worksheet, "AG", 90);
                //Данные документа Номер
                if (!String.IsNullOrEmpty(row.ID_NO))
                {
                    // Same two-character series split as the birth certificate. For example, "12
                    // 3456789" gives "12" and "3456789".
                    var gez = row.ID_NO.Replace(" ", "");

                    // The issue date is nested inside the ID_NO check, so without a number no date
                    // is printed for this document type.
                    WriteInSquares(gez.Substring(0, gez.Length >= 2 ? 2 : gez.Length), worksheet, "AY", 90, 2, 1);
                    if (gez.Length > 2)
                        WriteInSquares(gez.Substring(2), worksheet, "BV", 90, 8, 1);
                    //Данные документа Дата выдачи
                    if (!String.IsNullOrEmpty(row.ID_DT))
                        WriteDate(worksheet, row.ID_DT, "AY", 92);
                }

            }
            //Данные документа Вид
            if (row.ID_TYPE == ROWSETROWID_TYPE.Item10)
            {
                // Вид на жительство 
                WriteCheck(worksheet, "AI", 94);
                //Данные документа Номер
                if (!String.IsNullOrEmpty(row.ID_NO))
                {
                    // Same split and same dependency of the issue date on ID_NO as the foreign
                    // passport block above.
                    var gez = row.ID_NO.Replace(" ", "");

                    WriteInSquares(gez.Substring(0, gez.Length >= 2 ? 2 : gez.Length), worksheet, "AY", 94, 2, 1);
                    if (gez.Length > 2)
                        WriteInSquares(gez.Substring(2), worksheet, "BV", 94, 8, 1);

                    //Данные документа Дата выдачи
                    if (!String.IsNullOrEmpty(row.ID_DT))
                        WriteDate(worksheet, row.ID_DT, "AY", 96);
                }
            }
            //Страхователь: АДРЕС МЕСТА ВРЕМЕННОГО ПРЕБЫВАНИЯ
            //Индекс
            WriteInSquares(row.POST_INDEX2, worksheet, "A", 100, 6, 1);
            //Район
            WriteInSquares(row.ADDR2_A1, worksheet, "A", 102, 24, 1);
            //Нас.Пункт
            WriteInSquares(row.ADDR2_A2, worksheet, "A", 104, 24, 1);
            //Улица
            WriteInSquares(string.IsNullOrEmpty(row.ADDR2_A3) ? row.ADDR2_A4 : row.ADDR2_A3 , worksheet, "A", 106, 24, 1);
            //Страна
            WriteInSquares(row.ADDR2_A5, worksheet, "A", 108, 24, 1);
            //Дом
            WriteInSquares(row.ADDR2_HOUSE, worksheet, "H", 110, 7, 1);
            //Корпус
            WriteInSquares(row.ADDR2_BUILDING, worksheet, "BS", 110, 3, 1);
            //Кв
            WriteInSquares(row.ADDR2_FLAT, worksheet, "R", 112, 5, 1);

            //Страхователь: АДРЕС МЕСТА ПО РЕГИСТРАЦИИ
            //Индекс
            WriteInSquares(row.POST_INDEX, worksheet, "A", 116, 6, 1);
            //Район
            WriteInSquares(row.ADDR_A1, worksheet, "A", 118, 24, 1);
            //Нас.Пункт
            WriteInSquares(row.ADDR_A2, worksheet, "A", 120, 24, 1);
            //Улица
            WriteInSquares(string.IsNullOrEmpty(row.ADDR_A3) ? row.ADDR_A4 : row.ADDR_A3, worksheet, "A", 122, 24, 1);
            //Страна
            WriteInSquares(row.ADDR_A5, worksheet, "A", 124, 24, 1);
            //Дом
            WriteInSquares(row.ADDR_HOUSE, worksheet, "H", 126, 7, 1);
            //Корпус
            WriteInSquares(row.ADDR_BUILDING, worksheet, "BS", 126, 3, 1);
            //Кв
            WriteInSquares(row.ADDR_FLAT, worksheet, "R", 128, 5, 1);
        }
        /// <summary>
        /// Writes the child and guardianship details, the no-earnings references, the
        /// living-condition ticks, the submission date and the insurer's signature line.
        /// </summary>
        private void FillSheet5(ROWSETROW row, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            //Серия и Номер Свидетельства о рождении Дата выдачи
            WriteDate(worksheet, row.CERT_DT, "BO", 198);

            if (!String.IsNullOrEmpty(row.CERT_NO))
            {
                // CERT_NO is split at a fixed separator: characters 0–4 go to the series cells and
                // everything from index 6 on to the number cells, so index 5 is dropped. A shorter
                // value fills only the series cells.
                WriteCertNo(row.CERT_NO, 5, worksheet, 201);
            }

            // Guardianship date and number are written only when WARD_FLAG is exactly "1".
            if (row.WARD_FLAG == "1")
            {
                //Дата решения об установлении опеки
                WriteDate(worksheet, row.WARD_REF_DT, "BO", 203);
                //Номер решения об установлении опеки
                WriteInSquares(row.WARD_REF_NO, worksheet, "BO", 205, 11, 1);
            }

            // For REF_TYPE Item4 to Item8, the certificate date and the whole CERT_NO are written
            // a second time on rows 208 and 210. Here CERT_NO is not split, so its separator
            // character is kept.
            if (row.REF_TYPE == ROWSETROWREF_TYPE.Item4
                || row.REF_TYPE == ROWSETROWREF_TYPE.Item5
                || row.REF_TYPE == ROWSETROWREF_TYPE.Item6
                || row.REF_TYPE == ROWSETROWREF_TYPE.Item7
                || row.REF_TYPE == ROWSETROWREF_TYPE.Item8)
            {
                //Серия и Номер Свидетельства о рождении Дата выдачи
                WriteDate(worksheet, row.CERT_DT, "BO", 208);
                WriteInSquares(row.CERT_NO, worksheet, "BO", 210, 11, 1);
            }
            // The two sibling flags are independent, so both boxes can be ticked.
            if (row.OTHER_CHILD_FLAG_BR == "1")
                //Братья и сестры в возрасте до 16 лет, от опекуна
                WriteCheck(worksheet, "BY", 213);
            if (row.OTHER_CHILD_FLAG_DT == "1")
                //Братья и сестры в возрасте до 8 лет, дети
                WriteCheck(worksheet, "BY", 214);

            //Нет заработка - хоть одно заполнено
            if (!String.IsNullOrEmpty(row.REF_NPAY_FATHER_NO))
            {
                // The tick and date depend on the reference number being present, not on the date.
                // A number without a date still ticks the box and calls WriteDate with the missing
                // date.
                WriteCheck(worksheet, "C", 217);
                WriteDate(worksheet, row.REF_NPAY_FATHER_DT, "AP", 217);
                WriteInSquares(row.REF_NPAY_FATHER_NO, worksheet, "CT", 217, 6, 1);
            }
            if (!String.IsNullOrEmpty(row.REF_NPAY_MOTHER_NO))
            {
                WriteCheck(worksheet, "C", 218);
                WriteDate(worksheet, row.REF_NPAY_MOTHER_DT, "AP", 218);
                WriteInSquares(row.REF_NPAY_MOTHER_NO, worksheet, "CT", 218, 6, 1);
            }
            // от тек. работы
            WriteDate(worksheet, row.REF_NPAY_WORK_DT, "AP", 221);
            // The current-work reference is written unconditionally, unlike the father and mother
            // references above.
            WriteInSquares(row.REF_NPAY_WORK_NO, worksheet, "CT", 221, 6, 1);

            // LIVE_COND_FLAG "1" and "2" tick one of two boxes in column C; any other value ticks
            // neither.
            if (row.LIVE_COND_FLAG == "1")
            {
                //по месту жительства стра-ля
                WriteCheck(worksheet, "C", 223);
            }
            else if (row.LIVE_COND_FLAG == "2")
            {
                //по иному месту жительства
                WriteCheck(worksheet, "C", 224);
            }

            // The codes do not map to rows in numeric order: "1" goes to row 223, "3" to row 224
            // and "2" to row 225.
            if (row.LIVE_COND == "1")
            {
                //Проживанию
                WriteCheck(worksheet, "AS", 223);
            }
            else if (row.LIVE_COND == "3")
            {
                //Наличию
                WriteCheck(worksheet, "AS", 224);
            }
            else if (row.LIVE_COND == "2")
            {
                //Пребыванию
                WriteCheck(worksheet, "AS", 225);
            }

            //Дата подачи
            WriteDate(worksheet, DateTime.Now.ToString(), "BA", 230);
            //Подпись страхователя
            WriteInSquares(row.EMPLOYER, worksheet, "A", 233, 24, 3);
        }

        /// <summary>
        /// Writes the earnings and insurance-record block: the employment flag, SNILS, INN, the
        /// replaced calculation years, the short-day coefficient, the average and yearly earnings,
        /// and the leave order and period.
        /// </summary>
        private void FillSheet6(ROWSETROW row, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            //Сведения о заработке и стаже 
            //Наличие
            if (row.EMPL_FLAG == "1")
                WriteCheck(worksheet, "H", 242);
            //Отсутствие
            if (row.EMPL_FLAG == "0")
                WriteCheck(worksheet, "H", 243);
            //Страховой номер индивидуального лицевого счета (СНИЛС)
            if (!String.IsNullOrEmpty(row.SNILS))
            {
                // SNILS is cut into groups of three. For example, "12345678901" gives "123",
                // "456", "789" and then "01" from index 9 on. Separators are not stripped, so a
                // dashed value splits on its raw characters.
                WriteInSquares(row.SNILS.Substring(0, row.SNILS.Length >= 3 ? 3 : row.SNILS.Length), worksheet, "C", 245, 3, 1);
                if (row.SNILS.Length > 3)
                    WriteInSquares(row.SNILS.Substring(3, row.SNILS.Length >= 6 ? 3 : row.SNILS.Length - 3), worksheet, "W", 245, 3, 1);
                if (row.SNILS.Length > 6)
                    WriteInSquares(row.SNILS.Substring(6, row.SNILS.Length >= 9 ? 3 : row.SNILS.Length - 6), worksheet, "AQ", 245, 3, 1);
                // The last group takes the whole remainder, whatever its length.
                if (row.SNILS.Length > 9)
                    WriteInSquares(row.SNILS.Substring(9), worksheet, "BK", 245, 3, 1);
            }
            //ИНН физлица
            WriteInSquares(row.INN_PERSON, worksheet, "C", 247, 12, 1);
            // Only code Item0 ticks the year-change box; the four year fields below are written
            // regardless.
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
                WriteCheck(worksheet, "AZ", 253);
            // The coefficient is split at a comma or a dot into its whole part and its fractional
            // part.
            if (!String.IsNullOrEmpty(row.KF_SHORT_DAY))
            {
                // Split always returns at least one element, so First() is defined. For "0,875",
                // the parts are "0" and "875". A value with no separator, such as "1", yields only
                // the whole part, and the fraction squares stay empty.
                var gez = row.KF_SHORT_DAY.Split(new char[] { ',', '.' });
                WriteInSquares(gez.First(), worksheet, "CE", 253, 1, 1);
                // The fraction is written only when the split yields exactly two parts; a value
                // with two separators writes just the leading part.
                if (gez.Length == 2)
                    WriteInSquares(gez.Last(), worksheet, "CO", 253, 3, 1);
            }

            WriteSum(worksheet, row.BASE_AVG_SAL, "BH", 255);
            // A four-character year is shortened to its last two characters, so "1234" becomes
            // "34". Other lengths and null are stored as they are. The value goes straight into
            // the cell rather than through WriteInSquares.
            worksheet.Cells[257, GetColumnNumber("AU")].Value = row.YEAR1 != null && row.YEAR1.Length == 4 ? row.YEAR1.Substring(2) : row.YEAR1;
            WriteSum(worksheet, row.BASE_SUM1, "BH", 257);
            worksheet.Cells[258, GetColumnNumber("AU")].Value = row.YEAR2 != null && row.YEAR2.Length == 4 ? row.YEAR2.Substring(2) : row.YEAR2;
            WriteSum(worksheet, row.BASE_SUM2, "BH", 258);
            // The count of calculation days is written into three squares in column AU on row 261.
            WriteInSquares(row.BASE_CALC_DAYS, worksheet, "AU", 261, 3, 1);

            // Leave order date and number, followed by the leave start and end dates on rows 271
            // and 272.
            WriteDate(worksheet, row.HOLID_ORD_DT, "BH", 264);
            WriteInSquares(row.HOLID_ORD_NO, worksheet, "BH", 266, 10, 1);
            WriteDate(worksheet, row.HOLID_DT_ST, "BH", 271);
            WriteDate(worksheet, row.HOLID_DT_FN, "BH", 272);
          
        }
        /// <summary>
        /// Writes the contact phone taken from the rowset, split into area code and three local
        /// groups.
        /// </summary>
        private void FillSheet7(ROWSETROW row, string phone, OfficeOpenXml.ExcelWorksheet worksheet)
        {
            // A null or empty phone leaves the whole phone area blank.
            if (!string.IsNullOrEmpty(phone))
            {
                // Dashes and parentheses are removed, and then a leading "8" or "+7" prefix is
                // dropped. Spaces and other characters are kept.
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");
                if (phone.StartsWith("8"))
                    phone = phone.Substring(1);
                else if (phone.StartsWith("+7"))
                    phone = phone.Substring(2);
                // Numbers of seven characters or fewer after cleanup are not written at all.
                if (phone.Length > 7)
                {
                    // The last seven characters are split 3-2-2, and everything before them
                    // becomes the area code. For example, "8(123)456-78-90" becomes "1234567890",
                    // which gives area "123" and groups "456", "78" and "90".
                    WriteInSquares(phone.Substring(0, phone.Length - 7), worksheet, "AX", 302, 5, 1);
                    WriteInSquares(phone.Substring(phone.Length - 7, 3), worksheet, "CB", 302, 3, 1);
                    WriteInSquares(phone.Substring(phone.Length - 4, 2), worksheet, "CV", 302, 2, 1);
                    WriteInSquares(phone.Substring(phone.Length - 2), worksheet, "DK", 302, 2, 1);
                }
            }
        }

    }
}
