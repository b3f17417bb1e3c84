using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Repository.Enums;
using System;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Класс необходимый хосту для отображения регистрации и последующей публикации на сервер.
    /// </summary>
    public class SelfCompanyRegRequest
    {
        /// <summary>
        /// Модуль за который пытаемся зарегистрировать организацию.
        /// </summary>
        public ModuleType ModuleType { get; set; }
        /// <summary>
        /// Строка с указанием сведений пользователя необходимых для регистрации предприятия на сервере. (ОГРН и тд.)
        /// </summary>
        public string IdentificatorString { get; set; }
        /// <summary>
        /// Статус проверки возможности регистрации предприятия. (Внутренняя информация, передоваемая между хостом и модуля).
        /// </summary>
        public CheckConnectionRegistrationStatusEnum CheckRegistrationStatus { get; set; }
        /// <summary>
        /// Дополнительное сообщение (для отображения пользователю).
        /// </summary>
        public string CheckAdditionalMessage { get; set; }
        /// <summary>
        /// Метод регистрации.
        /// </summary>
        public Func<(bool isSuccess, string additionalMessage)> RegistrateFunc { get; set; }

        /// <summary>
        /// Доп.проверки при регистрации.
        /// Если регистрация выполнена и доп.проверки отработали, то метод возвращает null. 
        /// Если регистрацию провести не удалось или доп. проверки отработали некорректно, возвращается объект с флагом IsSuccess=false и описанием отказа.
        /// </summary>
        public Func<PostRegValidationResult> PostValidationFunc { get; set; }

        /// <summary>
        /// Метод подготовки к публикации на сервер.
        /// </summary>
        public Action<bool> SetUseConnectionAction { get; set; }
    }
}
