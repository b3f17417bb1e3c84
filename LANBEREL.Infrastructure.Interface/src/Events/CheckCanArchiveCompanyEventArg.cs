using System;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргумент события проверки возможности архивации компании
    /// </summary>
    public class CheckCanArchiveCompanyEventArg : EventArgs
    {
        /// <summary>
        /// The fields are protected so derived args can preset them. By default CanArchive is false
        /// and Warning is null until a handler answers.
        /// </summary>
        protected ICompany _company;
        protected bool _canArchive;
        protected string _warning;

        public CheckCanArchiveCompanyEventArg()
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
        /// Возможно архивировать компанию
        /// </summary>
        public bool CanArchive
        {
            get { return _canArchive; }
            set { _canArchive = value; }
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
