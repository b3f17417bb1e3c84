/*
 * An enumerable set of dictionary entries, looked up by id together with any number of extra
 * attribute pairs.
 */
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IDicElements : IEnumerable<IDicElement>
    {
        IDicElement this[string id, params KeyValuePair<string, string>[] aditionalAttributes] { get; }
    }
}
