using System;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Структура DTO для поиска ИНН из ответов на запрос для ЗЛ с идентичными персональными данными
    /// </summary>
    public class ReceivedInnQueryParam
    {
        /// <summary>
        /// Инн
        /// </summary>
        public string Inn { get; set; }

        /// <summary>
        /// Фамилия
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Отчество
        /// </summary>
        public string Patronymic { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Дата рождения
        /// </summary>
        public DateTime? DateBirth { get; set; }

        /// <summary>
        /// Skip
        /// </summary>
        public int? SkipCount { get; set; }

        /// <summary>
        /// Тake
        /// </summary>
        public int? TakeCount { get; set; }
    }
}
