/*
 * Outcomes of checking one connection identifier against the server, each with a StringValue text
 * for display; None, first and worth zero, is the default before any check.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Статус состояния подключения
  /// </summary>
  public enum CheckConnectionStatusEnum
  {
    [StringValue("Нет информации по данному подключению. Обновите статус")]
    None,
    [StringValue("На сервере отсутствует подключение с данным идентификатором")]
    NotPresentOnServer,
    [StringValue("На сервере присутствует несколько подключений с данным идентификатором")]
    HaveMoreThanOne,
    [StringValue("Подключение успешно зарегистрировано")]
    HasTheSameOnServer,
    /// <summary>
    /// Same identifier and same certificate, but the data differs from the local copy; in
    /// HasForOtherCertificate, the certificate itself differs.
    /// </summary>
    [StringValue("На сервере есть подключение с данным идентификатором для текущего сертификата, но данные отличаются от локальных")]
    HasWithDifferencesOnServer,
    [StringValue("На сервере есть подключение с данным идентификатором, но для другого сертификата")]
    HasForOtherCertificate,
    [StringValue("Ошибка при запросе к серверу")]
    RequestError,
    [StringValue("Ошибка регистрации подключения на сервере")]
    ErrorRegistration,
    /// <summary>
    /// NotAllowedRegister is the only member without a StringValue attribute.
    /// </summary>
    NotAllowedRegister
}
}
