/*
 * Builds a connection tree for one connection, grouped by the given TreeGroupMode.
 */
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Enums;

namespace LANBEREL.Tax.Module
{
    internal interface ITreeFactory
    {
        IConnectionTree Create(IConnection connection, TreeGroupMode mode);
    }
}
