/*
 * Key/value tree node with child Nodes and a settable callback that takes a bool busy state.
 */
using System;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    public interface IDictionaryNode
    {
        string Key { get; }

        string Value { get; }

        IEnumerable<IDictionaryNode> Nodes { get; }

        Action<bool> SetParentBusyStateAction { get; set; }

        string ToString();
    }
}
