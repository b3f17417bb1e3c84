using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.IonOnline;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Module.Views.IonOnline;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает модель просмотра мастера гет запросов
    /// </summary>
    public interface IIonOnlineWizardViewModel : IIonOnlineBaseViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Возвращает текущий шаг подниструмента ЛК
        /// </summary>
        IonOnlineWizardsSteps Step { get; }
    }
}
