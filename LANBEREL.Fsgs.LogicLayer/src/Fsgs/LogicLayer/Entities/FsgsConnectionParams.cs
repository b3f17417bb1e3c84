using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;

namespace LANBEREL.Fsgs.LogicLayer.Entities
{
    /// <summary>
    /// Класс, представляющий обеьект, который надо передать методу Connect класса FsgsConnection
    /// для подключения к ФСГС.
    /// </summary>
    public class FsgsConnectionParams
    {
        /// <summary>
        /// Created empty in the constructor and never replaced, so Errors is never null.
        /// </summary>
        private List<string> _errors;

        public FsgsConnectionParams()
        {
            _errors = new List<string>();
        }

        /// <summary>
        /// Список ошибок, возникших при подключении к ФСГС.
        /// </summary>
        public List<string> Errors
        {
            get { return _errors; }
        }

        /// <summary>
        /// Добавляет ошибку в список полученных при подключении к ФСГС.
        /// </summary>
        /// <param name="error">Текст ошибки.</param>
        public void AddError(string error)
        {
            // Any added error makes HasError true; nothing removes errors, so one set of params
            // records one connect attempt.
            Errors.Add(error);
        }

        /// <summary>
        /// Возвращает true, если список ошибок не пустой и соедниться с ФСГС не удалось.
        /// </summary>
        public bool HasError
        {
            // True as soon as one error exists, even if other settings are filled in.
            get { return Errors.Count > 0; }
        }

        /// <summary>
        /// Код ТОГС в ФСГС.
        /// </summary>
        public string TOGSNumber { get; set; }

        /// <summary>
        /// Internal department, используемый для криптографии.
        /// </summary>
        public IDepartment FSGSDepartment { get; set; }

        /// <summary>
        /// E-mail адрес одела, направляющего сведения, по которым требуется выполнить синхронизацию данных
        /// об абонентах в ФСГС.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// ОКПО организации, от которой выполняется синхронизация данных об абонентах с ФСГС.
        /// </summary>
        public string OKPO { get; set; }

        /// <summary>
        /// Код подразделения, являющегося Выгрузочным Временным Отделением(ВВО).
        /// </summary>
        public string DepartmentDivisionCode { get; set; }
    }
}
