using System.Collections;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.Module.Views.IonOnline;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Describes the step of the online request wizard for extra parameters.
    /// NonUseAdditionalParams, UseDetalization, UsePaymentGrouping and UseKBK report which options
    /// the request was made with. SelectedKBKList is a non-generic IList so a multi-select list can
    /// bind to it. SelectedDetalizationType is nullable, so null means no detalization type is
    /// chosen.
    /// </summary>
    public interface IExtraRequisitesViewModel : IIonOnlineBaseViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Возвращает значение, что пользователь запросил данные без дополнительных параметров.
        /// </summary>
        bool NonUseAdditionalParams { get; }
        /// <summary>
        /// Возвращает значение, что пользователь запросил данные с детализацией.
        /// </summary>
        bool UseDetalization { get; }
        /// <summary>
        /// Возвращает значение, что пользователь запросил данные с группировкой по типу платежа
        /// </summary>
        bool UsePaymentGrouping { get; }
        /// <summary>
        /// Возвращает значение, что пользователь запросил данные с фильтрацией по КБК
        /// </summary>
        bool UseKBK { get; }
        /// <summary>
        /// Возвращает значение, указывающее, занята ли форма
        /// </summary>
        bool IsBusy { get; }
        /// <summary>
        /// Возвращает или задает список выбранных КБК
        /// </summary>
        IList SelectedKBKList { get; set; }
        /// <summary>
        /// Возвращает коллекцию поддерживаемых КБК
        /// </summary>
        IEnumerable<string> KbkCollection { get; }
        /// <summary>
        /// Возвращает и задает значение, указывающее на группировку по типу платежа
        /// </summary>
        bool GroupByPaymentType { get; set; }
        /// <summary>
        /// Возвращает и задает значение, указывающее на печатную форму
        /// </summary>
        bool IsPrintableVersion { get; set; }
        /// <summary>
        /// Возвращает и задает тип детализации 
        /// </summary>
        IonOnlineDetalizationType? SelectedDetalizationType { get; set; }
        /// <summary>
        /// Возвращает коллекцию типов детализации
        /// </summary>
        IEnumerable<IonOnlineDetalizationType> IonDetalizationTypes { get; }
        /// <summary>
        /// Возвращает и задает выбранный сервис
        /// </summary>
        IonOnlineServiceType SelectedIonService { get; set; }
    }
}
