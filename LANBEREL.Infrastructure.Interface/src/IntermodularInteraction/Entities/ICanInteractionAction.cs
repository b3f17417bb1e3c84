using LANBEREL.Infrastructure.Interface.IntermodularInteraction.Enums;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Infrastructure.Interface.IntermodularInteraction.Entities
{
    /// <summary>
    /// Объект, способный определить можно выполнять взаимодействие или нет 
    /// исходя из переданных параметров
    /// </summary>
    public interface ICanInteractionAction
    {
        #region Public methods

        /// <summary>
        /// Проверка возможности выполнения заданного действия, с переданными параметрами
        /// </summary>
        /// <param name="interactionRequestArgs">Параметры запроса взаимодействия
        /// ключ – виды элементов: <see cref="IntermodularInteractionRequestArgs"/>,
        /// значение – соответствующие значения параметров</param>
        bool CanInteract(IParamsCatalog<IntermodularInteractionRequestArgs> interactionRequestArgs);

        #endregion
    }
}
