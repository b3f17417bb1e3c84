using System.Collections;
using System.Collections.Generic;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Entities;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.Module.Enums;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Lists the documents available for the current node, with multi-selection for group analysis.
    /// </summary>
    public interface IAnalysisQueryViewModel : IViewModel, IWithCommandsViewModel
    {
        /// <summary>
        /// Выбранный документ в режиме группового анализа
        /// </summary>
        IEnumerable SelectedDocuments { get; set; }

        /// <summary>
        /// Текущий анализ представляет доступные документы для анализа
        /// </summary>
        IEnumerable<IDocumentRowAdapter> Documents { get; }

        /// <summary>
        /// Получение узла, для которого представлены документы
        /// </summary>
        TreeNodes CurrentNode { get; }

        /// <summary>
        /// Получение запрос на отображение диалога с пользователем.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Получение флага доступности анализа
        /// </summary>
        bool IsEnabled { get; }
    }
}
