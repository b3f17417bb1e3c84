/*
 * Fills an Excel notification template with one record from a registry rowset; the template is
 * named by an embedded resource string. FillXls runs four steps on the same worksheet, one for
 * each block of the form: insurer details and notice type, then the person and their documents,
 * then address and dates, then phone and email. Values go through the base helpers WriteInSquares,
 * WriteCheck and WriteDate, each given a start column and row. Record data comes from the row,
 * phone and email from the whole rowset, and registration codes from the form parameters. GetRows
 * supplies the records.
 */
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_7;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Utility.Collections;
using System;
using System.Collections.Generic;
using OfficeOpenXml;
using LANBEREL.FormInfrastructure.FormParams;

namespace LANBEREL.Pribevio.LogicLayer.NotificationPrint
{
    class Registry_5_177_NotificationPrinter : RegistryPrinter<ROWSET, ROWSETROW>
    {
        /// <summary>
        /// Every column and row address below is tied to the layout of this template, so moving
        /// cells in the template means changing these coordinates.
        /// </summary>
        protected override string TemplateResource { get { return "LANBEREL.Pribevio.LogicLayer.Services.PrintPribevioService.NotificationPrint.NotificationTemplate.xlsx"; } }

        protected override void FillXls(ROWSETROW row, ROWSET allRows, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            FillSheet1(row, paramsCatalog, worksheet);
            FillSheet2(row, paramsCatalog, worksheet);
            FillSheet3(row, paramsCatalog, worksheet);
            // Phone and email are read from the rowset, not the row, so every record in one rowset
            // prints the same contact details.
            FillSheet4(row, allRows.phone, allRows.email, worksheet);
        }

        void FillSheet1(ROWSETROW row, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            //Регистрационный номер страхователя в ФСС по месту регистрации
            var orgCodes = paramsCatalog.GetParameter(FormParams.Pribevio.OrgCodes) as string;
            // The PRIBEVIO registration codes come from the form parameters rather than from the row.
            // When they are missing, those boxes stay blank.
            if (!string.IsNullOrEmpty(orgCodes))
            {
                WriteInSquares(orgCodes, worksheet, "R", 6, 21, 5);
            }

            //Наименование страхователя
            WriteInSquares(row.EMPLOYER, worksheet, "R", 12, 21, 6);

            //Регистрационный номер страхователя
            WriteInSquares(row.EMPL_REG_NO, worksheet, "R", 20, 10, 1);
            WriteInSquares("/", worksheet, "BU", 24, 1, 1);
            WriteInSquares(" ", worksheet, "BU", 20, 10, 1);

            WriteInSquares(row.EMPL_PARENT_NO, worksheet, "R", 22, 6, 1);

            //ИНН/КПП страхователя
            if (row.EMPL_INN.Length == 10)
            {
                // The INN length picks the layout. A 10-digit INN blanks two squares at M24 and
                // starts at W24, while a 12-digit INN starts at M24. Both are then followed by a
                // slash and the KPP. Any other length writes no INN or KPP.
                WriteInSquares(" ", worksheet, "M", 24, 2, 1);
                WriteInSquares(row.EMPL_INN, worksheet, "W", 24, 10, 1);
                WriteInSquares("/", worksheet, "BU", 24, 1, 1);
                WriteInSquares(row.EMPL_KPP, worksheet, "BZ", 24, 9, 1);
            }
            else if (row.EMPL_INN.Length == 12)
            {
                WriteInSquares(row.EMPL_INN, worksheet, "M", 24, 12, 1);
                WriteInSquares("/", worksheet, "BU", 24, 1, 1);
                WriteInSquares(row.EMPL_KPP, worksheet, "BZ", 24, 9, 1);
            }
            //Тип извещения
            if (row.HOLID_TYPE == ROWSETROWHOLID_TYPE.Обязательство) { WriteCheck(worksheet, "J", 30); }
            else if (row.HOLID_TYPE == ROWSETROWHOLID_TYPE.Финансирование) { WriteCheck(worksheet, "J", 31); }
            else if (row.HOLID_TYPE == ROWSETROWHOLID_TYPE.ОтменаФинансирования) { WriteCheck(worksheet, "J", 32); }
            else if (row.HOLID_TYPE == ROWSETROWHOLID_TYPE.ОтменаОбязательства) { WriteCheck(worksheet, "J", 33); }
            else if (row.HOLID_TYPE == ROWSETROWHOLID_TYPE.Другое) { WriteCheck(worksheet, "J", 36); }

            // Only the "other" notice type carries the free-text note, written on the same row as
            // its checkbox.
            if (row.HOLID_TYPE == ROWSETROWHOLID_TYPE.Другое)
            {
                WriteInSquares(row.EMPL_NOTE, worksheet, "AB", 36, 19, 1);
            }
        }

