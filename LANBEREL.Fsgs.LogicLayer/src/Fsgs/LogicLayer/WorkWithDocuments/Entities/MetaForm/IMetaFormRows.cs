/*
 * An enumerable set of form rows, with lookup of one row by its numeric code.
 */
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormRows : IEnumerable<IMetaFormRow>
    {
        new IMetaFormRow this[ulong code] { get; }
    }
}
