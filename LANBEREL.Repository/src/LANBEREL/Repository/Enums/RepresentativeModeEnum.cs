namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Режим работы представителя
  /// </summary>
  public enum RepresentativeModeEnum
  {
    /// <summary>
    /// None is 0, the default value for int.
    /// </summary>
    None = default(int),
    Representative = 1,
    Represented = 2,
    /// <summary>
    /// The connection is being deleted; its routes are no longer validated.
    /// </summary>
    Deleting = 3,
    /// <summary>
    /// Трёхсторонняя схема.
    /// </summary>
    ThreePartyScheme = 4,
    /// <summary>
    /// Филиал.
    /// </summary>
    Filial = 5,
    /// <summary>
    /// Компания является головной.
    /// </summary>
    CompanyIsGlava = 6,
    /// <summary>
    /// Представитель выбран этой компанией.
    /// </summary>
    HaveMoChosenByMe = 7,
    /// <summary>
    /// Сотрудник.
    /// </summary>
    Employee = 8,
    /// <summary>
    /// Сертификат в архиве.
    /// </summary>
    ArchivedCert = 9,
    /// <summary>
    /// Представитель по учредительным документам.
    /// </summary>
    ProxyFoundingDocument = 10,
    As3PfrDop,
    FromAsDopPfr,
    Procuracy,
    TELEPHONOGRAM,
    /// <summary>
    /// Организация с закреплённым представителем: общий приём и отправка почты её пропускают.
    /// </summary>
    FixedRepresentative,
    /// <summary>
    /// Организация, привязанная к пользователю: как организацию для письма её не выбирают.
    /// </summary>
    CompanyToUser,
    /// <summary>
    /// Работа по доверенности, то же, что <see cref="Procuracy"/>; стоит последним, чтобы не
    /// сдвигать нумерацию.
    /// </summary>
    Proxy = Procuracy
  }
}
