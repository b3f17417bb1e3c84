using System;

namespace LANBEREL.Tax.DAL.QueryObjects
{
    /// <summary>
    /// Параметры выборки для подключений
    /// </summary>
    public class ConnectionQueryParam
    {
        /// <summary>
        /// Идентификаторы подключений, требуемых к выгрузке
        /// </summary>
        public Guid[] ConnectionIdentifiers { get; set; }

        /// <summary>
        /// Идентификаторы компаний, подключений которых выгружать
        /// </summary>
        public Guid[] CompanyIdentifiers { get; set; }

        /// <summary>
        /// Фильтровать по почте
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Подключение принадлежит архивной компании
        /// </summary>
        public bool? ForArchiveCompany { get; set; }

        /// <summary>
        /// Подключение может обмениваться почтой
        /// </summary>
        public bool? CanExchangeMail { get; set; }

        /// <summary>
        /// Доступные для работы подключения (activated=1)
        /// </summary>
        public bool? IsAvailable { get; set; }

        /// <summary>
        /// Подключения, которые могут синхронизироваться
        /// (allowsyncro=1)
        /// </summary>
        public bool? AllowSync { get; set; }

        /// <summary>
        /// Фильтровать по ИНН
        /// </summary>
        public string Inn { get; set; }

        /// <summary>
        /// Фильтровать по КПП
        /// </summary>
        public string Kpp { get; set; }

        /// <summary>
        /// Фильтровать по идентификатору маршрута
        /// </summary>
        public string RouteIdentifier { get; set; }

        /// <summary>
        /// Фильтровать по представленным подключениям
        /// </summary>
        public bool? IsRepresentative { get; set; }

        /// <summary>
        /// Фильтровать по представляющим подключениям
        /// </summary>
        public bool? IsRepresented { get; set; }

        /// <summary>
        /// Фильтровать по представляемым компаниям
        /// </summary>
        public string RepresentativeCompanyIdentifier { get; set; }

        /// <summary>
        /// Попытка загрузить объект по идентификатору компании
        /// </summary>
        public Guid? CompanyIdentifier { get; set; }
    }
}
