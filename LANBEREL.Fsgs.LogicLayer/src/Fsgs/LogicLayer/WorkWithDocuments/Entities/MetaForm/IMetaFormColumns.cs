/*
 * An enumerable set of form columns, with lookup of one column by its string code.
 */
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormColumns : IEnumerable<IMetaFormColumn>
    {
        new IMetaFormColumn this[string code] { get; }
    }
}
