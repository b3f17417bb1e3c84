/*
 * Include whose Configurate registers the message's MimeContent on _include through With.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Includes
{
    internal class MessageIncludeMimeContent : DecoratorInclude<IMessage>
    {
        protected override void Configurate()
        {
            _include.With(o => o.MimeContent);
        }
    }
}
