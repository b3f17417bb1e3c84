using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Adds the removal of the company's tax data to the activities run when a company is removed.
    /// </summary>
    internal sealed class RemoveCompanyEventHandler : IPracticesEventHandler<ICollection<IForCompanyActivity>>
    {
        private readonly ITaxActivitiesSet _activitiesSet;

        public RemoveCompanyEventHandler(ITaxActivitiesSet activitiesSet)
        {
            _activitiesSet = activitiesSet;
        }

        public void Handle(ICollection<IForCompanyActivity> arg)
        {
            arg.Add(_activitiesSet.GetRemoveCompanyDataActivity());
        }
    }
}
