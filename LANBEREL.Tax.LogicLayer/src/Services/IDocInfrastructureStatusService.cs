/*
 * Maps a tax document to its infrastructure-level StatementStatus value.
 */
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.Services
{
    public interface IDocInfrastructureStatusService
    {
        StatementStatus GetStatementStatusOf(IDocument document);
    }
}
