using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.Module.Views.IonOnline;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает модель просмотра ответа на запрос
    /// </summary>
    public interface IResponceViewModel : IIonOnlineBaseViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Возвращает и задает значение, указывающее на выполнение запроса
        /// </summary>
        bool IsBusy { get; }
        /// <summary>
        /// Возвращает и задает выбранную принтную форму
        /// </summary>
        string ReportName { get; }
    }
}
