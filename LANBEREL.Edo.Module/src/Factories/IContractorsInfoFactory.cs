using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Edo.Module.Factories
{
    /// <summary>
    /// Фабрика для получения информации об организации
    /// </summary>
    public interface IContractorsInfoFactory
    {
        /// <summary>
        /// Получить информацию об организации
        /// </summary>
        /// <param name="contractor">Организация</param>
        /// <param name="needLicenses">Флаг, указывающий необходимость лицензий</param>
        /// <returns>Информация об организации</returns>
        IContractorInfo GetInfo(IContractingParty contractor, bool needLicenses);
    }
}
