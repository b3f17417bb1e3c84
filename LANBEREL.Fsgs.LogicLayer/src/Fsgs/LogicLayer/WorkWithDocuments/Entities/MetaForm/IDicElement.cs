/*
 * Describes one dictionary entry: an id, its value, and any extra name-value attribute pairs.
 */
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IDicElement
    {
        string Id { get; }
        string Value { get; }
        IEnumerable<KeyValuePair<string, string>> MoreAttributes { get; }
    }
}
