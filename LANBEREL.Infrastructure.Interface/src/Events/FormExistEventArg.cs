/*
 * Query argument for whether a report form exists for a company and module; the inputs are fixed
 * at construction and a handler sets the answer.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
namespace LANBEREL.Infrastructure.Interface.Events
{
    public class FormExistEventArg : EventArgs
    {
        public FormExistEventArg(ICompany company, string reportIdentifier, ModuleType module)
        {
            Company = company;
            ReportIdentifier = reportIdentifier;
            Module = module;
            // The answer starts as false, so it stays false when no handler sets it.
            IsFormExist = false;
        }

        public ICompany Company { get; }

        public string ReportIdentifier { get; }

        public ModuleType Module { get; }

        /// <summary>
        /// Существует ли форма
        /// </summary>
        public bool IsFormExist { get; set; }
    }
}
