using LANBEREL.Repository.Activities;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Infrastructure.Interface.Enums;
using System;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Intreface
{
    /// <summary>
    /// Интерфейс активности, представляющей операцию загрузки документов
    /// </summary>
    public interface ICommonImportActivity : IActivity, IActivityWithChooseCompany
    {
        /// <summary>
        /// Установить результирующий элемент представления
        /// </summary>
        /// <param name="showAction">Делегат открывающий окно</param>
        void SetGroupImportViewAction(Action<object> showAction);

        /// <summary>
        /// Установить подтверждающее действие.
        /// При наличии обновлений - отображается представление
        /// </summary>
        /// <param name="userConfirm">Делегат, содержащий нужный актом, что документы получены в GroupImportEntity, 
        /// из них нужно выбрать что создать, что обновить. 
        /// Если достоверность данных подтверждена - устанавливается CanCountinueImport = true;</param>
        void SetContinueUserConfirm(Func<IEnumerable<IDocumentImportInfo>, IEnumerable<IDocumentImportInfo>, ImportAnswer> userConfirm);

        /// <summary>
        /// Устанавливает действие, выполняемое, по завершении работы активности
        /// </summary>
        void SetCompleteAction(Action<IDocumentImportInfo, bool?> succesAction);

        /// <summary>
        /// Перечень документов, загруженных успешно
        /// </summary>
        List<string> SuccessImportedFiles { get; }

        /// <summary>
        /// Установить окно подтверждения продолжения операции, т.к. офомление одного из объектов не позволяет
        /// корректно отобразить его на странице
        /// </summary>
        /// <param name="showConfirm"></param>
        void SetShowConfirm(Func<string, bool> showConfirm);

        /// <summary>
        /// Установить функцию для вызова окна для отображения документа, который более актуален, но не был импортирован.
        /// </summary>
        /// <param name="showActualVersionAction"></param>
        void SetShowActualVersionAction(Action<string> showActualVersionAction);
    }
}
