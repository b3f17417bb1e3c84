using System;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    /// <summary>
    ///     Генератор имен для форм с неизвестной схемой.
    /// </summary>
    internal class DefaultEdoNameCreator : IFormNameCreator
    {
        #region IFormNameCreator Members

        /// <summary>
        ///     Создание имени формы по списку параметров.
        /// </summary>
        /// <param name="paramsCatalog">Список параметров заполнения документа.</param>
        /// <returns>Имя выходного файла.</returns>
        public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
        {
            // A new GUID is used on every call, so the same form never gets the same name twice
            // and the parameters are ignored.
            return "EDO_{0}".SetParams(Guid.NewGuid());
        }

        #endregion
    }
}
