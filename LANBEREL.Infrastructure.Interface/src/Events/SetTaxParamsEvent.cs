using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие обновления параметров
    /// </summary>
    public class SetTaxParamsEvent : CompositePresentationEvent<SetTaxParamsEvent>
    {
        /// <summary>
        /// Параметры УНО
        /// </summary>
        public ITaxParams TaxParams { get; set; }
    }
}
