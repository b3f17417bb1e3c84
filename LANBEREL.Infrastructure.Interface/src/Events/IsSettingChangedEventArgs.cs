/*
 * Collects the settings parts that were changed and the actions that save them; both lists start
 * empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace LANBEREL.Infrastructure.Interface.Events
{
    public class IsSettingChangedEventArgs : EventArgs
    {
        public IsSettingChangedEventArgs()
        {
            ChangedPart = new List<SettingsPartsNames>();
            SaveSettingsActions = new List<Action>();
        }

        /// <summary>
        /// A public field, so unlike SaveSettingsActions it can be replaced as well as added to.
        /// </summary>
        public IList<SettingsPartsNames> ChangedPart;

        public ICollection<Action> SaveSettingsActions { get; }
    }
}
