/*
 * Read-only view of a user that also reports department availability and supports property-change
 * notification; IsReadOnly is its only settable member.
 */
using System;
using System.ComponentModel;

namespace LANBEREL.Admin.Module.Views
{
    using DAL.Entities;
    using Entities;

    public interface IUserInfoAdapter : IUserDepartmentsAvailability, INotifyPropertyChanged
    {
        IUser User { get; }

        String Name { get; }

        String SecurityIdentifier { get; }

        Boolean IsReadOnly { get; set; }

        String DepartmentsTitle { get; }
    }
}
