/*
 * Extends the generic connection import activity with a settable EdoParams property holding
 * EDO-specific connection parameters.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.ConnectionImport;
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Edo.LogicLayer.Activities
{
    public interface IEdoConnectionImportActivity : IConnectionImportActivity
    {
        EdoConnectionParams EdoParams { get; set; }
    }
}
