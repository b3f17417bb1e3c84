/*
 * Contract for a per-country address editor: Data gets or sets the current address, and selection
 * changes go out both as an event and to weak listeners registered here.
 */
using System;
using System.Windows;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Repository.UI
{
    public interface ICountryAddressViewModel
    {
        event EventHandler<SelectionChangedEventArgs<IAddressData>> SelectedAddressEvent;

        IAddressData Data { get; set; }

        // Создание пустого адреса.
        void Flush();

        void RemoveListener(IWeakEventListener listener);

        void AddListener(IWeakEventListener listener);
    }
}
