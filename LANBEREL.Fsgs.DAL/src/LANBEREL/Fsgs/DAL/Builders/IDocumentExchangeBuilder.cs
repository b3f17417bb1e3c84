using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Fsgs.DAL.Builders
{
    /// <summary>
    /// Представляет интерфейс строителя объектов обмена.
    /// </summary>
    public interface IDocumentExchangeBuilder : IEntityBuilder<IDocumentExchange>
    {
    }
}
