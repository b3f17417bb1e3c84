/*
 * Holds the connection parameters, a registry number and an email. It also keeps a list of error
 * messages gathered while the parameters are built, and HasError becomes true once any message is
 * added.
 */
using System.Collections.Generic;

namespace LANBEREL.Pribevio.LogicLayer.Entities
{
    /// <summary>
    /// Параметры подключения к ФСС
    /// </summary>
    public class PribevioConnectionParams
    {
        /// <summary>
        /// Assigned only in the constructor, so Errors always returns this same live list. Adding
        /// through Errors or through AddError changes the same collection.
        /// </summary>
        private List<string> _errors;

        /// <summary>
        /// Default constructor
        /// </summary>
        public PribevioConnectionParams()
        {
            _errors = new List<string>();
        }

        /// <summary>
        /// Ошибки
        /// </summary>
        public List<string> Errors { get { return _errors; } }

        /// <summary>
        /// Добавить ошибку
        /// </summary>
        /// <param name="error">Сообщение об ошибке</param>
        public void AddError(string error)
        {
            _errors.Add(error);
        }
        /// <summary>
        /// Если есть ошибки
        /// </summary>
        public bool HasError { get { return _errors.Count > 0; } }
        /// <summary>
        /// Номер реестра ФСС
        /// </summary>
        public string PRIBEVIOReestrNumber { get; set; }
        /// <summary>
        /// Email
        /// </summary>
        public string Email { get; set; }
    }
}
