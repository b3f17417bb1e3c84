/*
 * Fills the worksheets of an Excel template from an F4ReportType report object, working on behalf
 * of the ExcelPrinter base class. FillPdfFromXml passes a PdfDocument and a callback to the base
 * FillExcelFromXml, and the callback routes the report to one fill method per worksheet, in order.
 * Header and summary sheets write values to fixed cells, either straight into a cell or character
 * by character through WriteInSquares. The two table sheets grow by inserting copies of a template
 * row, one per extra item, so their footer date moves down by the same count. The only state kept
 * across calls is the injected region repository, used to turn a region code into a name.
 */
using System;
using System.Linq;
using OfficeOpenXml;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_094;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using PdfSharp.Pdf;

namespace LANBEREL.Pribevio.LogicLayer.Pribevio4Print
{
    /// <summary>
    /// Printer bound to the F4ReportType model; the base class is closed over that type, so the
    /// fill methods receive the parsed report object directly.
    /// </summary>
    internal class Pribevio4_094_Printer: ExcelPrinter<F4ReportType>
    {
        /// <summary>
        /// Used only by FillSheet1 to replace the region code with a readable region name.
        /// </summary>
        private readonly ICountryRegionsRepository _countryRegionsRepository;

        public Pribevio4_094_Printer(ICountryRegionsRepository countryRegionsRepository)
        {
            _countryRegionsRepository = countryRegionsRepository;
        }

        /// <summary>
        /// Manifest resource name of the embedded workbook whose fixed cell layout every coordinate
        /// in this class assumes; moving cells in the template requires changing the row and column
        /// literals below.
        /// </summary>
        protected override string TemplateResource => "LANBEREL.Pribevio.LogicLayer.Services.PrintPribevioService.Pribevio4.4-ФСС_094.xlsx";
        /// <summary>
        /// Delegates to the base FillExcelFromXml and supplies FillXls as the step that writes into
        /// the workbook; paramsCatalog is not used here.
        /// </summary>
        protected override void FillPdfFromXml(PdfDocument pdfDocument, F4ReportType xmlObjectRepresentation, IParamsCatalog<object> paramsCatalog)
        {
            FillExcelFromXml(pdfDocument, workbook => FillXls(xmlObjectRepresentation, workbook));
        }

        /// <summary>
        /// Each sheet position gets its own fill method because each sheet has a different layout;
        /// a template with fewer sheets would fail at the first missing index.
        /// </summary>
        private void FillXls(F4ReportType xmlObjectRepresentation, ExcelWorkbook workbook)
        {
            FillSheet1(xmlObjectRepresentation, workbook.Worksheets[1]);
            FillSheet2(xmlObjectRepresentation, workbook.Worksheets[2]);
            FillSheet3(xmlObjectRepresentation, workbook.Worksheets[3]);
            FillSheet4(xmlObjectRepresentation, workbook.Worksheets[4]);
            FillSheet5(xmlObjectRepresentation, workbook.Worksheets[5]);
            FillSheet6(xmlObjectRepresentation, workbook.Worksheets[6]);
        }
        
        /// <summary>
        /// Overrides the base-class value with three for this template.
        /// </summary>
        protected override int COLUMNS_IN_SQUARE => 3;

