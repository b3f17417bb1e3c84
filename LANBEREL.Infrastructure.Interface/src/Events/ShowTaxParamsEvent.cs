using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие обновления параметров
    /// </summary>
    public class ShowTaxParamsEvent : CompositePresentationEvent<ShowTaxParamsEvent>
    {
        /// <summary>
        /// Параметры УНО
        /// </summary>
        public ITaxParams TaxParams { get; set; }

        /// <summary>
        /// Организация
        /// </summary>
        public ICompany Company { get; set; }

        /// <summary>
        /// Observer of property changes handed along with the tax parameters.
        /// </summary>
        public PropertyChangeObserver ChangeObserver { get; set; }
    }
}
