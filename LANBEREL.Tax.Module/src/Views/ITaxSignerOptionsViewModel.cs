/*
 * Contract for signer options on a connection: Initialize supplies the current connection and a
 * close callback taking a string, CertificateBox picks the certificate, and DialogRequest drives
 * the dialog.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Interactions;
using System;
using LANBEREL.Infrastructure.Interface.Services;
using System.ComponentModel;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxSignerOptionsViewModel : LANBEREL.Utility.MVVM.IWithCommandsViewModel, LANBEREL.Utility.MVVM.IViewModel, INotifyPropertyChanged, Microsoft.Practices.Prism.Regions.IRegionMemberLifetime, INotifyCanCloseChanged
    {
        void Initialize(IConnection currentConnection, Action<string> onCloseAction);
        ICertificateBoxViewModel CertificateBox { get; }
        bool IsNotUseCustomSign { get; set; }
        CanCloseUserDialogRequestt DialogRequest { get; }
    }
}
