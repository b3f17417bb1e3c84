using System.Windows;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.TalmetraCore.Entities;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает требования к модели просмотра представления доверенности
    /// </summary>
    public interface IProcurationViewModel : IWithCommandsViewModel, IRegionMemberLifetime
    {
        /// <summary>
        /// Визульное предстваление отчета
        /// </summary>
        UIElement VisualReportForm { get; }

        /// <summary>
        /// Result of the format and logic check of the power of attorney. It is exposed so the view
        /// can show the check errors next to the form.
        /// </summary>
        ITalmetraResult ProcurationTalmetraResult { get; }

        /// <summary>
        /// Получить или установить значения состояния модели просмотра - отображение
        /// синхронизации налоговой структуры
        /// </summary>
        bool IsShowingStructure { get; }

        /// <summary>
        /// Запрос для диалога о просмотре результата.
        /// </summary>
        UserDialogRequest InfoDialog { get; }
    }
}
