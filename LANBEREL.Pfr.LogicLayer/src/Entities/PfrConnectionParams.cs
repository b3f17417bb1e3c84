using System.Collections.Generic;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.Entities
{
    /// <summary>
    /// Параметры отправки и получения файлов в ПФР
    /// </summary>
    public class PfrConnectionParams
    {
        /// <summary>
        /// Created once and exposed directly, so callers may add through Errors as well as through
        /// AddError.
        /// </summary>
        private readonly List<string> _errors;

        public PfrConnectionParams()
        {
            _errors = new List<string>();
        }

        public List<string> Errors
        {
            get { return _errors; }
        }

        public void AddError(string error)
        {
            _errors.Add(error);
        }

        /// <summary>
        /// True after any added error, including an empty or null string.
        /// </summary>
        public bool HasError
        {
            get
            {
                return _errors.Count > 0;
            }
        }

        /// <summary>
        /// Регистрационный номер страхователя
        /// </summary>
        public string PFRRegisterNumber { get; set; }

        /// <summary>
        /// Орган ПФР, который должен принять/сформировать документ
        /// </summary>
        public IPFRDepartment PFRDepartment { get; set; }

        /// <summary>
        /// Email из ответа по getMessageInfo. Если null - значит, не присутствовал в ответе
        /// </summary>
        public string Email { get; set; }
    }
}
