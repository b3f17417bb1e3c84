/*
 * Holds the result of the ЕНВД applicability lookup for one company: either the filled indicator
 * table with no errors, or the company with a list of error messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.ENVD
{
    // информация по применимости ЕНВД
    class EnvdApplicabilityForCompany : IEnvdApplicabilityForCompany
    {
        public EnvdApplicabilityForCompany(ИПоказателиПримененияЕНВД result)
        {
            Company = result.Компания;
            Table = result;
            Errors = Enumerable.Empty<String>();
        }

        /// <summary>
        /// Error form: Table stays null, and HasErrors depends on whether the given messages are
        /// non-empty.
        /// </summary>
        public EnvdApplicabilityForCompany(ICompany company, IEnumerable<String> errors)
        {
            Company = company;
            Errors = errors;
        }

        
        public ICompany Company { get; private set; }

        public ИПоказателиПримененияЕНВД Table { get; private set; }

        public bool HasErrors { get { return Errors.Any(); } }

        public IEnumerable<string> Errors { get; private set; }
    }
}
