/*
 * An enumerable set of form dictionaries, with lookup of one dictionary by its string id.
 */
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormDics : IEnumerable<IMetaFormDictionary>
    {
        new IMetaFormDictionary this[string dicId] { get; }
    }
}