        void FillSheet2(ROWSETROW row, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            WriteInSquares(row.SURNAME, worksheet, "C", 42, 24, 1);
            WriteInSquares(row.NAME, worksheet, "C", 44, 24, 1);
            WriteInSquares(row.PATRONIMIC, worksheet, "C", 46, 24, 1);

            if (!string.IsNullOrEmpty(row.BIRTHDAY))
            {
                WriteDate(worksheet, row.BIRTHDAY, "C", 48);
            }

            // The three primary document blocks test different ID_TYPE values, so at most one of
            // them fills in. Each writes its number and date only when ID_NO is present.
            if (row.ID_TYPE == IdType.ГаранднПаспортРФ)
            {
                WriteCheck(worksheet, "P", 50);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    // Spaces are removed before splitting. For example, "45 08 123456" becomes
                    // "4508123456": "4508" goes to the series squares at AJ50 and "123456" to the
                    // number at BP50.
                    string tmp = row.ID_NO.Replace(" ", "");

                    WriteInSquares(tmp.Substring(0, tmp.Length >= 4 ? 4 : tmp.Length), worksheet, "AJ", 50, 4, 1);
                    if (tmp.Length > 4)
                    {
                        WriteInSquares(tmp.Substring(4), worksheet, "BP", 50, 6, 1);
                    }

                    if (!string.IsNullOrEmpty(row.ID_DT))
                    {
                        WriteDate(worksheet, row.ID_DT, "C", 52);
                    }

                    WriteInSquares(row.ID_DEPT, worksheet, "C", 54, 24, 3);
                }
            }

            if (row.ID_TYPE == IdType.ВоеннБил)
            {
                WriteCheck(worksheet, "BB", 58);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var tmp = row.ID_NO.Replace(" ", "");

                    // Only the first eight characters of the cleaned number are written. Any
                    // longer value is cut.
                    WriteInSquares(tmp.Substring(0, tmp.Length >= 8 ? 8 : tmp.Length), worksheet, "BZ", 58, 8, 1);

                    if (!string.IsNullOrEmpty(row.ID1_FN_DT))
                    {
                        WriteDate(worksheet, row.ID1_FN_DT, "AL", 60);
                    }
                }
            }

