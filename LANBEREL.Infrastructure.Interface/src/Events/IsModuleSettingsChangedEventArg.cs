/*
 * A handler reports whether module settings were edited and adds actions that save them.
 */
using System;
using System.Collections.Generic;
namespace LANBEREL.Infrastructure.Interface.Events
{
    public class IsModuleSettingsChangedEventArg
    {
        public IsModuleSettingsChangedEventArg()
        {
            SaveSettingsActions = new List<Action>();
        }

        /// <summary>
        /// Были ли внесены пользователем изменения в форму
        /// </summary>

        public bool HasSettingsChanges { get; set; }

        /// <summary>
        /// Getter-only and created in the constructor, so handlers always add to the same non-null
        /// collection.
        /// </summary>
        public ICollection<Action> SaveSettingsActions { get; }
    }
}
