/*
 * View-model contract for picking a certificate. The list is shown as filterable
 * CertForEgrulAdapter items, and Configure supplies the callback that receives the chosen
 * X509Certificate2.
 */
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using System;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Services.Module.Views
{
    internal interface IChooseCertForEgrulViewModel : IWithCommandsViewModel, INotifyPropertyChanged
    {
        void Configure(Action<X509Certificate2> onChooseAction);
        IEnumerable<CertForEgrulAdapter> Certificates { get; }
        CertForEgrulAdapter SelectedCertificate { get; set; }
        bool CanRememberCert { get; set; }
        string FilterText { get; set; }
    }
}
