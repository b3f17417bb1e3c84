/*
 * An enumerable set of meta form cells, with lookup of a single cell by its string cell code.
 */
using LANBEREL.Infrastructure.DAL;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormCells : IEnumerable<IMetaFormCell>
    {
        new IMetaFormCell this[string cellCode] { get; }
    }
}
