using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.IonOnline;
using LANBEREL.Tax.Module.Views.IonOnline;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает модель просмотра формы запуска мастера
    /// </summary>
    public interface IRequisitesViewModel : IIonOnlineBaseViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Возвращает и задает значение, указывающее на занятость формы
        /// </summary>
        bool IsBusy { get; }
        /// <summary>
        /// Возвращает и задает значение, указывающее на наличие ошибки
        /// </summary>
        bool HasError { get; }
        /// <summary>
        /// Возвращает информацию об ошибке
        /// </summary>
        IIonErrorInfo ErrorMessage { get; }
        /// <summary>
        /// Возвращает и задает список поддерживаемых сервисов
        /// </summary>
        IEnumerable<IonOnlineServiceType> IonOnlineServices { get; }
        /// <summary>
        /// Возвращает и задает выбранный сервис
        /// </summary>
        IonOnlineServiceType? SelectedIonOnlineService { get; set; }
        /// <summary>
        /// Возвращает и задает список КППшек
        /// </summary>
        IEnumerable<string> CompanyKppList { get; }
        /// <summary>
        /// Возвращает и задает выбранный КПП
        /// </summary>
        string SelectedCompanyKpp { get; set; }
        /// <summary>
        /// Возвращает наименование компании
        /// </summary>
        string CompanyName { get; }
        /// <summary>
        /// Возвращает ИНН компании
        /// </summary>
        string CompanyInn { get; }
        /// <summary>
        /// Возвращает адрес компании
        /// </summary>
        string CompanyAddress { get; }
        /// <summary>
        /// Возвращает коллекцию КБК
        /// </summary>
        IEnumerable<string> KbkList { get; }
        /// <summary>
        /// Возвращает и задает начальную дату для периода
        /// </summary>
        DateTime? FromDate { get; set; }
        /// <summary>
        /// Возвращает и задает конечную дату для периода
        /// </summary>
        DateTime? ToDate { get; set; }
    }
}
