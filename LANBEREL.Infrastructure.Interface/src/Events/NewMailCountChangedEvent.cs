/*
 * Collects new-mail counts per company for one module type and carries them through
 * NewMailCountChangedEvent. AddInfo appends one CompanyMailInfo entry per call. NewMailCount sums
 * CountMail over all entries each time it is read, and Info exposes the entries in the order they
 * were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class NewMailCountChangedArg : EventArgs
    {
        /// <summary>
        /// Entries are never removed or merged, so two entries for the same company both count
        /// toward the total.
        /// </summary>
        private List<CompanyMailInfo> _list;

        public NewMailCountChangedArg(ModuleType Module)
        {
            ModuleType = Module;
            _list = new List<CompanyMailInfo>();
        }

        public ModuleType ModuleType { get; private set; }

        public int NewMailCount
        {
            get
            {
                // Recomputed on every read: entries with counts 2 and 3 give 5, and an empty list
                // gives 0.
                return this._list.Sum(e => e.CountMail);
            }
        }

        public IEnumerable<CompanyMailInfo> Info
        {
            get
            {
                return _list.AsEnumerable();
            }
        }

        /// <summary>
        /// The company, message and count are stored as given, with no checks.
        /// </summary>
        public void AddInfo(ICompany company, string message, int countMail)
        {
            this._list.Add(new CompanyMailInfo(company, message, countMail));
        }

        public class CompanyMailInfo
        {
            /// <summary>
            /// Internal, so code outside this assembly can create entries only through AddInfo.
            /// </summary>
            internal CompanyMailInfo(ICompany company, string message, int countMail)
            {
                this.Company = company;
                this.Message = message;
                this.CountMail = countMail;
            }

            public ICompany Company
            {
                get;
                private set;
            }

            public string Message
            {
                get;
                private set;
            }

            public int CountMail
            {
                get;
                private set;
            }
        }
    }

    /// <summary>
    /// Программный интерфейс события формируемого при появлении новых данных в почтовых папках пользователя.
    /// </summary>
    public class NewMailCountChangedEvent : CompositePresentationEvent<NewMailCountChangedArg>
    {
    }
}
