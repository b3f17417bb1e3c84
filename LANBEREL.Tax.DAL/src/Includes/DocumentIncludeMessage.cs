using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Includes
{
    /// <summary>
    /// Обогатитель сообщений при обращении к документам
    /// </summary>
    internal class DocumentIncludeMessage : DecoratorInclude<IDocument>
    {
        /// <summary>
        /// Setup обогатителя
        /// </summary>
        protected override void Configurate()
        {
            // This loads the message linked to the document together with the document.
            _include.With<IMessage>(o => o.RelatedMessage);
        }
    }
}
