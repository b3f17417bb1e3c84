/*
 * Company entry in user settings with a name, an identifier and department availability. It
 * supports property-change notification and has a settable department-selection type.
 */
using System;
using System.ComponentModel;

namespace LANBEREL.Admin.Module.Views
{
    using Entities;
    using Enums;

    public interface IUserSettingsCompanyAdapter : IUserDepartmentsAvailability, INotifyPropertyChanged
    {
        String Name { get; }

        Guid Identifier { get; }

        CompanyDepartmentsSelectionType DepartmentsSelection { get; set; }
    }
}
