/*
 * Fills the first template worksheet for answers deserialized into the Файл type of the
 * IU_SPKR_1_855_01_05_05_01 namespace; GniAnswerUploaderFactory returns this uploader for UID
 * 1160080 version 5.05. The header cells in column 1 of rows 1 and 2 get the query date and
 * today's date appended to their template text. One bordered row is then written per СвРасчВид
 * entry, starting at row 7. Each row combines fields from three levels: the answer's signatory,
 * the СвРасч holding the taxpayer data, and the СвРасчВид entry holding codes and amounts.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OfficeOpenXml;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.IU_SPKR_1_855_01_05_05_01;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.XmlRepresentation.Utility;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.UploadingGniAnswers
{
    internal class GniAnswerUploader_1160080_505
        : BaseGniAnswerUploader<Файл>
    {
        #region Methods

        protected override void FillWorksheet(IEnumerable<Файл> answers, DateTime? dateQuery, ExcelWorksheet worksheet)
        {
            ExcelRange dateQueryCell = worksheet.Cells[1, 1];
            // Value is an object, so += concatenates the template's text with the date string; a
            // null dateQuery appends nothing.
            dateQueryCell.Value += (dateQuery.HasValue ? dateQuery.Value.ToString("dd.MM.yyyy") : string.Empty);
            ExcelRange dateFormationCell = worksheet.Cells[2, 1];
            // DateTime.Now makes this the local date at the time of filling, formatted dd.MM.yyyy.
            dateFormationCell.Value += DateTime.Now.ToString("dd.MM.yyyy");
            // Counts rows across all answers rather than per answer, so rows from later answers
            // continue below earlier ones.
            int rowIndex = 0;
            foreach (Файл answer in answers)
                foreach (ФайлДокументСвРасч svResult in answer.Документ.СвРасч)
                    foreach (ФайлДокументСвРасчСвРасчВид payment in svResult.СвРасчВид)
                    {
                        rowIndex++;
                        // Rows 1 to 6 belong to the template header, so the first entry lands on
                        // row 7 and the third on row 9.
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
                        // Item holds either the ЮЛ or the ФЛ variant. Only the ЮЛ variant has a
                        // КПП, so for ФЛ the bordered КПП cell stays empty. The else branch casts
                        // without a check, assuming ФЛ.
                        if (svResult.СвНП.Item is ФайлДокументСвРасчСвНПНПЮЛ)
                        {
                            var svNP = (ФайлДокументСвРасчСвНПНПЮЛ)svResult.СвНП.Item;
                            partNameCell.Value = svNP.НаимОрг;
                            innCell.Value = svNP.ИННЮЛ;
                            kppCell.Value = svNP.КПП;
                        }
                        else
                        {
                            var svNP = (ФайлДокументСвРасчСвНПНПФЛ)svResult.СвНП.Item;
                            partNameCell.Value = svNP.ФИО;
                            innCell.Value = svNP.ИННФЛ;
                        }

                        // Обработка типа налога, сбора, взноса или иного обязательного платежа
                        ExcelRange kbkCell = worksheet.Cells[i, 5];
                        // КодОбр.Item is written as the object itself, whatever choice the XML
                        // held.
                        kbkCell.Value = payment.КодОбр.Item;
                        SetCellStyle(kbkCell);
                        ExcelRange kbkTextCell = worksheet.Cells[i, 6];
                        kbkTextCell.Value = payment.КБК;
                        SetCellStyle(kbkTextCell);
                        ExcelRange paymentName = worksheet.Cells[i, 7];
                        paymentName.Value = payment.НаимНС;
                        SetCellStyle(paymentName);

                        // Обработка сумм обязательного платежа
                        ExcelRange основнойПлатежЗават = worksheet.Cells[i, 8];
                        // The Specified flag is false when the optional element was absent from
                        // the XML, and the cell then gets an empty string rather than 0. A present
                        // value is written via ToString, so the cell holds text formatted with the
                        // current culture, not a number.
                        основнойПлатежЗават.Value = payment.СостСум.СостРасч.РасчНалSpecified ? payment.СостСум.СостРасч.РасчНал.ToString() : string.Empty;
                        SetCellStyle(основнойПлатежЗават);
                        ExcelRange основнойПениЗават = worksheet.Cells[i, 9];
                        основнойПениЗават.Value = payment.СостСум.СостРасч.РасчПениSpecified ? payment.СостСум.СостРасч.РасчПени.ToString() : string.Empty;
                        SetCellStyle(основнойПениЗават);
                        ExcelRange основнойШтрафЗават = worksheet.Cells[i, 10];
                        основнойШтрафЗават.Value = payment.СостСум.СостРасч.РасчШтрафSpecified ? payment.СостСум.СостРасч.РасчШтраф.ToString() : string.Empty;
                        SetCellStyle(основнойШтрафЗават);
                        ExcelRange сумПроцентов = worksheet.Cells[i, 11];
                        сумПроцентов.Value = payment.СостСум.СостРасч.РасчПроцSpecified ? payment.СостСум.СостРасч.РасчПроц.ToString() : string.Empty;
                        SetCellStyle(сумПроцентов);
                        ExcelRange добПлатежЗават = worksheet.Cells[i, 12];
                        добПлатежЗават.Value = payment.СостСум.СостРасч.КромеНалSpecified ? payment.СостСум.СостРасч.КромеНал.ToString() : string.Empty;
                        SetCellStyle(добПлатежЗават);
                        ExcelRange добПениЗават = worksheet.Cells[i, 13];
                        добПениЗават.Value = payment.СостСум.СостРасч.КромеПениSpecified ? payment.СостСум.СостРасч.КромеПени.ToString() : string.Empty;
                        SetCellStyle(добПениЗават);
                        ExcelRange добШтрафЗават = worksheet.Cells[i, 14];
                        добШтрафЗават.Value = payment.СостСум.СостРасч.КромеШтрафSpecified ? payment.СостСум.СостРасч.КромеШтраф.ToString() : string.Empty;
                        SetCellStyle(добШтрафЗават);
                    }
        }

        protected override byte[] GetXlsTemplateContent()
        {
            // Returns the same embedded template as the 5.06 uploader, so both versions share one
            // column layout.
            return GniAnswersResources.Шаблон_ответ_1;
        }

        #endregion
        #region Implementation

        /// <summary>
        /// Applied to every written cell, including ones left empty, so each row is boxed across
        /// columns 1 to 14.
        /// </summary>
        private void SetCellStyle(ExcelRange cell)
        {
            cell.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
        }

        #endregion
    }
}
