/*
 * Writes one ROWSETROW of a registry ROWSET onto a fixed-layout Excel worksheet through EPPlus,
 * along with an organisation code taken from a parameter catalog and a phone number held on the
 * whole ROWSET. FillXls is the entry point and calls the FillSheet methods in turn. Each of them
 * writes to its own band of worksheet rows, and they share only the row and the worksheet. Values
 * are placed by column letter and row number through inherited helpers. Long identifiers such as
 * account, document, SNILS and phone numbers are cut into fixed-length pieces, and each piece goes
 * to its own anchor cell. In the enum chains, the value picks the one cell that gets a check mark,
 * and a value with no match leaves every box of that chain unticked.
 */
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_7;
using OfficeOpenXml;
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.FormParams;
using System;
using System.Linq;

namespace LANBEREL.Pribevio.LogicLayer.StatementPrint
{
    /// <summary>
    /// Gives the generic registry printer two things for the ROWSET/ROWSETROW pair: how to list the
    /// rows and how to lay out a single row. The class holds no state of its own.
    /// </summary>
    class Registry_5_177_StatementPrinter : RegistryStatementPrinter<ROWSET, ROWSETROW>
    {

        #region {ROWSET}
        /// <summary>
        /// The contact phone on row 134 comes from the row itself, while the phone on row 302 comes
        /// from the enclosing ROWSET, so every row printed from one set shows the same second
        /// phone.
        /// </summary>
        protected override void FillXls(ROWSETROW row, ROWSET allRows, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            FillSheet1(row, paramsCatalog, worksheet);
            FillSheet2(row, worksheet);
            FillSheet3(row, worksheet);
            FillSheet5(row, worksheet);
            FillSheet6(row, worksheet);
            FillSheet7(row, allRows.phone, worksheet);
        }
        #endregion

        protected override System.Collections.Generic.IEnumerable<ROWSETROW> GetRows(ROWSET xml)
        {
            return xml.ROW;
        }

