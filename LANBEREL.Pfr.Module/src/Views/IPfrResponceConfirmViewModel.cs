/*
 * Read-only contract for showing a transaction's response details; Init must supply the
 * transaction first.
 */
using System;
using System.ComponentModel;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrResponceConfirmViewModel : IViewModel, INotifyPropertyChanged
    {
        DateTime DateReceive { get; }

        string Recipient { get; }

        string Sender { get; }

        /// <summary>
        /// Fills DateReceive, Recipient and Sender from the given transaction.
        /// </summary>
        void Init(ITransaction transaction);
    }
}
