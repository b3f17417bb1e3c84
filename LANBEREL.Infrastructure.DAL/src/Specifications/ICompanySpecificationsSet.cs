/*
 * Supplies reusable ISpecification<ICompany> filters for company queries. Filters that need no
 * input are properties. Filters that need a value, such as an id, name, INN, OGRN or title, are
 * methods that build a specification from that argument.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
    public interface ICompanySpecificationsSet
    {
        ISpecification<ICompany> AllAvailableCompanies { get; }
        /// <summary>
        /// Unlike the other value-based filters here, which take strings, this one takes a Guid.
        /// </summary>
        ISpecification<ICompany> ById(Guid id);
        ISpecification<ICompany> AvailableByName(string companyName); 
        ISpecification<ICompany> IsNotArchiveAvailable { get; }
        ISpecification<ICompany> AvailableByInn(string inn);
        ISpecification<ICompany> IsRepresentativeAvailable { get; }
        ISpecification<ICompany> AvaibleForMailProcess { get; }
        ISpecification<ICompany> AvailableByShortName(string name);
        ISpecification<ICompany> AvailableByOgrn(string ogrn);
        ISpecification<ICompany> AvailableWithExpiringCert { get; }
        ISpecification<ICompany> AvaibleWithAvaibleAnalysis { get; }
        ISpecification<ICompany> GetAvailableByTitle(string title);
        ISpecification<ICompany> WithSupport { get; }
    }
}
