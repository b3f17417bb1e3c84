using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.IntermodularInteraction.Entities;
using LANBEREL.Infrastructure.Interface.IntermodularInteraction.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Infrastructure.Interface.IntermodularInteraction.Repository
{
    /// <summary>
    /// Хранилище элементов межмодульного взаимодействия
    /// </summary>
    public interface IIntermodularInteractionRepository
    {
        /// <summary>
        /// Получить перечень действий с определенным типом объекта для определенного модуля исходя из параметров 
        /// проверки возможности взаимодействия
        /// </summary>
        /// <param name="module">Модуль</param>
        /// <param name="objectType">Тип объекта</param>
        /// <param name="args">Аргументы запроса проверки возможности взаимодействия
        /// ключ- вид аргументов <see cref="IntermodularInteractionRequestArgs"/>
        /// значение - соответствующие значения аргументов</param>
        IEnumerable<IInteractionAction> GetInteractionActionsFor(ModuleType module, IntermodularObjectTypes objectType, IParamsCatalog<IntermodularInteractionRequestArgs> args);

        /// <summary>
        /// Зарегистрировать действие взаимодействия для определенного модуля, определенного типа объекта.
        /// </summary>
        void RegisterInteractionFor(ModuleType module, IntermodularObjectTypes objectType, IInteractionAction interactionAction, ICanInteractionAction canInteractAction = null);
    }
}
