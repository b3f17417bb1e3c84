/*
 * Factory contract that returns an IGniAnswerUploader for the given answer documents.
 */
using System.Collections.Generic;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.UploadingGniAnswers
{
    public interface IGniAnswerUploaderFactory
    {
        IGniAnswerUploader GetUploader(IEnumerable<IDocument> answersDocuments);
    }
}
