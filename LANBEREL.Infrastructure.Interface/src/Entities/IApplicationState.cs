using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Расширенный интерфейс для состояния приложения (клиента)
    /// </summary>
    public interface IApplicationState : IApplicationDataState
    {
        #region Public properties

        /// <summary>
        /// Выбранный в данный момент;
        /// организация (выбранная в дереве НАВИГАЦИИ).
        /// Из нее можно получить идентификатор и иные параметры.    
        /// </summary>
        ICompany CurrentSelectedCompany { get; set; }

        /// <summary>
        /// Организация, открытая для редактирования
        /// </summary>
        ICompany OpenForEditCompany { get; set; }

        /// <summary>
        /// Идентификатор выбранной вкладки
        /// </summary>
        HeaderPartsNames SelectedPart { get; set; }
      
        /// <summary>
        /// Код выхода из приложения 
        /// </summary>
        int? ApplicationExitCode { set; get; }

        /// <summary>
        /// Начальная высота окна приложения
        /// </summary>
        double WindowStartHeight { get; set; }

        #endregion
    }
}
