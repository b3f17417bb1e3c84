using System.Collections.Generic;
using LANBEREL.TalmetraCore.Entities;

namespace LANBEREL.TalmetraTranslation
{
    /// <summary>
    /// Представляет объект-модуль перевода сообщений об ошибках
    /// </summary>
    public interface ITalmetraTranslator
    {
        /// <summary>
        /// Переводит сообщение об ошибке
        /// </summary>
        /// <param name="error">Объект ошибки</param>
        /// <returns>Список сообщений об ошибках</returns>
        IEnumerable<ITalmetraError> Translate(ITalmetraError error);
      
    }
}
