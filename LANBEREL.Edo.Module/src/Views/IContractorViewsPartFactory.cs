using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Описывает фабрику компонентов карточки контрагента
    /// </summary>
    public interface IContractorViewsPartFactory
    {
        /// <summary>
        /// Получить ранее созданное полностью настроенное представление для работы с телефонами
        /// </summary>
        object GetConfiguredPhonesView(IEnumerable<IPhoneNumberWithNote> phones, IViewModelErrorsInfo errorsInfo, Action<IEnumerable<IPhoneNumberWithNote>> saveAction);

        /// <summary>
        /// Получить ранее созданное полностью настроенное представление для работы с представителями
        /// </summary>
        object GetConfiguredRepresentativesView(IRepresentative representative, IViewModelErrorsInfo errorsInfo, Action<IRepresentative> saveAction);

        /// <summary>
        /// Получить ранее созданное полностью настроенное представление для работы с адресами
        /// </summary>
        object GetConfiguredAddressesView(IContractingParty contractor, Action saveAction);

        /// <summary>
        /// Получить ранее созданное полностью настроенное представление для работы с сайтом
        /// </summary>
        object GetConfiguredSiteView(string site, Action<string> saveAction);

        /// <summary>
        /// Получить ранее созданное полностью настроенное представление для работы с электронной почтой
        /// </summary>
        object GetConfiguredEmailView(string email, Action<string> saveAction);

        /// <summary>
        /// Получить ранее созданное полностью настроенное представление для работы с реквизитами
        /// </summary>
        object GetConfiguredRequisitesView(IRequisites requisites, IViewModelErrorsInfo errorsInfo, Action<IRequisites> saveAction);

        /// <summary>
        /// Получить ранее созданное полностью настроенное представление для работы с лицензиями на виды деятельности
        /// </summary>
        object GetConfiguredLicensesView(IContractingParty contractor);
    }
}
