/*
 * Maps a request exception to a user message and a suggested action. It walks the exception and
 * its inner exceptions and answers for the first WebException or CryptographicException found.
 */
using System;
using System.Net;
using System.Security.Cryptography;

namespace LANBEREL.Tax.LogicLayer.IonOnline
{
    /// <summary>
    /// Переводит исключения запросов ИОН ОН в понятные пользователю сообщения.
    /// </summary>
    public class IonRequestErrorTranslator : IIonRequestErrorTranslator
    {
        public IIonErrorInfo TranslateToUserFriendlyMessage(Exception requestException)
        {
            // Ищем в цепочке вложенных исключений первое известное.
            for (var ex = requestException; ex != null; ex = ex.InnerException)
            {
                var webException = ex as WebException;
                if (webException != null)
                {
                    if (webException.Status == WebExceptionStatus.Timeout)
                        return Create("Сервер ИОН не ответил за отведённое время.", "Повторите запрос позже.");
                    if (webException.Status == WebExceptionStatus.ProtocolError)
                        return Create("Сервер ИОН отклонил запрос: " + webException.Message, "Проверьте реквизиты запроса и повторите его.");
                    // Any other WebException status, such as a name resolution or connect failure,
                    // is reported as a connection problem.
                    return Create("Не удалось соединиться с сервером ИОН.", "Проверьте подключение к сети Интернет и адрес сервера ИОН в настройках.");
                }

                if (ex is CryptographicException)
                    return Create("Ошибка при подписи или проверке подписи пакета ИОН.", "Проверьте сертификат подписи и установленное средство криптозащиты.");
            }

            // When nothing recognised is found, the outer exception's own message is shown. A null
            // exception gives an empty message instead of throwing.
            return Create(requestException == null ? string.Empty : requestException.Message, "Повторите запрос; если ошибка повторяется, обратитесь в службу поддержки.");
        }

        private static IIonErrorInfo Create(string transcription, string solution)
        {
            return new IonErrorInfo { ErrorTranscription = transcription, ErrorSolution = solution };
        }
    }
}
