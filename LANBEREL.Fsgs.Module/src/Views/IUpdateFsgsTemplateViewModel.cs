/*
 * Contract for the template update dialog; Initialize receives two callbacks, one for manual and
 * one for automatic updating.
 */
using System;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IUpdateFsgsTemplateViewModel:IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime
    {
        void Initialize(Action manuallyUpdate, Action automaticallyUpdate);
    }
}
