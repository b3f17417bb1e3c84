/*
 * Exports a set of answer documents to a spreadsheet file as an activity with progress reporting.
 * The factory picks an uploader for the given documents, and that uploader writes them, with the
 * optional query date, to the result file.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.UploadingGniAnswers;
using LANBEREL.Tax.Repository;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public class UploadGniAnswersActivity : Activity
    {
        private readonly IEnumerable<IDocument> _answersDocuments;
        private readonly DateTime? _dateQuery;
        private readonly IGniAnswerUploaderFactory _uploaderFactory;
        private readonly string _resultFileName;

        public UploadGniAnswersActivity(IEnumerable<IDocument> answersDocuments, IGniAnswerUploaderFactory uploaderFactory, DateTime? dateQuery, string resultFileName)
        {
            _answersDocuments = answersDocuments;
            _uploaderFactory = uploaderFactory;
            _resultFileName = resultFileName;
            _dateQuery = dateQuery;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress("Выгрузка ответов...");
            // The same document collection is used twice: once to choose the uploader and once as
            // the data it writes. The nullable date is forwarded unchanged.
            _uploaderFactory.GetUploader(_answersDocuments).UploadToXls(_answersDocuments, _dateQuery, _resultFileName, progress);
            progress.ReportProgress("Выгрузка завершена.");
        }
    }
}
