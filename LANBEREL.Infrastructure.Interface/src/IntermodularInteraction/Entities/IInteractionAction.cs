using LANBEREL.Infrastructure.Interface.IntermodularInteraction.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Infrastructure.Interface.IntermodularInteraction.Entities
{
    /// <summary>
    /// Действие взаимодействия – некоторый объект, способный выполнить определенное действие взаимодействия
    /// </summary>
    public interface IInteractionAction
    {
        #region Public properties

        /// <summary>
        /// Краткое описание действия
        /// </summary>
        string Description { get; }

        #endregion

        #region Public methods

        /// <summary>
        /// Выполнить действие
        /// </summary>
        ///  <param name="progressReport">Отчет о прогрессе выполнения</param> 
        /// <param name="interactionArgs">Аргументы взаимодействия
        /// ключ – виды аргументов: <see cref="IntermodularInteractionArgs"/>,
        /// значение – соответствующие значения аргументов</param>
        bool Execute(IProgressReport progressReport, IParamsCatalog<IntermodularInteractionArgs> interactionArgs);

        #endregion
    }
}
