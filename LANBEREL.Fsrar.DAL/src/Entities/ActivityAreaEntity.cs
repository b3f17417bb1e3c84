/*
 * Activity-area entity with a name, a Kpp and an optional address that stays absent until it is
 * created.
 */
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.Fsrar.DAL.Entities
{
    class ActivityAreaEntity : BaseEntity, IActivityArea
    {
        # region Поля

        /// <summary>
        /// Null until CreateAddress runs; the Address property exposes it read-only.
        /// </summary>
        protected IAddress _address;

        #endregion

        #region Свойства

        public string Name { get;  set; }

        public string Kpp { get;  set; }

        public IAddress Address
        {
            get
            {
                return _address;
            }
        }

        #endregion

        #region Методы

        public void CreateAddress()
        {
            // Replaces any existing address with a new, empty AddressEntity, which discards the
            // earlier values.
            _address = new AddressEntity();
        }

        public void RemoveAddress()
        {
            _address = null;
        }

        #endregion
    }
}
