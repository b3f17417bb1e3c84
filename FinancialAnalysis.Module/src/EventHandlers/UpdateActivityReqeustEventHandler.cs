/*
 * Adds the analysis-availability update activity to a shared request when the request is the tax
 * analysis one, building it for the request's update mode.
 */
using LANBEREL.Utility.Prism;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Infrastructure.Interface;

namespace FinancialAnalysis.Module.EventHandlers
{
    class UpdateActivityReqeustEventHandler : IPracticesEventHandler<UpdateActivityReqeustEventArgs>
    {
        private IInfrastructureActivitiesSet _activitiesSet;

        public UpdateActivityReqeustEventHandler(IInfrastructureActivitiesSet activitiesSet)
        {
            _activitiesSet = activitiesSet;
        }

        public void Handle(UpdateActivityReqeustEventArgs parameter)
        {
            if (parameter.RequestName == UpdateRequestNames.TaxAnalisys)
            {
                // Appends rather than replaces, so activities other handlers put into the same
                // list are kept.
                parameter.UpdateActivities.Add(_activitiesSet.GetUpdateAnalysisAvaibleActivity(parameter.UpdateMode));
            }
        }
    }
}
