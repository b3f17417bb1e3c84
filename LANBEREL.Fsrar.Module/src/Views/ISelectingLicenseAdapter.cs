/*
 * Wraps an ILicense with its series, number and a settable checked flag for selection.
 */
using LANBEREL.Fsrar.DAL.Entities;

namespace LANBEREL.Fsrar.Module.Views
{
    interface ISelectingLicenseAdapter
    {
        string Series { get; }
        string Number { get; }
        bool IsChecked { get; set; }
        ILicense AdaptedItem { get; }
    }
}
