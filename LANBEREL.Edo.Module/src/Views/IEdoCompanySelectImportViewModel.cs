using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for choosing one subscriber from a list. Configure supplies the list and
    /// closeAction. closeAction receives the chosen entry when the dialog closes.
    /// </summary>
    public interface IEdoCompanySelectImportViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// Настраивает ViewModel выбора абонента
        /// </summary>
        /// <param name="abonents">Коллекция абонентов</param>
        /// <param name="closeAction">Действие закрытия</param>
        void Configure(IEnumerable<EdoAbonentInfo> abonents, Action<EdoAbonentInfo> closeAction);

        /// <summary>
        /// Получает коллекцию абонентов с возможностью выбора
        /// </summary>
        ObservableCollection<EdoAbonentInfo> Abonents { get; }

        /// <summary>
        /// Получает или задает выбранного абонента
        /// </summary>
        EdoAbonentInfo SelectedAbonent { get; set; }  
    }
}
