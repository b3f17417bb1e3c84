using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Интерфейс настройки отчетности.
    /// </summary>
    public interface IReportingSettings
    {
        #region Public properties

        /// <summary>
        /// Можно редактировать основные параметры.
        /// </summary>
        bool CanEdit { get; set; }

        #endregion
        
        #region Public methods

        /// <summary>
        /// Сохранить.
        /// </summary>
        /// <param name="taxParams">Сохраняемые параметры.</param>
        void Save(ITaxParams taxParams);

        #endregion
    }
}
