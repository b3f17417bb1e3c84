using System;

namespace LANBEREL.Tax.LogicLayer.IonOnline
{
    /// <summary>
    /// Сервис трансляции исключений ИОН во вразумительный вид.
    /// </summary>
    public interface IIonRequestErrorTranslator
    {
        /// <summary>
        /// Получить объект с понятным сообщением.
        /// </summary>
        /// <param name="requestException">Изначальное исключение.</param>
        /// <returns>Информация об ошибке.</returns>
        IIonErrorInfo TranslateToUserFriendlyMessage(Exception requestException);
    }
}
