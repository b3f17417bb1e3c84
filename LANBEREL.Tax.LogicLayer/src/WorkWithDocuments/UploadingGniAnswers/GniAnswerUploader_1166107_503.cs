/*
 * Fills the second embedded template for answers deserialized into the Файл type of the
 * IU_VO_1_857_01_05_03_01 namespace; this uploader is chosen for UID 1166107 version 5.03. Row 1
 * gets a document date taken from the answers themselves, and row 2 gets today's date, both
 * appended to template text. Data rows start at row 7, one per ЗапОперРСБ record inside each
 * ВыпОперРСБ of each answer. Columns 1 to 7 repeat the office code, taxpayer and payment identity
 * of the enclosing ВыпОперРСБ. Columns 8 to 22 hold the record's own dates, codes, report document
 * details and sums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OfficeOpenXml;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.IU_VO_1_857_01_05_03_01;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.XmlRepresentation.Utility;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.UploadingGniAnswers
{
    internal class GniAnswerUploader_1166107_503
        : BaseGniAnswerUploader<Файл>
    {
        #region Methods

        protected override void FillWorksheet(IEnumerable<Файл> answers, DateTime? dateQuery, ExcelWorksheet worksheet)
        {
            ExcelRange dateQueryCell = worksheet.Cells[1, 1];
            // Takes ДатаДок from the first answer that has a non-empty one. If none does, the
            // null-conditional yields null and the concatenation appends nothing. For example, if
            // the first answer's ДатаДок is empty and the second's is set, the second answer's
            // value is used.
            dateQueryCell.Value += answers.FirstOrDefault(a => !string.IsNullOrEmpty(a.Документ.ДатаДок))?.Документ.ДатаДок;
            ExcelRange dateFormationCell = worksheet.Cells[2, 1];
            dateFormationCell.Value += DateTime.Now.ToString("dd.MM.yyyy");
            // Continues across answers and operations, so all records form one contiguous block of
            // rows.
            int rowIndex = 0;
            foreach (Файл answer in answers)
                foreach (ФайлДокументВыпОперРСБ operation in answer.Документ.ВыпОперРСБ)
                    foreach (ФайлДокументВыпОперРСБЗапОперРСБ запОперРСБ in operation.Items.Where(e=> e is ФайлДокументВыпОперРСБЗапОперРСБ).ToList())
                    {
                        rowIndex++;
                        // The row is 6 + rowIndex, so the first record lands on row 7 and the
                        // fifth on row 11.
                        int i = 6 + rowIndex;
                        ExcelRange noCell = worksheet.Cells[i, 1];
                        noCell.Value = answer.Документ.Подписант.КодНО;
                        SetCellStyle(noCell);
                        ExcelRange partNameCell = worksheet.Cells[i, 2];
                        SetCellStyle(partNameCell);
                        ExcelRange innCell = worksheet.Cells[i, 3];
                        SetCellStyle(innCell);
                        ExcelRange kppCell = worksheet.Cells[i, 4];
                        SetCellStyle(kppCell);
                        // СвЮЛ supplies name, ИНН and КПП. Anything else is cast to СвФЛ without a
                        // check, which leaves column 4 empty but bordered.
                        if (operation.СвНП.Item is СвЮЛ)
                        {
                            var svNP = (СвЮЛ)operation.СвНП.Item;
                            partNameCell.Value = svNP.НаимОрг;
                            innCell.Value = svNP.ИННЮЛ;
                            kppCell.Value = svNP.КПП;
                        }
                        else
                        {
                            var свФЛВ = (СвФЛ)operation.СвНП.Item;
                            partNameCell.Value = свФЛВ.ФИО;
                            innCell.Value = свФЛВ.ИННФЛ;
                        }

                        // Обработка типа налога, сбора, взноса или иного обязательного платежа
                        ExcelRange kbkCell = worksheet.Cells[i, 5];
                        // operation.Item is written as the object itself, whatever element the XML
                        // held there.
                        kbkCell.Value = operation.Item;
                        SetCellStyle(kbkCell);
                        ExcelRange kbkTextCell = worksheet.Cells[i, 6];
                        kbkTextCell.Value = operation.КБК;
                        SetCellStyle(kbkTextCell);
                        ExcelRange paymentName = worksheet.Cells[i, 7];
                        paymentName.Value = operation.НаимНалог;
                        SetCellStyle(paymentName);

                        // Обработка сумм обязательного платежа
                        ExcelRange датаЗап = worksheet.Cells[i, 8];
                        датаЗап.Value = запОперРСБ.ДатаЗап;
                        SetCellStyle(датаЗап);
                        ExcelRange срокУплат = worksheet.Cells[i, 9];
                        срокУплат.Value = запОперРСБ.СрокУплат;
                        SetCellStyle(срокУплат);
                        ExcelRange наимСбораЗажат = worksheet.Cells[i, 10];
                        наимСбораЗажат.Value = запОперРСБ.НаимОперац;
                        SetCellStyle(наимСбораЗажат);
                        ExcelRange видПлатежа = worksheet.Cells[i, 11];
                        видПлатежа.Value = запОперРСБ.ВидПлатеж;
                        SetCellStyle(видПлатежа);
                        ExcelRange признОтсрСроков = worksheet.Cells[i, 12];
                        // ОтсрЗадолж is optional: its Specified flag decides between its ToString
                        // text and an empty string.
                        признОтсрСроков.Value = запОперРСБ.ОтсрЗадолжSpecified ? запОперРСБ.ОтсрЗадолж.ToString() : string.Empty;
                        SetCellStyle(признОтсрСроков);
                        ExcelRange датаПредстДО = worksheet.Cells[i, 13];
                        // ДокОтч may be absent. The null-conditional then sets the cell value to
                        // null, so columns 13 to 17 stay blank instead of throwing.
                        датаПредстДО.Value = запОперРСБ.ДокОтч?.ДатаПредстДО;
                        SetCellStyle(датаПредстДО);
                        ExcelRange видДО = worksheet.Cells[i, 14];
                        видДО.Value = запОперРСБ.ДокОтч?.ВидДО;
                        SetCellStyle(видДО);
                        ExcelRange номДО = worksheet.Cells[i, 15];
                        номДО.Value = запОперРСБ.ДокОтч?.НомДО;
                        SetCellStyle(номДО);
                        ExcelRange датаДО = worksheet.Cells[i, 16];
                        датаДО.Value = запОперРСБ.ДокОтч?.ДатаДО;
                        SetCellStyle(датаДО);
                        ExcelRange признПериодОтч = worksheet.Cells[i, 17];
                        признПериодОтч.Value = запОперРСБ.ДокОтч?.ПризПериодОтч;
                        SetCellStyle(признПериодОтч);
                        ExcelRange сумДебет = worksheet.Cells[i, 18];
                        // Сумма?.ДебетSpecified is a bool? that is null when Сумма is absent, and
                        // comparing it with true treats that case as false. A missing Сумма or a
                        // missing Дебет therefore both give an empty string. Columns 19 and 20
                        // follow the same rule.
                        сумДебет.Value = запОперРСБ.Сумма?.ДебетSpecified == true ? запОперРСБ.Сумма.Дебет.ToString() : string.Empty;
                        SetCellStyle(сумДебет);
                        ExcelRange сумКредит = worksheet.Cells[i, 19];
                        сумКредит.Value = запОперРСБ.Сумма?.КредитSpecified == true ? запОперРСБ.Сумма.Кредит.ToString() : string.Empty;
                        SetCellStyle(сумКредит);
                        ExcelRange сумУчтено = worksheet.Cells[i, 20];
                        сумУчтено.Value = запОперРСБ.Сумма?.УчтеноSpecified == true ? запОперРСБ.Сумма.Учтено.ToString() : string.Empty;
                        SetCellStyle(сумУчтено);
                        ExcelRange итогДоВзысканию = worksheet.Cells[i, 21];
                        // ПНЗ is handled like Сумма: a missing ПНЗ or an unspecified total leaves
                        // columns 21 and 22 as empty strings.
                        итогДоВзысканию.Value = запОперРСБ.ПНЗ?.ИтогВПSpecified == true ? запОперРСБ.ПНЗ.ИтогВП.ToString() : string.Empty;
                        SetCellStyle(итогДоВзысканию);
                        ExcelRange итогПоРешениям = worksheet.Cells[i, 22];
                        итогПоРешениям.Value = запОперРСБ.ПНЗ?.ИтогКРБSpecified == true ? запОперРСБ.ПНЗ.ИтогКРБ.ToString() : string.Empty;
                        SetCellStyle(итогПоРешениям);
                    }
        }

        protected override byte[] GetXlsTemplateContent()
        {
            // Uses Шаблон_ответ_2, not the template of the 1160080 uploaders; rows here run to
            // column 22 instead of 14.
            return GniAnswersResources.Шаблон_ответ_2;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Draws a thin border around one cell; applied to each of the 22 cells in every data row,
        /// empty or not.
        /// </summary>
        private void SetCellStyle(ExcelRange cell)
        {
            cell.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
        }

        #endregion
    }
}
