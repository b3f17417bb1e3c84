/*
 * Filter fields for received INN records; the birth date is nullable so it can be left empty.
 */
using System;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    public interface IReceivedInnFilterViewModel : IWithCommandsViewModel
    {
        string Inn { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string Patronymic { get; set; }
        DateTime? DateBirth { get; set; }
    }
}
