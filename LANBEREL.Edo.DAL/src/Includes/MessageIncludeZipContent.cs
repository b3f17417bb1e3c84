/*
 * Include whose Configurate registers the message's ZipContent on _include through With.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Includes
{
    internal class MessageIncludeZipContent : DecoratorInclude<IMessage>
    {
        protected override void Configurate()
        {
            _include.With(o => o.ZipContent);
        }
    }
}
