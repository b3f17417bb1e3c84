using System;

namespace Draveno.Cyrovel.Velbevo.Reports
{
    // <summary>
    // Предоставляет данные для события <see cref="WsrValueContainer.ValueChanged"/>, произошедшего в отчёте-ЭВФ.
    // </summary>
    public class ValueChangedEventArgs : EventArgs
    {
        // <summary>
        // Значение до изменения.
        // </summary>
        public String OldValue { get; set; }
    }
}
