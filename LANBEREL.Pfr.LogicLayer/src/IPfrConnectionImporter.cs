using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Pfr.LogicLayer
{
    /// <summary>
    /// Импортер подключений ПФР.
    /// </summary>
    public interface IPfrConnectionImporter : IConnectionImporter<IConnectionImportActivity>
    {
    }
}
