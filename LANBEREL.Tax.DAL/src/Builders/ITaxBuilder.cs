/*
 * Fluent builder for tax declaration entities: each setter returns the builder for chaining, and
 * Build produces the ITax.
 */
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.DAL.Builders
{
    public interface ITaxBuilder
    {

        ITaxBuilder Name(string name);

        ITaxBuilder CorrectionNumber(int number);

        ITaxBuilder Order693PeriodCode(string periodCode);

        ITaxBuilder Year(int year);

        ITax Build();
    }
}
