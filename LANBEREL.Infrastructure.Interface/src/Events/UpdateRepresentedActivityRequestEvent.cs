using System;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запрос на обновление списка активностей по предоставляемой организации
    /// </summary>
    public class UpdateRepresentedActivityRequestEvent : CompositePresentationEvent<UpdateRepresentedActivityRequestEvent>
    {
        /// <summary>
        /// Запрос на обновление списка активностей по предоставляемой организации
        /// </summary>
        public UpdateRepresentedActivityRequestEvent()
        {
            // A no-op default lets subscribers call AddActivity without a null check when the
            // publisher gives no handler.
            AddActivity = (x) => { };
        }

        /// <summary>
        /// Запрос на обновление списка активностей по предоставляемой организации
        /// </summary>
        public UpdateRepresentedActivityRequestEvent(Action<IForCompanyActivity> addAction)
        {
            // The handler is stored as given; passing null here removes the no-op guarantee of the
            // parameterless constructor.
            AddActivity = addAction;
        }

        /// <summary>
        /// Метод добавления нового элемента в список активностей
        /// </summary>
        public Action<IForCompanyActivity> AddActivity { get; private set; }
    }
}