            if (row.ID_TYPE == IdType.ПаспортМоряка)
            {
                WriteCheck(worksheet, "AB", 62);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var tmp = row.ID_NO.Replace(" ", "");

                    // A seaman's passport splits after two characters: the first two are the
                    // series and the rest is the number.
                    WriteInSquares(tmp.Substring(0, tmp.Length >= 2 ? 2 : tmp.Length), worksheet, "AS", 62, 2, 1);
                    if (tmp.Length > 2)
                    {
                        WriteInSquares(tmp.Substring(2), worksheet, "BP", 62, 6, 1);
                    }

                    if (!string.IsNullOrEmpty(row.ID1_FN_DT))
                    {
                        WriteDate(worksheet, row.ID1_FN_DT, "AL", 64);
                    }
                }
            }

            if (!string.IsNullOrEmpty(row.SNILS))
            {
                // The SNILS is cut into groups of 3, 3, 3 and the remainder, with no separator
                // removal, so it is expected as bare digits. For example, "12345678901" prints
                // 123, 456, 789 and 01. Each length guard keeps a short value to its leading
                // groups without a Substring out of range.
                WriteInSquares(row.SNILS.Substring(0, row.SNILS.Length >= 3 ? 3 : row.SNILS.Length), worksheet, "C", 68, 3, 1);
                if (row.SNILS.Length > 3)
                {
                    WriteInSquares(row.SNILS.Substring(3, row.SNILS.Length >= 6 ? 3 : row.SNILS.Length - 3), worksheet, "W", 68, 3, 1);
                }
                if (row.SNILS.Length > 6)
                {
                    WriteInSquares(row.SNILS.Substring(6, row.SNILS.Length >= 9 ? 3 : row.SNILS.Length - 6), worksheet, "AQ", 68, 3, 1);
                }
                if (row.SNILS.Length > 9)
                {
                    WriteInSquares(row.SNILS.Substring(9), worksheet, "BK", 68, 3, 1);
                }
            }

            WriteInSquares(row.INN_PERSON, worksheet, "C", 72, 12, 1);

            // Birth and death certificates share one layout: a two-character series at AV, the
            // rest at BU, and the date below. Which block is used depends on ID3_TYPE.
            if (row.ID3_TYPE == IdType.СвидрдМатьИРебенок)
            {
                WriteCheck(worksheet, "AE", 76);

                if (!string.IsNullOrEmpty(row.ID3_NO))
                {
                    var tmp = row.ID3_NO.Replace(" ", "");

                    WriteInSquares(tmp.Substring(0, tmp.Length >= 2 ? 2 : tmp.Length), worksheet, "AV", 76, 2, 1);
                    if (tmp.Length > 2)
                    {
                        WriteInSquares(tmp.Substring(2), worksheet, "BU", 76, 8, 1);
                    }

                    if (!string.IsNullOrEmpty(row.ID3_DT))
                    {
                        WriteDate(worksheet, row.ID3_DT, "AV", 78);
                    }
                }
            }

            if (row.ID3_TYPE == IdType.СвидрдСмерть)
            {
                WriteCheck(worksheet, "AG", 80);

                if (!string.IsNullOrEmpty(row.ID3_NO))
                {
                    var tmp = row.ID3_NO.Replace(" ", "");

                    WriteInSquares(tmp.Substring(0, tmp.Length >= 2 ? 2 : tmp.Length), worksheet, "AV", 80, 2, 1);
                    if (tmp.Length > 2)
                    {
                        WriteInSquares(tmp.Substring(2), worksheet, "BU", 80, 8, 1);
                    }

                    if (!string.IsNullOrEmpty(row.ID3_DT))
                    {
                        WriteDate(worksheet, row.ID3_DT, "AV", 84);
                    }

                }
            }
        }

        void FillSheet3(ROWSETROW row, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            WriteInSquares(row.POST_INDEX2, worksheet, "C", 88, 6, 1);
            WriteInSquares(row.ADDR2_A1, worksheet, "C", 91, 24, 1);
            WriteInSquares(row.ADDR2_A2, worksheet, "C", 93, 24, 1);
            // The third address line uses ADDR2_A3 and falls back to ADDR2_A4 only when A3 is null
            // or empty.
            WriteInSquares(!string.IsNullOrEmpty(row.ADDR2_A3) ? row.ADDR2_A3 : row.ADDR2_A4, worksheet, "C", 95, 24, 1);
            WriteInSquares(row.ADDR2_A5, worksheet, "C", 97, 24, 1);
            WriteInSquares(row.ADDR2_HOUSE, worksheet, "K", 99, 5, 1);
            WriteInSquares(row.ADDR2_BUILDING, worksheet, "BZ", 99, 3, 1);
            WriteInSquares(row.ADDR2_FLAT, worksheet, "U", 101, 3, 1);

            if (!string.IsNullOrEmpty(row.HOLID_DT_FN))
            {
                // DateTime.Parse reads the text with the current culture and throws
                // FormatException if it cannot parse it. The date is then written as separate day,
                // month and four-digit year groups instead of through WriteDate.
                var hd = DateTime.Parse(row.HOLID_DT_FN);
                WriteInSquares(hd.ToString("dd"), worksheet, "BM", 105, 2, 1);
                WriteInSquares(hd.ToString("MM"), worksheet, "CD", 105, 2, 1);
                WriteInSquares(hd.ToString("yyyy"), worksheet, "CV", 105, 4, 1);
            }

            // The notice type picks which date-and-number pair on the form gets HOLID_DT and
            // HOLID_NO. ОтменаОбязательства has no branch here, so no pair is written for it.
            if (row.HOLID_TYPE == ROWSETROWHOLID_TYPE.Финансирование)
            {
                WriteDate(worksheet, row.HOLID_DT, "BU", 107);
                if (!string.IsNullOrEmpty(row.HOLID_NO)) { WriteInSquares(row.HOLID_NO, worksheet, "BU", 109, 11, 1); }
            }
            else if (row.HOLID_TYPE == ROWSETROWHOLID_TYPE.Обязательство)
            {
                WriteDate(worksheet, row.HOLID_DT, "BU", 111);
                if (!string.IsNullOrEmpty(row.HOLID_NO)) { WriteInSquares(row.HOLID_NO, worksheet, "BU", 113, 11, 1); }
            }
            else if (row.HOLID_TYPE == ROWSETROWHOLID_TYPE.ОтменаФинансирования)
            {
                WriteDate(worksheet, row.HOLID_DT, "BU", 115);
                if (!string.IsNullOrEmpty(row.HOLID_NO)) { WriteInSquares(row.HOLID_NO, worksheet, "BU", 117, 11, 1); }
            }
            else if (row.HOLID_TYPE == ROWSETROWHOLID_TYPE.Другое)
            {
                WriteDate(worksheet, row.HOLID_DT, "BU", 119);
                if (!string.IsNullOrEmpty(row.HOLID_NO)) { WriteInSquares(row.HOLID_NO, worksheet, "BU", 121, 11, 1); }
            }
        }


        void FillSheet4(ROWSETROW row, string phone, string email, ExcelWorksheet worksheet)
        {
            if (!string.IsNullOrEmpty(phone))
            {
                // Separators are removed, and then a leading 8 or 7 is turned into "+7". For
                // example, "8 (912) 345-67-89" becomes "89123456789" and then "+79123456789".
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "").Replace(" ", "");

                if (phone.StartsWith("8"))
                {
                    phone = "+7" + phone.Substring(1);
                }

                else 
                    if (phone.StartsWith("7"))
                    {
                        phone = "+" + phone;
                    }

                // Groups are taken from the end of the string, so any prefix length works. For
                // "+79123456789" (length 12), the groups are "89" at DD, "67" at CO, "345" at BU,
                // "912" at BA and "7" at M. Each guard skips a group the string is too short to
                // contain.
                if (phone.Length > 1)
                {
                    WriteInSquares(phone.Substring(phone.Length - 2), worksheet, "DD", 135, 2, 1);
                }

                if (phone.Length > 3)
                {
                    WriteInSquares(phone.Substring(phone.Length - 4, 2), worksheet, "CO", 135, 2, 1);
                }

                if (phone.Length > 6)
                {
                    WriteInSquares(phone.Substring(phone.Length - 7, 3), worksheet, "BU", 135, 3, 1);
                }

                if (phone.Length > 9)
                {
                    WriteInSquares(phone.Substring(phone.Length - 10, 3), worksheet, "BA", 135, 3, 1);
                }

                if (phone.Length > 10)
                {
                    WriteInSquares(phone.Substring(phone.Length - 11, 1), worksheet, "M", 135, 7, 1);
                }

            }

            if (!string.IsNullOrEmpty(email))
            {
                // The email is written whole. Fitting it into the squares is left to
                // WriteInSquares.
                WriteInSquares(email, worksheet, "BA", 137, 15, 1);
            }

           
        }

        /// <summary>
        /// The records to print are exactly the rowset's ROW entries, unfiltered and in their
        /// stored order.
        /// </summary>
        protected override IEnumerable<ROWSETROW> GetRows(ROWSET xml)
        {
            return xml.ROW;
        }
    }
}
