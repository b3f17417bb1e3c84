using System;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргумент события запроса КПП компании
    /// </summary>
    public class RequestKppEventArg : EventArgs
    {
        public RequestKppEventArg(ICompany company)
        {
            Company = company;
        }

        /// <summary>
        /// Компания
        /// </summary>
        public ICompany Company { get; private set; }

        /// <summary>
        /// КПП компании
        /// </summary>
        public string Kpp { get; set; }
    }
}
