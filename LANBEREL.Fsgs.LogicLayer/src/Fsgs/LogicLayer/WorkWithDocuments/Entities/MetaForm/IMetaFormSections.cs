/*
 * An enumerable set of form sections, with lookup of one section by numeric code.
 */
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormSections : IEnumerable<IMetaFormSection>
    {
        new IMetaFormSection this[ulong code] { get; }
    }
}
