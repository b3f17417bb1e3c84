using System;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргумент события проверки возможности восстановления компании
    /// </summary>
    public class CheckCanRestoreCompanyEventArg : EventArgs
    {
        /// <summary>
        /// By default CanRestore is false, so restoring is refused unless some handler explicitly
        /// sets it to true.
        /// </summary>
        protected ICompany _company;
        protected bool _canRestore;
        protected string _warning;

        public CheckCanRestoreCompanyEventArg()
        {

        }

        /// <summary>
        /// Организация
        /// </summary>
        public ICompany Company
        {
            get { return _company; }
            set { _company = value; }
        }

        /// <summary>
        /// Возможно восстановить компанию
        /// </summary>
        public bool CanRestore
        {
            get { return _canRestore; }
            set { _canRestore = value; }
        }

        /// <summary>
        /// Сообщения валидации
        /// </summary>
        public string Warning
        {
            get { return _warning; }
            set { _warning = value; }
        }
    }
}