        private void FillSheet1(F4ReportType xml, ExcelWorksheet worksheet)
        {
            // Each WriteInSquares call gives the value, the starting column letter, the row and
            // the number of boxes that the field occupies on the form.
            WriteInSquares(xml.TITLE.REG_NUM, worksheet, "AC", StartRow: 6, SquareWidth: 10);
            WriteInSquares(xml.TITLE.KPS_NUM, worksheet, "AC", StartRow: 8, SquareWidth: 5);
            WriteInSquares(xml.TITLE.NumCorr, worksheet, "Z", 15, SquareWidth: 3);
            // The enum is printed by its XML enum name rather than its C# member name, so the form
            // shows the same code as the source document.
            WriteInSquares(xml.TITLE.QUART_NUM.ToXmlEnumName(), worksheet, "BR", 15, SquareWidth: 2);
            WriteInSquares(xml.TITLE.YEAR_NUM, worksheet, "DB", 15, SquareWidth: 4);
            // A mark is written only for Item1; for any other value the box stays as the template
            // left it.
            if (xml.TITLE.LIKV == TitleTypeLIKV.Item1) WriteCheck(worksheet, "DJ", 17);
            worksheet.Cells[19, 1].Value = xml.TITLE.NAME;
            WriteInSquares(xml.TITLE.INN, worksheet, "V", StartRow: 22, SquareWidth: 12);
            if (!string.IsNullOrEmpty(xml.TITLE.OKVED))
            {
                // The code is split on dots and each part goes into its own two-box group, e.g.
                // "12.34.56" gives "12" at CO, "34" at CX and "56" at DG; a code with no dot fills
                // only CO, and parts after the third are dropped.
                var split = xml.TITLE.OKVED.Split('.');
                WriteInSquares(split[0], worksheet, "CO", StartRow: 22, SquareWidth: 2);
                if (split.Length > 1) WriteInSquares(split[1], worksheet, "CX", StartRow: 22, SquareWidth: 2);
                if (split.Length > 2) WriteInSquares(split[2], worksheet, "DG", StartRow: 22, SquareWidth: 2);
            }
            WriteInSquares(xml.TITLE.KPP, worksheet, "V", StartRow: 24, SquareWidth: 9);
            WriteInSquares(xml.TITLE.OGRN, worksheet, "V", StartRow: 26, SquareWidth: 15);
            WriteInSquares(xml.TITLE.PHONE, worksheet, "V", StartRow: 28, SquareWidth: 15);
            if (xml.TITLE.BO_IFSpecified) WriteInSquares(xml.TITLE.BO_IF.ToXmlEnumName(), worksheet, "DG", StartRow: 24, SquareWidth: 1);
            worksheet.Cells[30, GetColumnNumber("P")].Value = xml.TITLE.POSTCODE;
            // The region code is looked up only when present, so an empty code leaves the cell
            // blank instead of calling the repository.
            if (!string.IsNullOrEmpty(xml.TITLE.REGION)) worksheet.Cells[32, GetColumnNumber("P")].Value = _countryRegionsRepository.GetRegionName(xml.TITLE.REGION);
            worksheet.Cells[34, GetColumnNumber("P")].Value = xml.TITLE.SUBJECT;
            worksheet.Cells[36, GetColumnNumber("P")].Value = xml.TITLE.CITY;
            worksheet.Cells[38, GetColumnNumber("P")].Value = xml.TITLE.STREET;
            worksheet.Cells[40, GetColumnNumber("P")].Value = xml.TITLE.HOUSE;
            worksheet.Cells[40, GetColumnNumber("BE")].Value = xml.TITLE.BUILDING;
            worksheet.Cells[40, GetColumnNumber("CS")].Value = xml.TITLE.FLAT;
            WriteInSquares(xml.TITLE.T1R1C1, worksheet, "AK", StartRow: 42, SquareWidth: 6);
            WriteInSquares(xml.TITLE.T1R4C2, worksheet, "AK", StartRow: 44, SquareWidth: 6);
            WriteInSquares(xml.TITLE.T1R6C2, worksheet, "AK", StartRow: 46, SquareWidth: 6);
            WriteInSquares(xml.TITLE.T1R1C2, worksheet, "CV", StartRow: 42, SquareWidth: 6);
            // Written without a Specified check, unlike BO_IF above, so this field always receives
            // its enum name.
            WriteInSquares(xml.TITLE.Upoln.ToXmlEnumName(), worksheet, "O", StartRow: 53, SquareWidth: 1);
            worksheet.Cells[56, 1].Value = xml.TITLE.CEO;
            // The date boxes are filled only when the Specified flag is set, leaving them empty
            // otherwise.
            if (xml.TITLE.CRE_DATESpecified)
            {
                // The "00" format pads day and month to two digits, so day 5 is written as "05"
                // into the two boxes starting at AB.
                WriteInSquares(xml.TITLE.CRE_DATE.Day.ToString("00"), worksheet, "AB", StartRow: 60, SquareWidth: 2);
                WriteInSquares(xml.TITLE.CRE_DATE.Month.ToString("00"), worksheet, "AK", StartRow: 60, SquareWidth: 2);
                WriteInSquares(xml.TITLE.CRE_DATE.Year.ToString(), worksheet, "AT", StartRow: 60, SquareWidth: 4);
            }
            worksheet.Cells[63, 1].Value = xml.TITLE.UpolnDoc;
        }

