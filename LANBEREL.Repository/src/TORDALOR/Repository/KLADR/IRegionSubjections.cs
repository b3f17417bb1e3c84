/*
 * Domain queries limited to one region, as returned by IKladr.ForRegion. The overloads mirror
 * GetDomains, with an optional name predicate and load mask.
 */
using TORDALOR.Repository.KLADR.Entities;
using System;
using System.Collections.Generic;

namespace TORDALOR.Repository.KLADR {
  public interface IRegionSubjections {
    IEnumerable<Domain> GetSubjectedDomains();
    IEnumerable<Domain> GetSubjectedDomains(DomainLoad load);
    IEnumerable<Domain> GetSubjectedDomains(Func<string, bool> nameSelector);
    IEnumerable<Domain> GetSubjectedDomains(Func<string, bool> nameSelector, DomainLoad load);
  }
}
