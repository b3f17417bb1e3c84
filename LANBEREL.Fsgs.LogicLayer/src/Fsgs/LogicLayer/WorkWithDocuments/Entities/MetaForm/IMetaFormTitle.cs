/*
 * The enumerable title items of a form, with lookup of one item by field name.
 */
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormTitle : IEnumerable<IMetaFormTitleItem>
    {
        new IMetaFormTitleItem this[string field] { get; }
    }
}
