/*
 * Carries up to three optional shell view flags (visibility, activity, closing); each constructor
 * argument defaults to null, so any flag the sender omits stays null.
 */
using System;
namespace LANBEREL.Infrastructure.Interface.Events
{
    public class ChangedShellViewStateEventArgs : EventArgs
    {
        public ChangedShellViewStateEventArgs(bool? isVisible = null, bool? isActive = null, bool? isClose = null)
        {
            IsVisible = isVisible;
            IsActive = isActive;
            IsClose = isClose;
        }

        public bool? IsVisible { get; private set; }

        public bool? IsActive { get; private set; }

        public bool? IsClose { get; private set; }
    }
}
