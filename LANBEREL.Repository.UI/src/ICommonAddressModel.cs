/*
 * Editable address form: settable text fields from country down to flat, an optional numeric
 * postal index, and an AcceptCommand that a view can bind to confirm the entered address.
 */
using System;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;

namespace LANBEREL.Repository.UI
{
    public interface ICommonAddressModel
    {
        string Country { get; set; }

        string Region { get; set; }

        string District { get; set; }

        string City { get; set; }

        string Locality { get; set; }

        string Street { get; set; }

        string House { get; set; }

        string Housing { get; set; }

        string Flat { get; set; }

        UInt32? PostIndex { get; set; }

        ICommand AcceptCommand { get; }
    }
}
