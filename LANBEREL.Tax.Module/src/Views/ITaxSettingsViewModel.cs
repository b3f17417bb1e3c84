/*
 * Contract for the tax settings screen: primary and alternative server host and port, a server
 * email, two certificate pickers, tree grouping mode, and several display and signing options.
 * Everything is editable except the certificate boxes and IsCERepMode, and as an
 * IConfirmNavigationRequest it takes part in deciding whether navigation may leave the screen.
 */
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxSettingsViewModel : IWithCommandsViewModel, IViewModel, System.ComponentModel.INotifyPropertyChanged, Microsoft.Practices.Prism.Regions.IRegionMemberLifetime, Microsoft.Practices.Prism.Regions.IConfirmNavigationRequest, Microsoft.Practices.Prism.Regions.INavigationAware
    {
        string TaxServerHost { get; set; }
        /// <summary>
        /// Ports are plain ints; this contract enforces no range on them.
        /// </summary>
        int TaxServerPort { get; set; }
        string TaxServerAlternativeHost { get; set; }
        int TaxServerAlternativePort { get; set; }
        string TaxServerEmail { get; set; }
        ICertificateBoxViewModel TaxServerCertificateBox { get; }
        ICertificateBoxViewModel TaxCryptCertificateBox { get; }
        TreeGroupMode TreeGroupMode { get; set; }
        bool CanShowTaxpayerInfoInConfirm { get; set; }
        bool IsCERepMode { get; }
        bool HideDistributions { get; set; }
        InventoryAttachmentSignMode InventoryAttachmentSignMode { get; set; }
    }
}
