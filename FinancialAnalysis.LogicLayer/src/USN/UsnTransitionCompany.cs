/*
 * Holds the outcome of building USN transition indicators for one company. It carries either a
 * filled indicator table with an empty error list, or a company plus error messages with Table
 * left null. HasErrors is not stored; it is evaluated from Errors on every read.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.USN
{
    internal class UsnTransitionCompany : IUsnTransitionInfoForCompany
    {
        public UsnTransitionCompany(ИПоказателиПереходаНаУСН result)
        {
            Company = result.Компания;
            Table = result;
            Errors = Enumerable.Empty<string>();
        }

        public UsnTransitionCompany(ICompany company, IEnumerable<string> errors)
        {
            Company = company;
            Errors = errors;
        }

        public ICompany Company { get; private set; }

        public ИПоказателиПереходаНаУСН Table { get; private set; }

        public bool HasErrors
        {
            get { return Errors.Any(); }
        }

        public IEnumerable<string> Errors { get; private set; }
    }
}