        private void FillSheet2(F4ReportType xml, ExcelWorksheet worksheet)
        {
            // Without an F4INFO section the table cells stay as in the template, but the footer
            // date below is still written.
            if (xml.F4INFO != null)
            {
                worksheet.Cells[15, GetColumnNumber("BC")].Value = xml.F4INFO.NC;
                worksheet.Cells[16, GetColumnNumber("BC")].Value = xml.F4INFO.T1R3C2;
                worksheet.Cells[15, GetColumnNumber("BQ")].Value = xml.F4INFO.NC1;
                worksheet.Cells[16, GetColumnNumber("BQ")].Value = xml.F4INFO.C1;
                worksheet.Cells[15, GetColumnNumber("CE")].Value = xml.F4INFO.NC2;
                worksheet.Cells[16, GetColumnNumber("CE")].Value = xml.F4INFO.C2;
                worksheet.Cells[15, GetColumnNumber("CS")].Value = xml.F4INFO.NC3;
                worksheet.Cells[16, GetColumnNumber("CS")].Value = xml.F4INFO.C3;

                worksheet.Cells[17, GetColumnNumber("BC")].Value = xml.F4INFO.T1R5C2;
                worksheet.Cells[17, GetColumnNumber("BQ")].Value = xml.F4INFO.I1;
                worksheet.Cells[17, GetColumnNumber("CE")].Value = xml.F4INFO.I2;
                worksheet.Cells[17, GetColumnNumber("CS")].Value = xml.F4INFO.I3;

                worksheet.Cells[18, GetColumnNumber("BC")].Value = xml.F4INFO.RATE_MIS;
                worksheet.Cells[19, GetColumnNumber("BC")].Value = xml.F4INFO.RATE_DEC;
                worksheet.Cells[20, GetColumnNumber("BC")].Value = xml.F4INFO.RATE_INC;

                worksheet.Cells[22, GetColumnNumber("BC")].Value = xml.F4INFO.T1R9C3;
                worksheet.Cells[22, GetColumnNumber("BQ")].Value = xml.F4INFO.T1R9C4;
                worksheet.Cells[22, GetColumnNumber("CE")].Value = xml.F4INFO.T1R9C5;
                worksheet.Cells[22, GetColumnNumber("CS")].Value = xml.F4INFO.T1R9C6;
            }

            // Every sheet carries the creation date in day.month.year form with two-digit day and
            // month; here it sits at a fixed footer cell.
            worksheet.Cells[36, GetColumnNumber("BS")].Value = xml.TITLE.CRE_DATE.ToString("dd.MM.yyyy");
        }

