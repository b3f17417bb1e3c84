using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Pfr.LogicLayer.Constants
{
    /// <summary>
    /// Setting keys for the pension module; the inherited SettingsNames keys stay valid alongside
    /// these.
    /// </summary>
    public class PfrSettingsNames : SettingsNames
    {
        /// <summary>
        /// Используется ли локальное время для отображения запросов ПФР (да/нет)
        /// </summary>
        public const string DisplayLocalTimePfrMessages = "pfr:DisplayLocalTimePfrMessages";

        /// <summary>
        /// Проверяется ли сертификат УО при подписании (да/нет)
        /// </summary>
        public const string CheckPfrDepartmentCertOnSigning = "pfr:CheckPfrDepartmentCertOnSigning";

        /// <summary>
        /// Проверятся ли XML в Контур 090(да/нет).
        /// </summary>
        public const string CheckXmlPfr = "pfr:CheckXmlPfr";

        /// <summary>
        /// Путь до контроллера проверки XML в Контур 090
        /// </summary>
        public const string CheckXmlPfrPath = "pfr:CheckXmlPfrPath";

        /// <summary>
        /// Проверятся ли XML в ПД (да/нет).
        /// </summary>
        public const string CheckXml = "pfr:CheckXml";

        /// <summary>
        /// Путь обновления контроллера распаковки ПД ПФР (да/нет).
        /// </summary>
        public const string CheckUpDateXml = "pfr:CheckUpDateXml";

        /// <summary>
        /// Путь до контроллера проверки XML в ПД
        /// </summary>
        public const string CheckXmlPath = "pfr:CheckXmlPath";

        /// <summary>
        /// Путь до контроллера проверки XML в ПОПД
        /// </summary>
        public const string CheckXmlPOPDPath = "pfr:CheckXmlPOPDPath";

        /// <summary>
        /// Проверятся ли XML в ПОПД (да/нет).
        /// </summary>
        public const string UseCheckPOPD = "pfr:UseCheckPOPD";

        /// <summary>
        /// Используется ли ПОПД для проверки с сервера ПФР.
        /// </summary>
        public const string UseOnlineCheckPOPD = "pfr:UseOnlineCheckPOPD";

        /// <summary>
        /// Адрес сервера ПФР
        /// </summary>
        public const string PfrServerHost = "pfr:PfrServerHost";

        /// <summary>
        /// Порт сервера ПФР
        /// </summary>
        public const string PfrServerPort = "pfr:PfrServerPort";

        /// <summary>
        /// Альтернативный адрес сервера ПФР
        /// </summary>
        public const string PfrServerAlternativeHost = "pfr:PfrServerAlternativeHost";

        /// <summary>
        /// Альтернативный порт сервера ПФР
        /// </summary>
        public const string PfrServerAlternativePort = "pfr:PfrServerAlternativePort";

        /// <summary>
        /// Электронный адрес ПФР
        /// </summary>
        public const string PfrServerEMail = "pfr:PfrServerEMail";

        /// <summary>
        /// Отпечаток сертификата ПФР
        /// </summary>
        public const string PfrCertificateThumbprint = "pfr:PfrCertificateThumbprint";

        /// <summary>
        /// Показывать окно запроса выбора пользователем дат СЗВ-ТД или нет
        /// </summary>
        public const string IsShowSzvTdRequestNotify = "inf:IsShowSzvTdRequestNotify";
    }
}
