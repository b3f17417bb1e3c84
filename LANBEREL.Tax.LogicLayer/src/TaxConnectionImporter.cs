/*
 * Exposes a tax activity set's connection-import activity under the
 * IConnectionRepresentativeActivity interface. The constructor asks the activity set for the
 * activity once, and ImportActivity returns that same instance on every read.
 */
using Microsoft.Practices.Unity;
using TORDALOR.Crypto.Resources;
using LANBEREL.Infrastructure;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Crypto;
using T = LANBEREL.Tax.DAL;
using R = LANBEREL.Repository.Entities;
using E = LANBEREL.Tax.DAL.Entities;
using D = LANBEREL.Tax.DAL;
using LANBEREL.Tax.LogicLayer.Activities;

namespace LANBEREL.Tax.LogicLayer
{
    public class TaxConnectionImporter : ITaxConnectionImporter
    {
        ITaxActivitiesSet _activitySet;
        ITaxConnectionImportActivity _importActivity;

        public TaxConnectionImporter(ITaxActivitiesSet activitySet) 
        {
            _activitySet = activitySet;
            // Fetched eagerly, so GetConnectionImportActivity is called exactly once per importer,
            // at construction time.
            _importActivity = _activitySet.GetConnectionImportActivity();
        }

        #region IConnectionImporter Members

        public IConnectionRepresentativeActivity ImportActivity
        {
            get { return _importActivity; }
        }

        #endregion
    }
}
