/*
 * Describes a tax declaration record with Knd, year, period code, name and correction number;
 * ITaxBuilder sets all of these except Knd.
 */
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Сущность "Налоговая декларация"
    /// </summary>
    public interface ITax : IEntity
    {
        string Knd { get; set; }
       
        int Year { get; set; }

        string Order693PeriodCode { get; set; }
      
        string Name { get; set; }
      
        int CorrectionNumber { get; set; }
    }
}
