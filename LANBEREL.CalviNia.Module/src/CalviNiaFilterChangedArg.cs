/*
 * Carries a changed CalviNia document filter together with the company it applies to and,
 * optionally, a navigation path. The shorter constructor leaves NavigationPath null, and only
 * QueryFilter can be replaced after construction because the other setters are private.
 */
namespace LANBEREL.CalviNia.Module
{
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.CalviNia.DAL.QueryObjects;

    public class CalviNiaFilterChangedArg
    {
        public CalviNiaFilterChangedArg(CalviNiaDocumentQueryParam query, ICompany company)
        {
            this.QueryFilter = query;
            this.Company = company;
        }

        public CalviNiaFilterChangedArg(CalviNiaDocumentQueryParam query, string navigationPath, ICompany company)
            : this(query, company)
        {
            this.NavigationPath = navigationPath;
        }

        public CalviNiaDocumentQueryParam QueryFilter { get; set; }
        public string NavigationPath { get; private set; }

        public ICompany Company { get; private set; }
    }
}
