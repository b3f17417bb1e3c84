/*
 * Plain data record pairing a navigation tree node with a column; it has no logic, and the empty
 * constructor leaves both properties at their default values.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.DAL.Includes;


namespace LANBEREL.Fsgs.DAL.Entities
{
    /// <summary>
    /// Хранение информации о отключенности части колонок на фрэймах
    /// </summary>
    public class DisabledColumnsEntity
    {
        public DisabledColumnsEntity()
        {
        }

        #region IDisabledColumnsEntity Members

        public NavigationTreeNodes Node
        {
            get;
            set;
        }

        public FsgsColumns Column
        {
            get;
            set;
        }

        #endregion
    }
}
