/*
 * Creates the department list view and takes an Action<IPFRDepartment> callback named
 * selectedAction.
 */
using System;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrDepartmentDialogFactory
    {
        PfrDepartmentListView Create(Action<IPFRDepartment> selectedAction);
    }
}
