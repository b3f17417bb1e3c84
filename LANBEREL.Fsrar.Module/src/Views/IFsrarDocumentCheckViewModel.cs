using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.Fsrar.FormInfrastructure.Talmetra;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Интерфейс ViewModel представления результатов проверки документа
    /// </summary>
    public interface IFsrarDocumentCheckViewModel: IWithCommandsViewModel, IRegionMemberLifetime
    {
        /// <summary>
        /// Проверочная информация
        /// </summary>
        ITalmetraResult TalmetraCheckResult { get; set; }

        /// <summary>
        /// Количество ошибок в документе
        /// </summary>
        int TalmetraErrorsCount { get; }

        /// <summary>
        /// Устанавливает результаты проверки ФЛК
        /// </summary>
        /// <param name="talmetraResult">Результаты проверки ФЛК</param>
        void SetCheckResults(ITalmetraResult talmetraResult);
    }
}
