using TORDALOR.Tax.Repository;

namespace LANBEREL.Tax.Transport
{
    public static class TaxTransportException
    {
        /// <summary>
        /// Порождает исключение RepositoryException
        /// </summary>
        /// <param name="context">Контекст</param>
        /// <param name="description">Описание</param>
        /// <param name="inner">Исключение, вызвавшее ошибку</param>
        public static void RaiseException(string context, string description, System.Exception inner)
        {
            // An inner RepositoryException is dropped rather than nested, so its message and stack
            // trace are lost.
            if(inner != null && inner is RepositoryException)
            {
                //при обработке исключения уже обернутого в RepositoryException убираем
                //с целью предупреждения многократного низложения исключений
                inner = null;
            }

            // This always throws. For example, context Load with description missing gives
            // "[Load]: missing.".
            throw new RepositoryException(string.Format("[{0}]: {1}.", context, description), inner);
        }
    }
}
