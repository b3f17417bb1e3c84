using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Includes
{
    /// <summary>
    /// Обогатитель маршрутов для документов
    /// </summary>
    internal class DocumentIncludeRoute : DecoratorInclude<IDocument>
    {
        /// <summary>
        /// Setup обогатителя
        /// </summary>
        protected override void Configurate()
        {
            // This loads the route the document is bound to together with the document.
            _include.With<ITaxRoute>(o => o.RelatedRoute);
        }
    }
}