        private void FillSheet3(F4ReportType xml, ExcelWorksheet worksheet)
        {
            if (xml.F4CALC != null && xml.F4CALC.Any())
            {
                // These three rate values are taken from the first calculation item only and go
                // into the header row above the table.
                worksheet.Cells[16, GetColumnNumber("AQ")].Value = xml.F4CALC.First().RATE_DEC_P;
                worksheet.Cells[16, GetColumnNumber("AX")].Value = xml.F4CALC.First().RATE_INC_P;
                worksheet.Cells[16, GetColumnNumber("BE")].Value = xml.F4CALC.First().MIS_ALL_P;
                // Row 17 is the template row; it must stay untouched until all copies have been
                // made, because the fill loop writes into it last.
                const int firstRow = 17;
                // For n items this inserts n - 1 rows after the template row, e.g. three items
                // insert rows 18 and 19, and nothing is inserted for one item.
                for (var i = 1; i < xml.F4CALC.Length; i++)
                {
                    // The inserted row takes its style from the template row, which keeps borders
                    // and formats on each added line.
                    worksheet.InsertRow(firstRow + i, 1, firstRow);
                    // Copies the whole template row from column A to FK, so merged areas and cell
                    // content match the original row.
                    worksheet.Cells[firstRow, 1, firstRow, GetColumnNumber("FK")].Copy(worksheet.Cells[firstRow + i, 1, firstRow + i, GetColumnNumber("FK")]);
                }
                //Filling data starting from First row
                for (var i = firstRow; i < firstRow + xml.F4CALC.Length; i++)
                {
                    // The sheet row minus firstRow gives the item index, so row 17 holds item 0.
                    var f4CalcType = xml.F4CALC[i - firstRow];
                    // Column A holds a one-based running number, e.g. 1 in row 17 and 2 in row 18.
                    worksheet.Cells[i, GetColumnNumber("A")].Value = i - firstRow + 1;
                    worksheet.Cells[i, GetColumnNumber("J")].Value = f4CalcType.VED_NAME;
                    worksheet.Cells[i, GetColumnNumber("S")].Value = f4CalcType.OKVED_P;
                    worksheet.Cells[i, GetColumnNumber("Y")].Value = f4CalcType.SUBDIV_NAME;
                    worksheet.Cells[i, GetColumnNumber("AH")].Value = f4CalcType.RATE_MIS_P;
                    worksheet.Cells[i, GetColumnNumber("BO")].Value = f4CalcType.FOT_P;
                    worksheet.Cells[i, GetColumnNumber("BT")].Value = f4CalcType.FOTINV_P;
                    worksheet.Cells[i, GetColumnNumber("CB")].Value = f4CalcType.FOT_PB;
                    worksheet.Cells[i, GetColumnNumber("CG")].Value = f4CalcType.FOTINV_PB;
                    worksheet.Cells[i, GetColumnNumber("CO")].Value = f4CalcType.C1;
                    worksheet.Cells[i, GetColumnNumber("CT")].Value = f4CalcType.I1;
                    worksheet.Cells[i, GetColumnNumber("DB")].Value = f4CalcType.C2;
                    worksheet.Cells[i, GetColumnNumber("DG")].Value = f4CalcType.I2;
                    worksheet.Cells[i, GetColumnNumber("DO")].Value = f4CalcType.C3;
                    worksheet.Cells[i, GetColumnNumber("DT")].Value = f4CalcType.I3;
                    worksheet.Cells[i, GetColumnNumber("EB")].Value = f4CalcType.ICT;
                    worksheet.Cells[i, GetColumnNumber("EI")].Value = f4CalcType.ICT_B;
                    worksheet.Cells[i, GetColumnNumber("EP")].Value = f4CalcType.ICT_M3;
                    worksheet.Cells[i, GetColumnNumber("EW")].Value = f4CalcType.IC1;
                    worksheet.Cells[i, GetColumnNumber("FB")].Value = f4CalcType.IC2;
                    worksheet.Cells[i, GetColumnNumber("FG")].Value = f4CalcType.IC3;

                    //EMP-925 Увеличим высоту строки
                    var maxLength = Math.Max(f4CalcType.VED_NAME.EmptyIfNull().Length, f4CalcType.SUBDIV_NAME.EmptyIfNull().Length);
                    // Integer division gives one extra height step per 20 characters of the longer
                    // name, e.g. 45 characters give 45 / 20 + 1 = 3 and a height of 3 * 5 + 4 =
                    // 19, while short names give 9.
                    var lineHeightMultiplier = maxLength / 20 + 1;
                    // ReSharper disable once PossibleLossOfFraction - Из-за целочисленного деления результат должен получиться кратный 5
                    worksheet.Row(i).Height = lineHeightMultiplier * 5 + 4;
                }
            }
            // The footer date starts at row 24 and moves down by the number of inserted rows, e.g.
            // three items put it on row 26; an absent or empty list keeps it at 24.
            worksheet.Cells[24 + (xml.F4CALC?.Any() == true ? xml.F4CALC.Length - 1 : 0), GetColumnNumber("CV")].Value = xml.TITLE.CRE_DATE.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Same row-growing scheme as FillSheet3, with the template row at 15 and no header row of
        /// rates above it.
        /// </summary>
        private void FillSheet4(F4ReportType xml, ExcelWorksheet worksheet)
        {
            if (xml.F4DOGOV != null && xml.F4DOGOV.Any())
            {
                const int firstRow = 15;
                // For n contracts, n - 1 copies of row 15 are inserted below it before any value
                // is written.
                for (var i = 1; i < xml.F4DOGOV.Length; i++)
                {
                    worksheet.InsertRow(firstRow + i, 1, firstRow);
                    worksheet.Cells[firstRow, 1, firstRow, GetColumnNumber("FK")]
                        .Copy(worksheet.Cells[firstRow + i, 1, firstRow + i, GetColumnNumber("FK")]);
                }

                // Fills rows 15 to 15 + n - 1 in list order, with the running number in column A
                // starting at 1.
                for (var i = firstRow; i < firstRow + xml.F4DOGOV.Length; i++)
                {
                    var f4DogovType = xml.F4DOGOV[i - firstRow];
                    worksheet.Cells[i, GetColumnNumber("A")].Value = i - firstRow + 1;
                    worksheet.Cells[i, GetColumnNumber("E")].Value = f4DogovType.REG_NUM_P;
                    worksheet.Cells[i, GetColumnNumber("P")].Value = f4DogovType.INN;
                    worksheet.Cells[i, GetColumnNumber("V")].Value = f4DogovType.KPP;
                    worksheet.Cells[i, GetColumnNumber("AB")].Value = f4DogovType.OKVED_P;
                    worksheet.Cells[i, GetColumnNumber("AI")].Value = f4DogovType.WRK_P;
                    worksheet.Cells[i, GetColumnNumber("AU")].Value = f4DogovType.WRKINV_P;
                    worksheet.Cells[i, GetColumnNumber("BD")].Value = f4DogovType.FOT_P;
                    worksheet.Cells[i, GetColumnNumber("BM")].Value = f4DogovType.FOTINV_P;
                    worksheet.Cells[i, GetColumnNumber("BV")].Value = f4DogovType.C1;
                    worksheet.Cells[i, GetColumnNumber("CB")].Value = f4DogovType.I1;
                    worksheet.Cells[i, GetColumnNumber("CM")].Value = f4DogovType.C2;
                    worksheet.Cells[i, GetColumnNumber("CS")].Value = f4DogovType.I2;
                    worksheet.Cells[i, GetColumnNumber("DD")].Value = f4DogovType.C3;
                    worksheet.Cells[i, GetColumnNumber("DJ")].Value = f4DogovType.I3;
                    worksheet.Cells[i, GetColumnNumber("DU")].Value = f4DogovType.RATE_MIS_P;
                    worksheet.Cells[i, GetColumnNumber("EF")].Value = f4DogovType.RATE_DEC_P;
                    worksheet.Cells[i, GetColumnNumber("EP")].Value = f4DogovType.RATE_INC_P;
                    worksheet.Cells[i, GetColumnNumber("EZ")].Value = f4DogovType.MIS_ALL_P;
                }
            }

            // The date starts at row 18 and shifts by n - 1, e.g. four contracts put it on row 21.
            worksheet.Cells[18 + (xml.F4DOGOV != null && xml.F4DOGOV.Any() ? xml.F4DOGOV.Length - 1 : 0), GetColumnNumber("CV")].Value = xml.TITLE.CRE_DATE.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Writes five single values into column BM; row 14 is skipped, so the template has a gap
        /// between the first and second value.
        /// </summary>
        private void FillSheet5(F4ReportType xml, ExcelWorksheet worksheet)
        {
            if (xml.F4INFO != null)
            {
                worksheet.Cells[13, GetColumnNumber("BM")].Value = xml.F4INFO.M1;
                worksheet.Cells[15, GetColumnNumber("BM")].Value = xml.F4INFO.M2;
                worksheet.Cells[16, GetColumnNumber("BM")].Value = xml.F4INFO.M3;
                worksheet.Cells[17, GetColumnNumber("BM")].Value = xml.F4INFO.M4;
                worksheet.Cells[18, GetColumnNumber("BM")].Value = xml.F4INFO.M5;
            }
            worksheet.Cells[51, GetColumnNumber("BS")].Value = xml.TITLE.CRE_DATE.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Fills one row of nine values and, in the next row, two values further to the right, all
        /// from F4INFO.
        /// </summary>
        private void FillSheet6(F4ReportType xml, ExcelWorksheet worksheet)
        {
            // As on the other summary sheets, a missing F4INFO skips only the data cells.
            if (xml.F4INFO != null)
            {
                worksheet.Cells[15, GetColumnNumber("AA")].Value = xml.F4INFO.ATT_C1;
                worksheet.Cells[15, GetColumnNumber("AN")].Value = xml.F4INFO.ATT_C2;
                worksheet.Cells[15, GetColumnNumber("AY")].Value = xml.F4INFO.ATT_CL1;
                worksheet.Cells[15, GetColumnNumber("BJ")].Value = xml.F4INFO.ATT_CL2;
                worksheet.Cells[15, GetColumnNumber("BU")].Value = xml.F4INFO.ATT_CL31;
                worksheet.Cells[15, GetColumnNumber("CF")].Value = xml.F4INFO.ATT_CL32;
                worksheet.Cells[15, GetColumnNumber("CQ")].Value = xml.F4INFO.ATT_CL33;
                worksheet.Cells[15, GetColumnNumber("DB")].Value = xml.F4INFO.ATT_CL34;
                worksheet.Cells[15, GetColumnNumber("DM")].Value = xml.F4INFO.ATT_CL4;
                worksheet.Cells[16, GetColumnNumber("DX")].Value = xml.F4INFO.MED_C1;
                worksheet.Cells[16, GetColumnNumber("EP")].Value = xml.F4INFO.MED_C2;
            }

            // This sheet has no inserted rows, so its footer date stays at a fixed cell.
            worksheet.Cells[22, GetColumnNumber("CV")].Value = xml.TITLE.CRE_DATE.ToString("dd.MM.yyyy");
        }
    }
}
