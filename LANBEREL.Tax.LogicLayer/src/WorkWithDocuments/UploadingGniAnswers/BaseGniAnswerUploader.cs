/*
 * Turns a set of XML answer documents into one Excel workbook. Each document's Content stream is
 * deserialized into TXmlObjectRepresentation. The embedded template from GetXlsTemplateContent is
 * then written to the result path, and the subclass's FillWorksheet writes the parsed answers into
 * that template's first worksheet before the package is saved. A document that fails to
 * deserialize is reported through IProgressReport and left out, so the workbook is still produced
 * from the remaining documents, or with no answers at all if every one fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using OfficeOpenXml;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.XmlRepresentation.Utility;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.UploadingGniAnswers
{
    internal abstract class BaseGniAnswerUploader<TXmlObjectRepresentation>
        : IGniAnswerUploader
    {
        #region Methods

        protected abstract void FillWorksheet(IEnumerable<TXmlObjectRepresentation> answers, DateTime? dateQuery, ExcelWorksheet worksheet);

        protected abstract byte[] GetXlsTemplateContent();

        #endregion
        #region IGniAnswerUploader Members

        public void UploadToXls(IEnumerable<IDocument> answersDocuemnts, DateTime? dateQuery, string resultFileName, IProgressReport progressReport)
        {
            var xmlSerializator = new XmlSerializer(typeof(TXmlObjectRepresentation));
            ICollection<TXmlObjectRepresentation> answers = new List<TXmlObjectRepresentation>();
            foreach (IDocument answersDocuemnt in answersDocuemnts)
            {
                // Rewound before reading because the stream may already have been read; the
                // finally block rewinds it again so callers find it at the start even after a
                // failed parse.
                answersDocuemnt.Content.Position = 0;
                try
                {
                    var answer = (TXmlObjectRepresentation)xmlSerializator.Deserialize(answersDocuemnt.Content);
                    answers.Add(answer);
                }
                catch (Exception exception)
                {
                    progressReport.ReportError(string.Format("Не удалось обработать ответ {0}: {1}",
                        answersDocuemnt.OriginalName, exception.Message));
                }
                finally
                {
                    answersDocuemnt.Content.Position = 0;
                }
            }
            // The template must be on disk before ExcelPackage opens the file; any existing file
            // at resultFileName is overwritten.
            File.WriteAllBytes(resultFileName, GetXlsTemplateContent());
            using (
                var excelPackage =
                    new ExcelPackage(new FileInfo(resultFileName)))
            {
                ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.First();
                FillWorksheet(answers, dateQuery,  worksheet);
                excelPackage.Save();
            }
        }

        #endregion
    }
}
