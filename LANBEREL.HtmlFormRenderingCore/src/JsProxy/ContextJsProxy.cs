using LANBEREL.FormInfrastructure;
using System;

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    /// <summary>
    /// Делегат для работы с контекстом открытия решения.
    /// </summary>
    internal class ContextJsProxy : IContextJsProxy
    {
        /// <summary>
        /// Режим просмотра.
        /// </summary>
        private readonly ViewMode _viewMode;

        /// <summary>
        /// Действие, выполняемое при открытии/закрытии структуры.
        /// </summary>
        private readonly Action<bool> _onShowingStructureAction;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public ContextJsProxy(ViewMode viewMode, Action<bool> onShowingStructureAction)
        {
            _viewMode = viewMode;
            _onShowingStructureAction = onShowingStructureAction;
        }

        /// <summary>
        /// Получить режим открытия решения.
        /// </summary>
        public string GetMode()
        {
            // Both create modes map to the same string, so the page cannot tell them apart.
            switch (_viewMode)
            {
                case ViewMode.View:
                    return "view";
                case ViewMode.CreateNew:
                case ViewMode.GenerateNew:
                    return "create";
                case ViewMode.Edit:
                    return "edit";
                default:
                    // Any view mode added to the enum must get a case here, otherwise the page
                    // receives an exception instead of a mode.
                    throw new Exception(string.Format("Неизвестный режим открытия {0}", _viewMode));
            }
        }

        /// <summary>
        /// Показать/скрыть структуру документов в решении.
        /// </summary>
        /// <param name="isShow">показывать структуру документов в решении.</param>
        public void SetShowingStructure(bool isShow)
        {
            // Throws if the factory was given a null action; there is no fallback.
            _onShowingStructureAction.Invoke(isShow);
        }
    }
}
