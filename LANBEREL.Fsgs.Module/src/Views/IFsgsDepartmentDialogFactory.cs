/*
 * Creates a department list view, given a callback that takes a department.
 */
using System;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsDepartmentDialogFactory
    {
        FsgsDepartmentListView Create(Action<IDepartment> selectedAction);
    }
}
