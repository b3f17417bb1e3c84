using System;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Repository.UI
{
    /// <summary>
    /// Address box contract used by pages, with change notification through weak listeners.
    /// </summary>
    public interface IAddressBoxViewModel
    {
        // Событие возникает в случае выбора адреса из списка найденных.
        event EventHandler<SelectionChangedEventArgs<IAddressData>> SelectedAddressEvent;

        // Текст адреса.
        string Text { get; set; }

        // Значение boolean-переменной IsFixedCountry равно true тогда и только тогда, когда объект адаптера
        // интерфейса IAddressBoxViewModel поддерживает только одну страну.
        bool IsFixedCountry { get; }

        // Занятость объекта.
        bool IsBusy { get; }

        // Введенный пользователем адрес.
        IAddressData Data { get; set; }

        void ClearAddresseBox();

        void AddListener(IWeakEventListener listener);

        void RemoveListener(IWeakEventListener listener);
    }
}
