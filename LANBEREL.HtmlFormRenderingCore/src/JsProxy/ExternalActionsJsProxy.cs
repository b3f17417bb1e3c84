using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    /// <summary>
    /// Делегат для работы с внешними действи/расчетами (пока касается только ЕПГУ)
    /// </summary>
    public class ExternalActionsJsProxy : IExternalActionsJsProxy
    {
        /// <summary>
        /// Список внешних действий в делегате
        /// </summary>
        protected readonly IEnumerable<IExternalAction> _actions;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public ExternalActionsJsProxy(IEnumerable<IExternalAction> externalActions)
        {
            _actions = externalActions;
        }

        public string Run(string actionName, string param)
        {
            try
            {
                // A null action list is handled the same as an unknown name; if several actions
                // share a name, the first wins.
                var action = _actions?.FirstOrDefault(x => x.Name == actionName);

                if (action != null)
                    return action.Run(param);
                else
                    throw new Exception($"Действие {actionName} не задано!");
            }
            catch(Exception ex)
            {
                // Rethrowing with only the message drops the original exception type and stack
                // trace, so the page sees just the text.
                throw new Exception(ex.Message);
            }
        }
    }
}
