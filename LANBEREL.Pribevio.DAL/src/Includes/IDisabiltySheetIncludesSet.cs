using LANBEREL.Pribevio.DAL.Entities;

namespace LANBEREL.Pribevio.DAL.Includes
{
    /// <summary>
    /// Типизированный IncludeSet для агрегата IDisabiltySheet
    /// </summary>
    public interface IDisabiltySheetIncludesSet
    {
        /// <summary>
        /// A single eager-load option for the sheet's content. This is the only include this set
        /// exposes.
        /// </summary>
        UnitOfWork.IInclude< IDisabiltySheet> LoadContent { get; }
       
    }
}
