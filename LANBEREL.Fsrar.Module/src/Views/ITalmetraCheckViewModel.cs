using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCheck;
using TORDALOR.Utility.Misc;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Интерфейс посредника сценариев проверки документов
    /// </summary>
    public interface ITalmetraCheckViewModel: IWithCommandsViewModel, IRegionMemberLifetime
    {
        /// <summary>
        /// Признак занятости ФЛК
        /// </summary>
        bool IsTalmetraBusy { get; }

        /// <summary>
        /// Результат проверки
        /// </summary>
        ITalmetraResult TalmetraResult { get; }

        /// <summary>
        /// Возвращает задачу для запуска проверки документа
        /// </summary>
        /// <param name="documentToCheck">Документ, который необходимо проверить</param>
        /// <param name="actualDocumentData">Поток внутреннего представления документа</param>
        /// <returns>Задача для запуска проверки документа</returns>
        Task StartDocumentCheckTask(IDocument documentToCheck, Stream actualDocumentData);

        /// <summary>
        /// Устанавливает путь перехода по ошибкам ФЛК
        /// </summary>
        /// <param name="actions">Коллекция ошибок связанных с действием</param>
        /// <param name="navigateInfoDialog">Диалог с информацией о том, как перейти к ошибке</param>
        void SetNavigationTalmetraError(IEnumerable<Tuple<ITalmetraError, NavigateToTalmetraErrorDelegate>> actions,
                                        UserDialogRequest navigateInfoDialog);
    }
}
