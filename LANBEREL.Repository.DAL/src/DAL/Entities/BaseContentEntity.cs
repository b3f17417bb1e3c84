/*
 * Gives content-bearing entities a stream and a loaded flag, both read from one content proxy that
 * the constructor builds from the callbacks passed in.
 */
using System;
using System.IO;
using LANBEREL.Utility.Common;

namespace LANBEREL.Repository.DAL.Entities
{
    /// <summary>
    /// базовый класс для объектов, содержащих контент
    /// </summary>
    public abstract class BaseContentEntity : BaseEntity, IContentEntity
    {
        /// <summary>
        /// Readonly, so the proxy is fixed for the entity's lifetime.
        /// </summary>
        private readonly IContentProxy _contentProxy;

        public BaseContentEntity(Action<Stream> fillContentAction)
        {
            _contentProxy = new ContentProxy(fillContentAction);
        }

        /// <summary>
        /// Also hands the proxy a function wrapping a temporary FileStream and an action to run
        /// when content can't be read.
        /// </summary>
        public BaseContentEntity(Action<Stream> fillContentAction, Func<FileStream, Stream> wrapTempStreamFunc,
                                 Action onCantReadAction)
        {
            _contentProxy = new ContentProxy(fillContentAction, wrapTempStreamFunc, onCantReadAction);
        }

        /// <summary>
        /// Был ли загружен файл контента
        /// </summary>
        public virtual bool IsContentChanged
        {
            get { return _contentProxy.IsContentLoaded; }
        }

        /// <summary>
        /// поток
        /// </summary>
        public Stream Content
        {
            get { return _contentProxy.Stream; }
        }
    }
}
