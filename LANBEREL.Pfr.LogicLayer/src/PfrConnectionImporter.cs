/*
 * Hands out the PFR connection-import activity: it is fetched from the activities set once, in the
 * constructor, and every read of ImportActivity returns that same instance.
 */
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Pfr.LogicLayer.Activities;

namespace LANBEREL.Pfr.LogicLayer
{
    /// <summary>
    /// Импортер подключений ПФР: отдает активность импорта подключений.
    /// </summary>
    public class PfrConnectionImporter : IPfrConnectionImporter
    {
        private readonly IPfrConnectionImportActivity _importActivity;

        public PfrConnectionImporter(IPfrActivitiesSet activitySet)
        {
            _importActivity = activitySet.GetPfrConnectionImportActivity();
        }

        public IConnectionImportActivity ImportActivity
        {
            get { return _importActivity; }
        }
    }
}
