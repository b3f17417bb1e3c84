using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.Entities;


namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Builds connection trees from delegates that each module registers.
    /// </summary>
    public interface ITreeViewNodeService
    {
        /// <summary>
        /// Возвращает ConnectionView для заданной компании с учетом того, что открывается для определённого Модуля
        /// </summary>
        IConnectionTree GetInfrastructureTreeConnectionView (ICompany forCompany, ModuleType forModule);

        /// <summary>
        /// Возвращает ConnectionView для заданной компании для всех модулей
        /// </summary>
        IEnumerable<IConnectionTree> GetAllInfrastructureTreeConnectionViews (ICompany forCompany);

        /// <summary>
        /// Возвращает ConnectionView для заданной компании в разрезе модуля ЕДО
        /// </summary>
        IConnectionTree GetEdoTreeConnectionView (ICompany forCompany);
        
        /// <summary>
        /// Возвращает CompanyView для заданной компании в разрезе аналитики
        /// </summary>
        IConnectionTree GetAnalTreeCompanyView (ICompany forCompany);

        /// <summary>
        /// Функция для добавления в сервис делегата, умеющего создавать/возвращать подключения без "состояния" компании в деревье Инфраструктуры (в разрезе модуля)
        /// </summary>
        void RegistrateInfrastructureTreeAddConnectionFunction (System.Func<ICompany, IConnectionTree> getConnectionViewFunc, ModuleType forModule);

        /// <summary>
        /// Функция для добавления в сервис делегата, умеющего создавать/возвращать подключения без "состояния" компании в разрезе модуля ЭДО
        /// </summary>
        void RegistrateEdoTreeAddConnectionFunction (System.Func<ICompany, IConnectionTree> getConnectionViewFunc);

        /// <summary>
        /// Функция для добавления в сервис делегата, умеющего создавать/возвращать состояния компаний в разрезе аналитики
        /// </summary>
        void RegistrateAnalTreeAddCompanyFunction (System.Func<ICompany, IConnectionTree> getConnectionViewFunc);
        
        /// <summary>
        /// Функция для получения кол-ва элементов в дереве для соответствующей компании
        /// </summary>
        /// <param name="forCompany">Компания</param>
        /// <param name="treeType">Тип дерева</param>
        /// <returns>Кол-во элементов в дереве</returns>
        long GetCountersForCompany (ICompany forCompany, TreeType treeType);
    }
}
