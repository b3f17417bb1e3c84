using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Вьюмодель для отображения сообщений камеральной проверки
    /// </summary>
    public interface IDocumentCameralCheckViewModel
      : IViewModel,
      IRegionMemberLifetime,
      INavigationAware,
      INotifyPropertyChanged,
      IWithCommandsViewModel
    {
        /// <summary>
        /// Количество ошибок камеральной проверки
        /// </summary>
        int CameralErrorsCount { get; }

        /// <summary>
        /// Проверка выполняется
        /// </summary>
        bool IsCameralBusy { get; }

        /// <summary>
        /// Имеются результаты камеральной проверки
        /// </summary>
        bool HasCameralChecks { get; }

        /// <summary>
        /// Показывать все сообщения камеральной проверки в дереве результатов
        /// </summary>
        bool ShowAllResults { get; set; }

        /// <summary>
        /// Результаты камеральной проверки
        /// </summary>
        IEnumerable<DocumentChecksViewUtility.ICameralCheckResultAdapter> CameralResults { get; set; }

        /// <summary>
        /// Имеются ошибки камеральной проверки
        /// </summary>
        bool HasCameralErrors { get; }

        /// <summary>
        /// Запускает камеральную проверку 
        /// </summary>
        /// <param name="DocumentToCheck">Проверяемый документ</param>
        /// <param name="ActualDocumentData">Поток с актуальной версией документа</param>
        /// <param name="relatedDocuments">Список связанных, которые должны рассматриваться проверкой </param>
        Task StartCameralDocumentChecks(IDocument DocumentToCheck, Stream ActualDocumentData, IEnumerable<IDocument> relatedDocuments, System.Action callback);

    }
}
