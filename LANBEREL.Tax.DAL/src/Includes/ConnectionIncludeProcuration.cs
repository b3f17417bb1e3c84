using System.IO;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Includes
{
    /// <summary>
    /// Обогатитель доверенности при обращении к соединению
    /// </summary>
    internal class ConnectionIncludeProcuration : DecoratorInclude<IConnection>
    {
        /// <summary>
        /// Настройка обогатителя
        /// </summary>
        protected override void Configurate()
        {
            // This loads the connection's procuration content stream together with the connection.
            _include.With<Stream>(o => o.ProcurationContent);
        }
    }
}
