using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Tax.LogicLayer
{
    /// <summary>
    /// Импортёр подключений ФНС: отдаёт активити получения данных представителя.
    /// </summary>
    public interface ITaxConnectionImporter : IConnectionImporter<IConnectionRepresentativeActivity>
    {
    }
}
