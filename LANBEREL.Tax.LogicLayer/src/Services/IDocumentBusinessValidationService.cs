/*
 * Runs business validation on a signed document for a connection, reporting progress and returning
 * a DocumentValidateResult.
 */
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.LogicLayer.DocumentValidation;

namespace LANBEREL.Tax.LogicLayer.Services
{
    public interface IDocumentBusinessValidationService
    {
        DocumentValidateResult Validate(IProgressReport progress, IDocumentWithSign document,IConnection connection);
    }
}
