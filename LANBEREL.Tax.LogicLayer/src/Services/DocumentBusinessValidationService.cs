/*
 * Runs a signed document through a fixed set of business-rule validators and merges every outcome
 * into one result. The factory supplies each validator, and the FIO, duplicate and procuration
 * validators also receive the caller's connection.
 */
using System;
using System.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.DocumentValidation;


namespace LANBEREL.Tax.LogicLayer.Services
{
    public class DocumentBusinessValidationService : IDocumentBusinessValidationService
    {
        private readonly IDocumentBusinessValidatorFactory _validatorsFactory;

        public DocumentBusinessValidationService(IDocumentBusinessValidatorFactory validatorsFactory)
        {
            _validatorsFactory = validatorsFactory;
        }

        public DocumentValidateResult Validate(IProgressReport progress, IDocumentWithSign documentWidthSign, IConnection connection)
        {
            var document = documentWidthSign.Document;
            progress.ReportProgress(String.Format("Проверка документа {0}", document.Name));

            // All seven validators are built on every call, in this order, before any of them
            // runs, and they then run in the same order.
            var validators = new[]
            {
                _validatorsFactory.GetFileSizeValidator(),
                _validatorsFactory.GetFIOValidator(connection),
                _validatorsFactory.GetTaxCodeValidator(),
                _validatorsFactory.GetDuplicateValidator(connection),
                _validatorsFactory.GetProcurationValidator(connection),
                _validatorsFactory.GetPeriodValidator(),
                _validatorsFactory.GetDuplicateAttachmentsValidator()
            };

            var result = DocumentValidateResult.CreateCorrectResult();
            // Nothing stops the loop, so every validator runs even after an earlier one has
            // reported a problem, and Union folds each finding into the result gathered so far.
            foreach (var validator in validators)
            {
                result = result.Union(validator.Validate(documentWidthSign));
            }

            return result;
        }
    }
}
