/*
 * Contract for exporting answer documents to an XLS file, with an optional query date and progress
 * reporting.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.UploadingGniAnswers
{
    public interface IGniAnswerUploader
    {
        void UploadToXls(IEnumerable<IDocument> answersDocuemnts, DateTime? dateQuery, string resultFileName,
            IProgressReport progressReport);
    }
}
