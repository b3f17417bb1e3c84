/*
 * Contract for the form that requests a signed Egrul/ЕГРИП statement, by INN or by another
 * requisite.
 */
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Services.LogicLayer.EGRUL.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление формы получения выписок ЕГРЮЛ/ЕГРИП
    /// </summary>
    public interface IGetStatementWithSignViewModel : IWithCommandsViewModel, IConfirmNavigationRequest, INavigationAware, IRegionMemberLifetime
    {
        /// <summary>
        /// These three have no setters, so Setup is the only member here that takes the request
        /// inputs.
        /// </summary>
        bool IsRequestByInn { get; }

        string RequestRequisite { get; }

        EgrulQueryStatus RequestState { get; }

        /// <summary>
        /// Диалог отображения ошибки
        /// </summary>
        UserDialogRequest ErrorRequest { get; }

        /// <summary>
        /// isByInn, requisiteValue and certForEgrul supply the request mode, the requisite and the
        /// signing certificate.
        /// </summary>
        void Setup(bool isByInn, string requisiteValue, X509Certificate2 certForEgrul);
        
    }
}
