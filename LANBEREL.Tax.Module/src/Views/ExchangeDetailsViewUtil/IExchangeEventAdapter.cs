/*
 * Describes one exchange event for display: whether it occurred, its type, nullable date, status
 * and sender, a settable viewed flag, an info item and an open command.
 */
using System;
using System.Windows.Input;

namespace LANBEREL.Tax.Module.Views.ExchangeDetailsViewUtil
{
    public interface IExchangeEventAdapter
    {
        bool IsOccured { get; }
        string Type { get; }
        DateTime? Date { get; }
        string Status { get; }
        bool ItemViewed { get; set; }

        object GetInfoItem();
        string Sender { get; }
        ICommand OpenCommand { get; }
    }
}
