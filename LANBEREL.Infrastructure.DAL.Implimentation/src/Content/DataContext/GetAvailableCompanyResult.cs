namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of the dbo.GetAvailableCompany function.
    /// </summary>
    public class GetAvailableCompanyResult
    {

    }
}
