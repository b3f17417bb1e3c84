using System;

using LANBEREL.Utility.Common;

namespace LANBEREL.Repository.DAL.Entities
{
    /// <summary>
    /// Базовый клас для всех "сущностей"
    /// </summary>
    public class BaseEntity : IEntity
    {
        protected Guid _identifier;

        /// <summary>
        /// Идентификатор сущности
        /// </summary>
        public Guid Identifier
        {
            get { return _identifier; }
            set
            {
                // Assigning the same value raises nothing.
                if (_identifier != value)
                {
                    // The event fires before the new value is stored, so handlers reading
                    // Identifier still see the old one.
                    OnIDChanged();
                }
                _identifier = value;
            }
        }

        /// <summary>
        /// Событие при изменении идентификатора
        /// </summary>
        public event EventHandler<EventArgs<IEntity>> IdentityChanged;

        /// <summary>
        /// Идентификатор сущности изменён
        /// </summary>
        protected void OnIDChanged()
        {
            // Copying the delegate keeps a handler removed between the check and the call from
            // causing a null call.
            var handler = IdentityChanged;
            if (handler != null)
            {
                var args = new EventArgs<IEntity>(this);
                handler(this, args);
            }
        }
    }
}
