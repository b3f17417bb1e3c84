/*
 * Wraps one company's report result for row type T: it holds either the calculated rows or a list
 * of error messages. HasErrors is true exactly when at least one message was given. The error
 * constructors leave Table null, and the row constructor starts with an empty error array.
 */
#region using

using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;

#endregion

namespace FinancialAnalysis.LogicLayer.Shared
{
 internal class CompanyReport<T> : ICompanyReport<T>
 {
  private readonly string[] _errors;

  public CompanyReport(ICompany company, IEnumerable<T> rows)
  {
   Company = company;
   Table = rows;
   _errors = Enumerable.Empty<string>().ToArray();
  }

  public CompanyReport(ICompany company, IEnumerable<string> errors)
  {
   Company = company;
   _errors = errors.ToArray();
  }

  public CompanyReport(ICompany company, params string[] errors)
  {
   Company = company;
   _errors = errors;
  }

  public ICompany Company { get; private set; }

  public IEnumerable<T> Table { get; private set; }

  public bool HasErrors
  {
   get
   {
    return Errors.Any();
   }
  }

  public IEnumerable<string> Errors
  {
   get
   {
    return _errors;
   }
  }
 }
}
