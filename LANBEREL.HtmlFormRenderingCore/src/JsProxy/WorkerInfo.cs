using System;

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    /// <summary>
    /// Информация о работнике
    /// </summary>
    public class WorkerInfo
    {
        /// <summary>
        /// Фамилия
        /// </summary>
        public string secondname { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        public string firstname { get; set; }

        /// <summary>
        /// Отчество
        /// </summary>
        public string middlename { get; set; }

        /// <summary>
        /// Инн
        /// </summary>
        public string inn { get; set; }

        /// <summary>
        /// Снилс
        /// </summary>
        public string snils { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        public int status { get; set; }

        /// <summary>
        /// Дата рождения
        /// </summary>
        public string birthday { get; set; }

        /// <summary>
        /// личный номер телефона
        /// </summary>
        public string personalPhoneNumber { get; set; }

        /// <summary>
        /// гражданство
        /// </summary>
        public string citizenship { get; set; }

        /// <summary>
        /// Код документа, удостоверяющего личность
        /// </summary>
        public string documentType { get; set; }

        /// <summary>
        /// Серия ДУЛ
        /// </summary>
        public string series { get; set; }

        /// <summary>
        /// Серийный номер ДУЛ
        /// </summary>
        public string serialNumber { get; set; }

        /// <summary>
        /// Дата выдачи ДУЛ
        /// </summary>
        public string dateDoc { get; set; }

        /// <summary>
        /// Код органа, выдавшего ДУЛ
        /// </summary>
        public string agencyCode { get; set; }

        /// <summary>
        /// Наименование органа, выдавшего ДУЛ
        /// </summary>
        public string agencyDepartmentName { get; set; }

        /// <summary>
        /// Почтовый индекс в месте рождения
        /// </summary>
        public string postcode { get; set; }

        /// <summary>
        /// Код региона в месте рождения
        /// </summary>
        public string region { get; set; }

        /// <summary>
        /// Район в месте рождения
        /// </summary>
        public string district { get; set; }

        /// <summary>
        /// Город или пгт в месте рождения
        /// </summary>
        public string city { get; set; }

        /// <summary>
        /// Населенный пункт в месте рождения
        /// </summary>
        public string inhabitedLocality { get; set; }

        /// <summary>
        /// Улица
        /// </summary>
        public string street { get; set; }

        /// <summary>
        /// Дом
        /// </summary>
        public string house { get; set; }

        /// <summary>
        /// Корпус
        /// </summary>
        public string housing { get; set; }

        /// <summary>
        /// Квартира
        /// </summary>
        public string apartment { get; set; }

        /// <summary>
        /// Гуид адреса
        /// </summary>
        public Guid? adrGUID { get; set; }

        /// <summary>
        /// Пол работника: 0 - мужской, 1 - женский
        /// </summary>
        public int gender { get; set; }

        /// <summary>
        /// Город регистрации работника
        /// </summary>
        public string BP_City { get; set; }

        /// <summary>
        /// Страна регистрации работника
        /// </summary>
        public string BP_Country { get; set; }

        /// <summary>
        /// Район регистрации работника
        /// </summary>
        public string BP_District { get; set; }

        /// <summary>
        /// Регион регистрации работника
        /// </summary>
        public string BP_Region { get; set; }

        /// <summary>
        /// Номер квартиры регистрации работника
        /// </summary>
        public string RegAdr_Apartment { get; set; }

        /// <summary>
        /// Город регистрации работника
        /// </summary>
        public string RegAdr_City { get; set; }

        /// <summary>
        /// Страна регистрации работника
        /// </summary>
        public string RegAdr_Country { get; set; }

        /// <summary>
        /// Район регистрации работника
        /// </summary>
        public string RegAdr_District { get; set; }

        /// <summary>
        /// Дом регистрации работника
        /// </summary>
        public string RegAdr_House { get; set; }

        /// <summary>
        /// Корпус регистрации работника
        /// </summary>
        public string RegAdr_Housing { get; set; }

        /// <summary>
        /// Населенный пункт регистрации работника
        /// </summary>
        public string RegAdr_InhabitedLocality { get; set; }

        /// <summary>
        /// Почтовый индекс регистрации работника
        /// </summary>
        public string RegAdr_Postcode { get; set; }

        /// <summary>
        /// Регион регистрации работника
        /// </summary>
        public string RegAdr_Region { get; set; }

        /// <summary>
        /// Улица регистрации работника
        /// </summary>
        public string RegAdr_Street { get; set; }

        /// <summary>
        /// Гуид адреса регистрации работника
        /// </summary>
        public Guid? RegAdr_GUID { get; set; }

        /// <summary>
        /// Должность работника
        /// </summary>
        public string post { get; set; }

        /// <summary>
        /// Дата увольнения
        /// </summary>
        public string terminationDate { get; set; }
    }
}