        /// <summary>
        /// Covers worksheet rows 8 to 39: the organisation code, the name, the information type, a
        /// fixed tick and the payment type.
        /// </summary>
        private void FillSheet1(ROWSETROW row, IParamsCatalog<object> paramsCatalog, ExcelWorksheet worksheet)
        {
            // When the parameter is not a string, the as-cast yields null and the organisation
            // code boxes stay empty.
            string orgCode = paramsCatalog.GetParameter(FormParams.Pribevio.OrgCodes) as string;
            if (!string.IsNullOrEmpty(orgCode))
                WriteInSquares(orgCode, worksheet, "S", 8, 21, 5);

            WriteInSquares(row.SURNAME, worksheet, "S", 15, 21, 1);

            WriteInSquares(row.NAME, worksheet, "S", 16, 21, 1);

            WriteInSquares(row.PATRONIMIC, worksheet, "S", 17, 21, 1);

            // Item0 ticks E24 and Item1 ticks BP24. Any other TYPE_INFO ticks neither box.
            if (row.TYPE_INFO == ROWSETROWTYPE_INFO.Item0)
                WriteCheck(worksheet, "E", 24);
            else if (row.TYPE_INFO == ROWSETROWTYPE_INFO.Item1)
                WriteCheck(worksheet, "BP", 24);

            // J30 is ticked for every row, whatever the data holds.
            WriteCheck(worksheet, "J", 30);

            // Item1 and Item2 both map to row 37, Item0 maps to row 38 and Item3 to row 39. Any
            // other PAYMENT_TYPE ticks none of them.
            if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item1 || row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item2)
                WriteCheck(worksheet, "J", 37);
            else if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item0)
                WriteCheck(worksheet, "J", 38);
            else if (row.PAYMENT_TYPE == ROWSETROWPAYMENT_TYPE.Item3)
                WriteCheck(worksheet, "J", 39);
        }

        private void FillSheet2(ROWSETROW row, ExcelWorksheet worksheet)
        {
            #region ACCOUNT
            WriteInSquares(row.ACCOUNT_NAME, worksheet, "A", 46, 24, 3);

            // The account is cut into groups of five at A, AE, BI and CM on row 50. For a
            // 12-character value the groups are characters 0–4, 5–9 and 10–11, and the CM group is
            // skipped. Characters past index 19 are never written.
            if (!String.IsNullOrEmpty(row.ACCOUNT))
            {
                WriteInSquares(
                    row.ACCOUNT.Substring(0,
                            row.ACCOUNT.Length >= 5 ? 5 : row.ACCOUNT.Length),
                    worksheet, "A", 50, 5, 1);

                if (row.ACCOUNT.Length > 5)
                    WriteInSquares(
                    row.ACCOUNT.Substring(5,
                            row.ACCOUNT.Length >= 10 ? 5 : row.ACCOUNT.Length - 5)
                    , worksheet, "AE", 50, 5, 1);

                if (row.ACCOUNT.Length > 10)
                    WriteInSquares(
                    row.ACCOUNT.Substring(10,
                            row.ACCOUNT.Length >= 15 ? 5 : row.ACCOUNT.Length - 10)
                    , worksheet, "BI", 50, 5, 1);

                if (row.ACCOUNT.Length > 15)
                    WriteInSquares(
                    row.ACCOUNT.Substring(15,
                            row.ACCOUNT.Length >= 20 ? 5 : row.ACCOUNT.Length - 15)
                    , worksheet, "CM", 50, 5, 1);
            }
            #endregion

            WriteInSquares(row.ACCOUNT_BIC, worksheet, "A", 52, 9, 1);

            WriteInSquares(row.PAYCARD_NUM, worksheet, "A", 54, 19, 1);

            #region FIO
            WriteInSquares(row.SURNAME, worksheet, "A", 60, 24, 1);

            WriteInSquares(row.NAME, worksheet, "A", 62, 24, 1);

            WriteInSquares(row.PATRONIMIC, worksheet, "A", 64, 24, 1);
            #endregion


            // An empty or null birthday leaves the date cells untouched instead of passing an
            // empty string to WriteDate.
            if (!string.IsNullOrEmpty(row.BIRTHDAY))
                WriteDate(worksheet, row.BIRTHDAY, "A", 66);

            #region {ID_PASSPORT_RUS}
            // Spaces are removed first, then the first four characters go to AG68 and the rest to
            // BN68. For example, "45 07 123456" becomes "4507" and "123456". The remainder has no
            // length cap.
            if (row.ID_TYPE == IdType.Item12)
            {
                WriteCheck(worksheet, "O", 68);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var p = row.ID_NO.Replace(" ", "");

                    WriteInSquares(
                        p.Substring(0
                                , p.Length >= 4 ? 4 : p.Length)
                        , worksheet, "AG", 68, 4, 1);

                    if (p.Length > 4)
                        WriteInSquares(
                        p.Substring(4)
                        , worksheet, "BN", 68, 6, 1);
                }

                if (!string.IsNullOrEmpty(row.ID_DT))
                    WriteDate(worksheet, row.ID_DT, "A", 70);

                WriteInSquares(row.ID_DEPT, worksheet, "A", 72, 24, 3);
            }
            #endregion

            #region {ID_FOREIGN_PASSPORT}
            // Unlike the other document types, the foreign passport number is written whole, with
            // its spaces kept.
            if (row.ID_TYPE == IdType.Item9)
            {
                WriteCheck(worksheet, "BB", 76);

                WriteInSquares(
                    row.ID_NO
                    , worksheet, "BX", 76, 8, 1);
            }
            #endregion

            #region {ID_VIDOMST} Удостоверение получателя пенсии
            // After spaces are stripped, the first two characters go to AQ80 and the remainder to
            // BN80.
            if (row.ID_TYPE == IdType.Item23)
            {
                WriteCheck(worksheet, "Z", 80);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var p = row.ID_NO.Replace(" ", "");

                    WriteInSquares(
                        p.Substring(0
                                , p.Length >= 2 ? 2 : p.Length)
                        , worksheet, "AQ", 80, 2, 1);

                    if (p.Length > 2)
                        WriteInSquares(
                        p.Substring(2)
                        , worksheet, "BN", 80, 8, 1);
                }
            }
            #endregion
        }

        private void FillSheet3(ROWSETROW row, ExcelWorksheet worksheet)
        {
            #region {ID_VID_ZHIT}
            // Uses the same two-plus-remainder split as the pension certificate. Here the issue
            // date on row 92 is written only when ID_NO is non-empty, whereas the passport date on
            // row 70 does not depend on the number.
            if (row.ID_TYPE == IdType.Item7)
            {
                WriteCheck(worksheet, "AG", 90);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var p = row.ID_NO.Replace(" ", "");

                    WriteInSquares(
                                    p.Substring(0
                                    , p.Length >= 2 ? 2 : p.Length)
                          , worksheet, "AY", 90, 2, 1);

                    if (p.Length > 2)
                        WriteInSquares(
                        p.Substring(2)
                        , worksheet, "BV", 90, 8, 1);

                    if (!string.IsNullOrEmpty(row.ID_DT))
                        WriteDate(worksheet, row.ID_DT, "AY", 92);
                }
            }
            #endregion

            #region {ID_WORKER}
            // Uses the same layout as the residence-document block above, one row pair lower (94
            // and 96), and keeps the same rule that the date depends on ID_NO.
            if (row.ID_TYPE == IdType.Item10)
            {
                WriteCheck(worksheet, "AI", 94);

                if (!string.IsNullOrEmpty(row.ID_NO))
                {
                    var p = row.ID_NO.Replace(" ", "");

                    WriteInSquares(
                    p.Substring(0
                            , p.Length >= 2 ? 2 : p.Length)
                    , worksheet, "AY", 94, 2, 1);

                    if (p.Length > 2)
                        WriteInSquares(
                        p.Substring(2)
                        , worksheet, "BV", 94, 8, 1);

                    if (!string.IsNullOrEmpty(row.ID_DT))
                        WriteDate(worksheet, row.ID_DT, "AY", 96);
                }
            }
            #endregion

            // The ADDR2 fields fill rows 100–112 and the ADDR fields fill rows 116–128, both with
            // the same column layout.
            WriteInSquares(row.POST_INDEX2, worksheet, "A", 100, 6, 1);

            WriteInSquares(row.ADDR2_A1, worksheet, "A", 102, 24, 1);

            WriteInSquares(row.ADDR2_A2, worksheet, "A", 104, 24, 1);

            // If A3 is null or empty, A4 is printed on that line instead, so only one of the two
            // ever appears.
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
        
        private void FillSheet5(ROWSETROW row, ExcelWorksheet worksheet)
        {
            #region {CONTACT_PHONE}
            var phone = row.PERSON_PHONE;
            if (!string.IsNullOrEmpty(phone))
            {
                // Dashes and parentheses are removed, then one country prefix is dropped. For
                // example, "8(912)345-67-89" becomes "89123456789" and then "9123456789". Spaces
                // and any other characters stay in place.
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");

                if (phone.StartsWith("8"))
                    phone = phone.Substring(1);
                else if (phone.StartsWith("+7"))
                    phone = phone.Substring(2);
                else if (phone.StartsWith("7"))
                    phone = phone.Substring(1);


                // The last seven characters split as 3-2-2 and everything before them is the area
                // code. "9123456789" gives "912", "345", "67" and "89". A number of seven
                // characters or fewer is not printed at all.
                if (phone.Length > 7)
                {
                    WriteInSquares(phone.Substring(0, phone.Length - 7), worksheet, "F", 134, 5, 1);

                    WriteInSquares(phone.Substring(phone.Length - 7, 3), worksheet, "AJ", 134, 3, 1);

                    WriteInSquares(phone.Substring(phone.Length - 4, 2), worksheet, "BD", 134, 2, 1);

                    WriteInSquares(phone.Substring(phone.Length - 2), worksheet, "BS", 134, 2, 1);
                }
            }
            #endregion

            WriteDate(worksheet, row.CERT_DT, "BO", 198);

            if (!string.IsNullOrEmpty(row.CERT_NO))
            {
                // Assumes CERT_NO has a separator at index 4: the first four characters go to the
                // series box and everything after index 5 to the number box. A value shorter than
                // five characters writes only its leading part to the series box, and one of exactly five writes no number.
                WriteCertNo(row.CERT_NO, 4, worksheet, 201);
            }

            // The ward reference date and number are printed only when WARD_FLAG is Item0.
            if (row.WARD_FLAG == ROWSETROWWARD_FLAG.Item0)
            {
                #region {WARD}
                WriteDate(worksheet, row.WARD_REF_DT, "BO", 203);

                WriteInSquares(row.WARD_REF_NO, worksheet, "BO", 205, 11, 1);
                #endregion
            }

            // For REF_TYPE Item4 through Item8, CERT_DT and CERT_NO are printed a second time on
            // rows 208 and 210. Here the number is written whole, without the series split used on
            // row 201.
            if (row.REF_TYPE == ROWSETROWREF_TYPE.Item4 || row.REF_TYPE == ROWSETROWREF_TYPE.Item5 || row.REF_TYPE == ROWSETROWREF_TYPE.Item6 || row.REF_TYPE == ROWSETROWREF_TYPE.Item7 || row.REF_TYPE == ROWSETROWREF_TYPE.Item8)
            {
                #region {CERTIFICATE}
                WriteDate(worksheet, row.CERT_DT, "BO", 208);

                WriteInSquares(row.CERT_NO, worksheet, "BO", 210, 11, 1);
                #endregion
            }
            
            // Both flags are compared with the string "1", so null or any other text leaves the
            // box unticked.
            if (row.OTHER_CHILD_FLAG_BR == "1")
                WriteCheck(worksheet, "BY", 213);

            if (row.OTHER_CHILD_FLAG_DT == "1")
                WriteCheck(worksheet, "BY", 214);

            // The father block depends only on the number being present. Without a number, neither
            // the tick nor the date is written, even if a date exists. The mother block below
            // follows the same rule.
            if (!string.IsNullOrEmpty(row.REF_NPAY_FATHER_NO))
            {
                #region {REF_NPAY_FATHER}
                WriteCheck(worksheet, "C", 217);

                WriteDate(worksheet, row.REF_NPAY_FATHER_DT, "AP", 217);

                WriteInSquares(row.REF_NPAY_FATHER_NO, worksheet, "CT", 217, 6, 1);
                #endregion
            }

            if (!string.IsNullOrEmpty(row.REF_NPAY_MOTHER_NO))
            {
                #region {REF_NPAY_MOTHER}
                WriteCheck(worksheet, "C", 218);

                WriteDate(worksheet, row.REF_NPAY_MOTHER_DT, "AP", 218);

                WriteInSquares(row.REF_NPAY_MOTHER_NO, worksheet, "CT", 218, 6, 1);
                #endregion
            }

            // The workplace reference date and number have no presence check and are passed on as
            // they are.
            WriteDate(worksheet, row.REF_NPAY_WORK_DT, "AP", 221);

            WriteInSquares(row.REF_NPAY_WORK_NO, worksheet, "CT", 221, 6, 1);


            #region {LIVE_COND}
            // LIVE_COND_FLAG ticks column C and LIVE_COND ticks column AS on the same rows. Note
            // that LIVE_COND Item2 maps to row 224 and Item1 to row 225.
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
            #endregion

            

            // The print date is the local current time, turned into text with the current
            // culture's format before it is handed to WriteDate.
            WriteDate(worksheet, DateTime.Now.ToString(), "BA", 230);

            WriteInSquares(row.EMPLOYER, worksheet, "A", 233, 24, 3);
        }

        private void FillSheet6(ROWSETROW row, ExcelWorksheet worksheet)
        {
            #region {EMPL}
            // Item1 ticks row 242 and Item0 ticks row 243. Any other value ticks neither.
            if (row.EMPL_FLAG == ROWSETROWEMPL_FLAG.Item1)
                WriteCheck(worksheet, "H", 242);
            else if (row.EMPL_FLAG == ROWSETROWEMPL_FLAG.Item0)
                WriteCheck(worksheet, "H", 243);
            #endregion

            // Slicing is by position, with no separators removed, so the value is expected as bare
            // digits. "12345678901" becomes "123", "456", "789" and "01".
            if (!string.IsNullOrEmpty(row.SNILS))
            {
                WriteInSquares(row.SNILS.Substring(0, row.SNILS.Length >= 3 ? 3 : row.SNILS.Length), worksheet, "C", 245, 3, 1);

                if (row.SNILS.Length > 3)
                    WriteInSquares(
                                    row.SNILS.Substring(3, row.SNILS.Length >= 6 ? 3 : row.SNILS.Length - 3)
                                    , worksheet, "W", 245, 3, 1);

                if (row.SNILS.Length > 6)
                    WriteInSquares(
                                    row.SNILS.Substring(6, row.SNILS.Length >= 9 ? 3 : row.SNILS.Length - 6)
                                    , worksheet, "AQ", 245, 3, 1);

                if (row.SNILS.Length > 9)
                    WriteInSquares(
                    row.SNILS.Substring(9)
                    , worksheet, "BK", 245, 3, 1);
            }

            WriteInSquares(row.INN_PERSON, worksheet, "C", 247, 12, 1);

            // The four year boxes get the old and new years only under Item0. Otherwise each box
            // gets a string of four spaces.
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
                WriteCheck(worksheet, "AZ", 253);

            if (!string.IsNullOrEmpty(row.KF_SHORT_DAY))
            {
                // Either ',' or '.' is accepted as the separator. "0,875" puts "0" at CE253 and
                // "875" at CO253. "1" writes only the integer part, and a value with more than one
                // separator writes only its first part.
                var parts = row.KF_SHORT_DAY.Split(',', '.');

                WriteInSquares(parts.First(), worksheet, "CE", 253, 1, 1);

                if (parts.Length == 2)
                    WriteInSquares(parts.Last(), worksheet, "CO", 253, 3, 1);
            }

            #region
            WriteSum(worksheet, row.BASE_AVG_SAL, "BH", 255);

            // A four-character year is cut to its last two digits, so "2019" becomes "19". Any
            // other length, or null, is stored in the cell unchanged. These cells are filled
            // whatever YEAR_CHANGE_FLAG holds.
            worksheet.Cells[257, GetColumnNumber("AU")].Value =
                (row.YEAR1 != null && row.YEAR1.Length == 4)
                    ? row.YEAR1.Substring(2)
                    : row.YEAR1;

            WriteSum(worksheet, row.BASE_SUM1, "BH", 257);

            worksheet.Cells[258, GetColumnNumber("AU")].Value =
                (row.YEAR2 != null && row.YEAR2.Length == 4)
                    ? row.YEAR2.Substring(2)
                    : row.YEAR2;

            WriteSum(worksheet, row.BASE_SUM2, "BH", 258);

            WriteInSquares(row.BASE_CALC_DAYS, worksheet, "AU", 261, 3, 1);
            #endregion

            #region {ORDER}
            WriteDate(worksheet, row.HOLID_ORD_DT, "BH", 264);

            WriteInSquares(row.HOLID_ORD_NO, worksheet, "BH", 266, 10, 1);

            WriteDate(worksheet, row.HOLID_DT_ST, "BH", 271);

            WriteDate(worksheet, row.HOLID_DT_FN, "BH", 272);
            #endregion
        }

        /// <summary>
        /// Normalises the phone like the contact phone on row 134, except that a bare leading "7"
        /// is kept here and only "8" or "+7" is dropped.
        /// </summary>
        private void FillSheet7(ROWSETROW row, string phone, ExcelWorksheet worksheet)
        {
            if (!string.IsNullOrEmpty(phone))
            {
                phone = phone.Replace("-", "").Replace("(", "").Replace(")", "");

                if (phone.StartsWith("8"))
                    phone = phone.Substring(1);
                else if (phone.StartsWith("+7"))
                    phone = phone.Substring(2);

                // Uses the same 3-2-2 split as row 134, written to AX, CB, CV and DK on row 302. A
                // number of seven characters or fewer is skipped.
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
