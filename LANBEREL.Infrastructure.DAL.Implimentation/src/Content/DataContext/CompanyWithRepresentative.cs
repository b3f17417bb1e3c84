/*
 * Groups a company with another Company record serving as its representative.
 */
namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    internal class CompanyWithRepresentative
    {
        public Company Company { get; set; }
        public Company Representative { get; set; }
    }
}
