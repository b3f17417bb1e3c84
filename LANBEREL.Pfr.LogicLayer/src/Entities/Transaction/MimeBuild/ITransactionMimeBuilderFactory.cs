using System.Collections.Generic;
using LANBEREL.Pfr.DAL.DocFlow.Enums;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild
{
    /// <summary>
    /// Фабрика конструкторов MIME
    /// </summary>
    public interface ITransactionMimeBuilderFactory
    {
        /// <summary>
        /// Создать построитель MIME 
        /// </summary>
        /// <param name="exchange"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        IExchangeMimeBuilder CreateMimeBuilder(IDocumentExchange exchange, ITransaction transaction);

        /// <summary>
        /// Создать построитель MIME 
        /// </summary>
        /// <param name="commonExchangeData"></param>
        /// <returns></returns>
        IExchangeMimeBuilder CreateMimeBuilder(Dictionary<AdditionalDocFlowParams,object> commonExchangeData);
    }
}
