/*
 * Describes one inventory requisite row: three text values, an edit operation that takes a
 * continuation, and removal.
 */
using System;

namespace LANBEREL.Tax.Module.Views.AttachmentsView.InventoryUtility
{
    public interface IRequisiteAdapter
    {
        string Creator { get; }
        string Name { get; }
        string Role { get; }
        void Edit(Action continuation);
        void Remove();
    }
}
