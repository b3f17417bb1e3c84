/*
 * Supplies the content include for IDisabiltySheet, and each read of LoadContent builds a new
 * IncludeContent instance.
 */
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Repository.DAL.Includes;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.DAL.Includes
{
    class DisabiltySheetIncludesSet : IDisabiltySheetIncludesSet
    {
        public IInclude<IDisabiltySheet> LoadContent
        {
            get
            {
                return new IncludeContent<IDisabiltySheet>();
            }
        }
    }
}
