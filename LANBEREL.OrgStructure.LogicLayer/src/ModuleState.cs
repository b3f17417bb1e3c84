/*
 * Holds the company currently selected in the module as a plain read-write property; nothing here
 * sets it, validates it or signals changes, so it stays null until a caller assigns it.
 */
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.UoW;
using LANBEREL.OrgStructure.DAL;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.OrgStructure.LogicLayer
{
    /// <summary>
    /// Состояние модуля.
    /// </summary>
    public class ModuleState : IModuleState
    {
        public ModuleState()
        {
        }

        #region IModuleState Members

        /// <summary>
        /// Представление текущей организации.
        /// </summary>
        public ICompany SelectedCompany
        {
            get;
            set;
        }

        #endregion
    }
}
