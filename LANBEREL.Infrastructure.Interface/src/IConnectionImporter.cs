using LANBEREL.Infrastructure.DAL;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Представляет импортер активности.
    /// </summary>
    /// <typeparam name="T">Тип активности.</typeparam>
    public interface IConnectionImporter<T> where T : IActivity
    {
        /// <summary>
        /// Создает новые объекты активностей.
        /// </summary>
        T ImportActivity { get; }
    }
}
