/*
 * Writes answers deserialized into the Файл type of the IU_SPKR_1_855_01_05_06_01 namespace into
 * the first worksheet of the shared template; GniAnswerUploaderFactory selects it for UID 1160080
 * version 5.06. The layout matches GniAnswerUploader_1160080_505 column for column. Dates are
 * appended to the header cells in column 1, then one bordered row is written from row 7 onward for
 * every СвРасчВид entry of every СвРасч of every answer. The tax office code comes from the
 * signatory, taxpayer identity from СвРасч, and codes and amounts from the СвРасчВид entry.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OfficeOpenXml;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.IU_SPKR_1_855_01_05_06_01;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.XmlRepresentation.Utility;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.UploadingGniAnswers
{
    internal class GniAnswerUploader_1160080_506
        : BaseGniAnswerUploader<Файл>
    {
        #region Methods

        protected override void FillWorksheet(IEnumerable<Файл> answers, DateTime? dateQuery, ExcelWorksheet worksheet)
        {
            ExcelRange dateQueryCell = worksheet.Cells[1, 1];
            // += on the object-typed Value appends to whatever text the template already has in
            // that cell; with no dateQuery, only an empty string is appended.
            dateQueryCell.Value += (dateQuery.HasValue ? dateQuery.Value.ToString("dd.MM.yyyy") : string.Empty);
            ExcelRange dateFormationCell = worksheet.Cells[2, 1];
            // The formation date is taken from the local clock when the sheet is filled, in
            // dd.MM.yyyy form.
            dateFormationCell.Value += DateTime.Now.ToString("dd.MM.yyyy");
            // Shared by all three loops, so numbering runs continuously over every answer in the
            // batch.
            int rowIndex = 0;
            foreach (Файл answer in answers)
                foreach (ФайлДокументСвРасч svResult in answer.Документ.СвРасч)
                    foreach (ФайлДокументСвРасчСвРасчВид payment in svResult.СвРасчВид)
                    {
                        rowIndex++;
                        // The offset of 6 skips the template header: rowIndex 1 goes to row 7,
                        // rowIndex 4 to row 10.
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
                        // The ЮЛ variant fills name, ИНН and КПП. Otherwise Item is cast to the ФЛ
                        // type, which supplies only name and ИНН, leaving column 4 blank but
                        // bordered.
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
                        // The chosen element's value from КодОбр goes into column 5 unchanged.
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
                        // Each amount in columns 8 to 14 follows the same rule: it is written as
                        // text via ToString when its Specified flag says the element was present,
                        // otherwise as an empty string, so an absent amount and a zero stay
                        // distinguishable.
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
            // Same resource as the 5.05 uploader, since both fill columns 1 to 14 identically.
            return GniAnswersResources.Шаблон_ответ_1;
        }

        #endregion
        #region Implementation

        /// <summary>
        /// Boxes a single cell with a thin border; it is called for every cell of a data row
        /// whether or not that cell got a value.
        /// </summary>
        private void SetCellStyle(ExcelRange cell)
        {
            cell.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
        }

        #endregion
    }
}
