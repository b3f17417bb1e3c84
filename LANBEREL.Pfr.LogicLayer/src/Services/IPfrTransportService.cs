using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Сервис ПСО ПФР
    /// </summary>
    public interface IPfrTransportService
    {
        /// <summary>
        /// Построить пакет для отправки
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="docEx"></param>
        /// <param name="role"></param>
        /// <param name="connection"></param>
        /// <param name="kpp"></param>
        void BuildPackage(ITransaction transaction, IDocumentExchange docEx, SignerRole role, IConnection connection, string kpp);
    }
}
