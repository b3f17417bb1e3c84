using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.Module.Views.IonOnline;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает модель просмотра видимой формы запуска мастера
    /// </summary>
    public interface IGreetingViewModel : IIonOnlineBaseViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Возвращает и задает код выбранной ИФНС
        /// </summary>
        string SelectedDepartmentCode { get; set; }
        /// <summary>
        /// Возвращает коллекцию кодов налоговых органов
        /// </summary>
        IEnumerable<string> TaxDepartmentsCodes { get; }
    }
}
