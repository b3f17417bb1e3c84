/*
 * Links a report identifier to a company by its Guid.
 */
using System;

namespace LANBEREL.Pfr.DAL.Entities
{
  public interface IDisabledReporting
  {
    string ReportIdentifier { get; set; }

    Guid CompanyIdentifier { get; set; }
  }
}
