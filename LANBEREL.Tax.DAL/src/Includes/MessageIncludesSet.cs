/*
 * Supplies message includes: plain content through the generic include, and archived content
 * through a decorator.
 */
using LANBEREL.Repository.DAL.Includes;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Includes
{
    class MessageIncludesSet : IMessageIncludesSet
    {
        public IInclude<IMessage> IncludeContent { get { return new IncludeContent<IMessage>(); } }

        public IInclude<IMessage> IncludeArchivedContent
        {
            get { return new IncludeArchivedContent(); }
        }
    }

    class IncludeArchivedContent : DecoratorInclude<IMessage>
    {
        /// <summary>
        /// Adds the ArchivedContent navigation to the wrapped include when the decorator is
        /// configured.
        /// </summary>
        protected override void Configurate()
        {
            _include.With(o => o.ArchivedContent);
        }
    }
}
